/*
 * Supplies one shared smallint numeric type with the signed 16-bit bounds -32768 and 32767.
 */
using System;

namespace SolneVio.Numeric
{
    public class SQLSmallInt : SQLNumericType
    {
        private static volatile SQLSmallInt instance;
        private static object syncRoot = new Object();
        public const string TypeName = "smallint";
        private SQLSmallInt()
        {
            MinValue = -32768;
            MaxValue = 32767;
        }
        /// <summary>
        /// Created on first use; volatile plus the re-check inside the lock make every thread get
        /// the same fully built instance.
        /// </summary>
        public static SQLSmallInt Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLSmallInt();
                    }
                }
                return instance;
            }
        }
    }
}
