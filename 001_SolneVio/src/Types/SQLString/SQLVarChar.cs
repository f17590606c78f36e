/*
 * Supplies one shared varchar string type with MaxLength 8000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLVarChar : SQLStringType
    {
        private static volatile SQLVarChar instance;
        private static object syncRoot = new Object();
        public const string TypeName = "varchar";
        private SQLVarChar()
        {
            MaxLength = 8000;
        }
        /// <summary>
        /// The first null test skips the lock once built; the second keeps two first callers from
        /// each making an instance.
        /// </summary>
        public static SQLVarChar Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLVarChar();
                    }
                }
                return instance;
            }
        }
    }
}
