/*
 * Supplies one shared bigint numeric type whose bounds are long.MinValue and long.MaxValue, the
 * full signed 64-bit range.
 */
using System;

namespace SolneVio.Numeric
{
    public class SQLBigInt : SQLNumericType
    {
        private static volatile SQLBigInt instance;
        private static object syncRoot = new Object();
        public const string TypeName = "bigint";
        private SQLBigInt()
        {
            MinValue = long.MinValue;
            MaxValue = long.MaxValue;
        }
        /// <summary>
        /// Double-checked locking: the outer test avoids the lock after creation, and the inner
        /// test stops two racing threads from each building one; volatile makes the finished object
        /// visible to readers.
        /// </summary>
        public static SQLBigInt Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLBigInt();
                    }
                }
                return instance;
            }
        }
    }
}
