/*
 * Supplies one shared nvarchar string type with MaxLength 4000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLNVarChar : SQLStringType
    {
        private static volatile SQLNVarChar instance;
        private static object syncRoot = new Object();
        public const string TypeName = "nvarchar";
        private SQLNVarChar()
        {
            MaxLength = 4000;
        }
        /// <summary>
        /// Only a thread that still finds null inside the lock constructs the instance; later reads
        /// return it without locking.
        /// </summary>
        public static SQLNVarChar Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLNVarChar();
                    }
                }
                return instance;
            }
        }
    }
}
