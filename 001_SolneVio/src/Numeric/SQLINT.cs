/*
 * Supplies one shared int numeric type spanning -2147483648 to 2147483647, the signed 32-bit
 * range.
 */
using System;

namespace SolneVio.Numeric
{
    public class SQLInt : SQLNumericType
    {
        private static volatile SQLInt instance;
        private static object syncRoot = new Object();
        public const string TypeName = "int";
        private SQLInt()
        {
            MinValue = -2147483648;
            MaxValue = 2147483647;
        }
        /// <summary>
        /// The first null test skips locking once the instance exists; the second, under the lock,
        /// keeps a racing thread from making another.
        /// </summary>
        public static SQLInt Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLInt();
                    }
                }
                return instance;
            }
        }
    }
}
