namespace SolneVio
{
    /// <summary>
    /// Base of the integer types (bigint, int, smallint, tinyint, bit): a value must be a whole
    /// number within MinValue..MaxValue.
    /// </summary>
    public abstract class SQLNumericType : SQLType
    {
        public long MinValue { get; protected set; }
        public long MaxValue { get; protected set; }

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            return CheckRange<long>(value, long.TryParse, MinValue, MaxValue);
        }

        public override string PrintBoundaries()
        {
            return $"Type: {Name}, MinValue: {MinValue}, MaxValue: {MaxValue}";
        }
    }
}
