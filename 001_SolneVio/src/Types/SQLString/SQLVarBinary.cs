/*
 * Supplies one shared varbinary string type with MaxLength 8000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLVarBinary : SQLStringType
    {
        private static volatile SQLVarBinary instance;
        private static object syncRoot = new Object();
        private SQLVarBinary()
        {
            MaxLength = 8000;
        }
        /// <summary>
        /// Lazy, lock-guarded creation; volatile lets readers that skip the lock see the fully
        /// built instance.
        /// </summary>
        public static SQLVarBinary Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLVarBinary();
                    }
                }
                return instance;
            }
        }
    }
}
