using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// In SQL Server, the `numeric` data type represents fixed-point numbers with a specified precision and scale
    /// </summary>
    public class SQLNumeric : SQLDoubleType
    {
        private static volatile SQLNumeric? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "numeric";
        public int Precision { get; }
        public decimal MinValue { get; }
        public decimal MaxValue { get; }
        /// <summary>
        /// The bounds are whole numbers with the given count of digits. Example: precision 3 gives
        /// -999 to 999.
        /// </summary>
        private SQLNumeric(int precision)
        {
            Precision = precision;
            MinValue = decimal.MinusOne * (decimal)Math.Pow(10, precision) + decimal.One;
            MaxValue = (decimal)Math.Pow(10, precision) - decimal.One;
        }

        /// <summary>
        /// A call with another precision builds a new instance; columns keep the one they were
        /// given.
        /// </summary>
        public static SQLNumeric Instance(int precision)
        {
            var current = instance;
            if (current == null || current.Precision != precision)
            {
                lock (syncRoot)
                {
                    if (instance == null || instance.Precision != precision)
                        instance = new SQLNumeric(precision);
                    current = instance;
                }
            }

            return current;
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
