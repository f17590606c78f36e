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
        /// -999 to 999. Above 28 digits, which decimal can't hold, the bounds are decimal's own.
        /// </summary>
        private SQLNumeric(int precision)
        {
            MaxValue = precision > 28 ? decimal.MaxValue : (decimal)Math.Pow(10, precision) - decimal.One;
            MinValue = decimal.Negate(MaxValue);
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
            else if (decimal.TryParse(value, out decimal val))
            {
                if (val < MinValue || val > MaxValue)
                    return (false, ErrorType.boundaries);
                return (true, null);
            }
            return (false, ErrorType.DataStructure);
        }
    }
}
