using SolneVio.Numeric;
using SolneVio.Types.Double;
using SolneVio.Types.SQLDateTime;
using SolneVio.Types.SQLString;
using System;
using System.Linq;

namespace SolneVio
{
    /// <summary>
    /// Base of every SQL Server column type: checks one imported text value against the type, and
    /// maps a type name read from a CREATE TABLE script to its class.
    /// </summary>
    public abstract class SQLType
    {
        /// <summary>
        /// Checks one cell's text. A failure reports the kind of error; the caller ignores a failure
        /// whose ErrorType is null.
        /// </summary>
        public abstract (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure);

        /// <summary>
        /// Describes the type and its limits for error messages.
        /// </summary>
        public virtual string PrintBoundaries()
        {
            return $"Type: {Name}";
        }

        /// <summary>
        /// The class's TypeName constant, or the class name for the types that have none.
        /// </summary>
        protected string Name => GetType().GetField("TypeName")?.GetValue(null) as string ?? GetType().Name;

        /// <summary>
        /// Null-like input (null, empty or white space) passes the type checks; whether the column
        /// may be empty is checked by the caller.
        /// </summary>
        protected static bool NullValue(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        protected delegate bool Parser<T>(string text, out T result);

        /// <summary>
        /// Null-like input passes. Text the parser rejects reports DataStructure, and a parsed value
        /// outside min..max reports boundaries.
        /// </summary>
        protected static (bool IsValid, ErrorType? ErrorType) CheckRange<T>(string value, Parser<T> parse, T min, T max) where T : IComparable<T>
        {
            if (NullValue(value))
                return (true, null);
            if (!parse(value, out T val))
                return (false, ErrorType.DataStructure);
            if (val.CompareTo(min) < 0 || val.CompareTo(max) > 0)
                return (false, ErrorType.boundaries);
            return (true, null);
        }

        /// <summary>
        /// Maps a lower-case type name and the lower-case text inside its parentheses, split on ','
        /// (e.g. ["50"], ["max"], ["18","2"], or [""] without a size), to the type's instance.
        /// "max" selects the ...Max types; decimal and numeric take their precision and scale, 18
        /// and 0 when absent as in SQL Server. A type without a class here (uniqueidentifier, xml,
        /// ...) gives null.
        /// </summary>
        public static SQLType GetType(string typeName, string[] sizeArgs)
        {
            bool max = sizeArgs?.FirstOrDefault() == "max";
            int SizeArg(int index, int absent) => sizeArgs?.Length > index && int.TryParse(sizeArgs[index], out var n) ? n : absent;
            switch (typeName)
            {
                case SQLBigInt.TypeName: return SQLBigInt.Instance;
                case SQLInt.TypeName: return SQLInt.Instance;
                case SQLSmallInt.TypeName: return SQLSmallInt.Instance;
                case SQLTinyInt.TypeName: return SQLTinyInt.Instance;
                case SQLBit.TypeName: return SQLBit.Instance;
                case SQLDecimal.TypeName: return SQLDecimal.Instance(SizeArg(0, 18), SizeArg(1, 0));
                case SQLNumeric.TypeName: return SQLNumeric.Instance(SizeArg(0, 18));
                case SQLFloat.TypeName: return SQLFloat.Instance;
                case SQLReal.TypeName: return SQLReal.Instance;
                case SQLMoney.TypeName: return SQLMoney.Instance;
                case SQLSmallMoney.TypeName: return SQLSmallMoney.Instance;
                case SQLDate.TypeName: return SQLDate.Instance;
                case SQLDateTime.TypeName: return SQLDateTime.Instance;
                case SQLDateTime2.TypeName: return SQLDateTime2.Instance;
                case SQLDateTimeOffset.TypeName: return SQLDateTimeOffset.Instance;
                case SQLSmallDateTime.TypeName: return SQLSmallDateTime.Instance;
                case SQLTime.TypeName: return SQLTime.Instance;
                case SQLChar.TypeName: return SQLChar.Instance;
                case SQLNChar.TypeName: return SQLNChar.Instance;
                case SQLBinary.TypeName: return SQLBinary.Instance;
                case SQLText.TypeName: return SQLText.Instance;
                case "ntext": return SQLNText.Instance;
                case "image": return SQLImage.Instance;
                case SQLVarChar.TypeName: return max ? SQLVarcharMax.Instance : SQLVarChar.Instance;
                case SQLNVarChar.TypeName: return max ? SQLNVarCharMax.Instance : SQLNVarChar.Instance;
                case "varbinary": return max ? SQLVarBinaryMax.Instance : SQLVarBinary.Instance;
                default: return null;
            }
        }
    }
}
