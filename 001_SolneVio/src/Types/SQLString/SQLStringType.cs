namespace SolneVio
{
    /// <summary>
    /// Base of the string and binary types: a value may not be longer than the type's MaxLength.
    /// The length a column declares, e.g. nvarchar(50), is checked through its FixedLength.
    /// </summary>
    public abstract class SQLStringType : SQLType
    {
        public long MaxLength { get; protected set; }

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            if (value != null && value.Length > MaxLength)
                return (false, ErrorType.boundaries);
            return (true, null);
        }

        public override string PrintBoundaries()
        {
            return $"Type: {Name}, MaxLength: {MaxLength}";
        }
    }
}
