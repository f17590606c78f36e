/*
 * Supplies one shared bit numeric type bounded to 0 and 1.
 */
using System;

namespace SolneVio.Numeric
{
    public class SQLBit : SQLNumericType
    {
        private static volatile SQLBit instance;
        private static object syncRoot = new Object();
        public const string TypeName = "bit";
        private SQLBit()
        {
            MinValue = 0;
            MaxValue = 1;
        }
        /// <summary>
        /// Built lazily on first read; the lock plus the second null test lets only one thread
        /// construct it, and volatile lets later readers see it without locking.
        /// </summary>
        public static SQLBit Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLBit();
                    }
                }
                return instance;
            }
        }
    }
}
