using System;

namespace SolneVio
{
    /// <summary>
    /// Base of the time-of-day type: a value must parse as a time within MinTime..MaxTime.
    /// </summary>
    public abstract class SQLTimeType : SQLType
    {
        public TimeSpan MinTime { get; protected set; }
        public TimeSpan MaxTime { get; protected set; }

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            return CheckRange<TimeSpan>(value, TimeSpan.TryParse, MinTime, MaxTime);
        }

        public override string PrintBoundaries()
        {
            return $"Type: {Name}, MinTime: {MinTime}, MaxTime: {MaxTime}";
        }
    }
}
