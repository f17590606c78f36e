using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// In SQL Server, the `decimal` data type can be defined with a `precision` and `scale`.

    /// - Precision: The total number of digits that can be stored, both to the left and right of the decimal point. For example, a decimal with precision 5 can store numbers like 12345, 3.14159, but not 123456 (6 digits).
    /// - Scale: The number of digits that can be stored to the right of the decimal point. For example, a decimal with precision 5 and scale 2 can store 123.45 but not 123.456.
    /// So, for a decimal with precision 5 and scale 2, the range of possible values would be from -999.99 to 999.99. The minimum value is -(10^3 - 10^-2) (that is, -999.99), and the maximum value is 10^3 - 10^-2 (that is, 999.99)
    /// </summary>
    public class SQLDecimal : SQLDoubleType
    {
        public new const string TypeName = "decimal";
        public int Precision { get; private set; }
        public int Scale { get; private set; }
        public decimal MinValue { get; private set; }
        public decimal MaxValue { get; private set; }

        private SQLDecimal(int precision, int scale)
        {
            Precision = precision;
            Scale = scale;
            // Math.Pow works in double and the result is cast to decimal, so the bounds carry
            // double rounding before the comparison in Validate. Above 28 whole digits, which
            // decimal can't hold, the bounds are decimal's own.
            MaxValue = precision - scale > 28 ? decimal.MaxValue : (decimal)Math.Pow(10, precision - scale) - (decimal)Math.Pow(10, -scale);
            MinValue = decimal.Negate(MaxValue);
        }
        /// <summary>
        /// The bounds depend on the precision and scale, so each call builds its own instance.
        /// </summary>
        public static SQLDecimal Instance(int precision, int scale)
        {
            return new SQLDecimal(precision, scale);
        }
        /// <summary>
        /// Null-like input passes. Text that does not parse as decimal reports DataStructure. A
        /// parsed value outside MinValue..MaxValue reports boundaries.
        /// </summary>
        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (NullValue(value))
                return (true, null);
            else if (decimal.TryParse(value, out decimal val))
            {
                // Only the range is checked here, not the number of fractional digits. With scale
                // 2, the value 1.234 passes.
                if (val < MinValue || val > MaxValue)
                    return (false, ErrorType.boundaries);
                return (true, null);
            }
            return (false, ErrorType.DataStructure);
        }
    }
}
