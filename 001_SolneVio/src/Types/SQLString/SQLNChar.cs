/*
 * Supplies one shared nchar string type with MaxLength 4000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLNChar : SQLStringType
    {
        private static volatile SQLNChar instance;
        private static object syncRoot = new Object();
        public const string TypeName = "nchar";
        private SQLNChar()
        {
            MaxLength = 4000;
        }
        /// <summary>
        /// Built on first read; the re-check inside the lock stops a racing thread from creating a
        /// second instance.
        /// </summary>
        public static SQLNChar Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLNChar();
                    }
                }
                return instance;
            }
        }
    }
}
