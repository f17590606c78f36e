using System;

namespace SolneVio
{
    /// <summary>
    /// Base of the date types (date, datetime, datetime2, datetimeoffset, smalldatetime): a value
    /// must parse as a date within MinValue..MaxValue.
    /// </summary>
    public abstract class SQLDateTimeType : SQLType
    {
        public DateTime MinValue { get; protected set; }
        public DateTime MaxValue { get; protected set; }

        /// <summary>
        /// The text sent to the database for a date of this type.
        /// </summary>
        public abstract string FormateInput(DateTime date);

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            return CheckRange<DateTime>(value, DateTime.TryParse, MinValue, MaxValue);
        }

        public override string PrintBoundaries()
        {
            return $"Type: {Name}, MinValue: {MinValue:yyyy-MM-dd HH:mm:ss.fff}, MaxValue: {MaxValue:yyyy-MM-dd HH:mm:ss.fff}";
        }
    }
}
