using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// Money stores monetary values with four decimal places. The range of the SQL Server money type is -922,337,203,685,477.5808 to +922,337,203,685,477.5807, with an accuracy of one ten-thousandth of a monetary unit.
    /// </summary>
    public class SQLMoney : SQLDoubleType
    {
        private static volatile SQLMoney? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "money";
        public static SQLMoney Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLMoney();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Null-like input passes. Unparsable text reports DataStructure. Values outside the money
        /// range report boundaries.
        /// </summary>
        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (NullValue(value))
                return (true, null!);
            else if (decimal.TryParse(value, out decimal val))
            {
                // The decimal(lo, mid, hi, isNegative, scale) constructor treats mid =
                // Int32.MinValue as the bit pattern 0x80000000, which is 2^63. With scale 4 and
                // the negative flag this gives -922,337,203,685,477.5808.
                decimal minValue = new decimal(0, Int32.MinValue, 0, true, 4);
                // lo = -1 gives 0xFFFFFFFF and mid = Int32.MaxValue gives 0x7FFFFFFF, so the value
                // is 2^63 - 1. At scale 4 that is 922,337,203,685,477.5807.
                decimal maxValue = new decimal(-1, Int32.MaxValue, 0, false, 4);
                if (val < minValue || val > maxValue)
                    return (false, ErrorType.boundaries);
                return (true, null);
            }
            return (false, ErrorType.DataStructure);
        }
    }
}
