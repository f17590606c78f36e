/*
 * Supplies one shared binary string type with MaxLength 8000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLBinary : SQLStringType
    {
        private static volatile SQLBinary instance;
        private static object syncRoot = new Object();
        public const string TypeName = "binary";
        private SQLBinary()
        {
            MaxLength = 8000;
        }
        /// <summary>
        /// Created lazily; the re-check under the lock keeps two first callers from building two
        /// instances, and volatile shows the finished object to readers that skip the lock.
        /// </summary>
        public static SQLBinary Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLBinary();
                    }
                }
                return instance;
            }
        }
    }
}
