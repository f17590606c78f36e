/*
 * Supplies one shared tinyint numeric type bounded to 0 and 255, so any negative value lies below
 * MinValue.
 */
using System;

namespace SolneVio.Numeric
{
    public class SQLTinyInt : SQLNumericType
    {
        private static volatile SQLTinyInt instance;
        private static object syncRoot = new Object();
        public const string TypeName = "tinyint";
        private SQLTinyInt()
        {
            MinValue = 0;
            MaxValue = 255;
        }
        /// <summary>
        /// Lazy, lock-guarded creation: only a thread that still finds null inside the lock
        /// constructs the instance, and others reuse it.
        /// </summary>
        public static SQLTinyInt Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLTinyInt();
                    }
                }
                return instance;
            }
        }
    }
}
