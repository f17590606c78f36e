/*
 * Supplies one shared nvarchar(max) string type.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLNVarCharMax : SQLStringType
    {
        private static volatile SQLNVarCharMax instance;
        private static object syncRoot = new Object();
        public const string TypeName = "nvarchar(max)";
        private SQLNVarCharMax()
        {
            // Math.Pow returns a double, which is cast to long: 2^30 gives 1,073,741,824.
            MaxLength = (long)Math.Pow(2, 30);
        }
        public static SQLNVarCharMax Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLNVarCharMax();
                    }
                }
                return instance;
            }
        }
    }
}
