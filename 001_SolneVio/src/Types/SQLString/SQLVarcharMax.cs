/*
 * Supplies one shared varchar(max) string type.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLVarcharMax : SQLStringType
    {
        private static volatile SQLVarcharMax instance;
        private static object syncRoot = new Object();
        public const string TypeName = "varchar(max)";
        private SQLVarcharMax()
        {
            // Math.Pow gives a double, cast to long: 2^31 is 2,147,483,648, one more than
            // int.MaxValue.
            MaxLength = (long)Math.Pow(2, 31);
        }
        public static SQLVarcharMax Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLVarcharMax();
                    }
                }
                return instance;
            }
        }
    }
}
