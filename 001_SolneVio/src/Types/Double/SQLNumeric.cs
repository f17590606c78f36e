using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// In SQL Server, the `numeric` data type represents fixed-point numbers with a specified precision and scale
    /// </summary>
    public class SQLNumeric : SQLDoubleType
    {
        public new const string TypeName = "numeric";
        public decimal MinValue { get; }
        public decimal MaxValue { get; }
        /// <summary>
        /// The bounds are whole numbers with the given count of digits. Example: precision 3 gives
        /// -999 to 999.
        /// </summary>
        private SQLNumeric(int precision)
        {
            MinValue = decimal.MinusOne * (decimal)Math.Pow(10, precision) + decimal.One;
            MaxValue = (decimal)Math.Pow(10, precision) - decimal.One;
        }

        /// <summary>
        /// The bounds depend on the precision, so each call builds its own instance.
        /// </summary>
        public static SQLNumeric Instance(int precision)
        {
            return new SQLNumeric(precision);
        }
        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (NullValue(value))
                return (true, null);
            else if (long.TryParse(value, out long val))
            {
                if ((decimal)val < MinValue || (decimal)val > MaxValue)
                    return (false, ErrorType.boundaries);
                return (true, null);
            }
            return (false, ErrorType.DataStructure);
        }
    }
}
