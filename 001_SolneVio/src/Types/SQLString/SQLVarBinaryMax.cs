/*
 * Supplies one shared varbinary(max) string type.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLVarBinaryMax : SQLStringType
    {
        private static volatile SQLVarBinaryMax instance;
        private static object syncRoot = new Object();
        private SQLVarBinaryMax()
        {
            // 2^31 is 2,147,483,648, one more than int.MaxValue, which the cast to long can hold.
            MaxLength = (long)Math.Pow(2, 31);
        }
        public static SQLVarBinaryMax Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLVarBinaryMax();
                    }
                }
                return instance;
            }
        }
    }
}
