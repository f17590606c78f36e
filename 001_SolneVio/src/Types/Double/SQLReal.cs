/*
 * Validates text for a real column as a single-precision number and checks it against
 * AllowedValues. It also hands out one lazily built shared instance and offers helpers that print
 * the bounds and compare types.
 */
using System;

namespace SolneVio.Types.Double
{
    /// <summary>
    /// Represents floating point numbers from -3.40E+38 to 3.40E+38 and maps to .NET Single.
    /// </summary>
    public class SQLReal : SQLDoubleType
    {
        private static volatile SQLReal? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "real";
        public static SQLReal Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLReal();
                    }
                }

                return instance;
            }
        }

        public override string PrintBoundaries()
        {
            return $"Type: {TypeName}, MinValue: {float.MinValue}, MaxValue: {float.MaxValue}";
        }

        public override (bool IsValid, ErrorType? ErrorType) Validate(string value, ColumnStructure columnStructure)
        {
            // Nothing checks for null first, so an empty or null value fails parsing and gives
            // IncorrectOrMissingValue.
            if (float.TryParse(value, out float val))
            {
                // Only infinity trips this bounds test. AllowedValues is then matched against the
                // raw text, so if only "1" is listed, "1.0" gives ValueNotAllowed.
                if (val < float.MinValue || val > float.MaxValue)
                    return (false, ErrorType.boundaries);
                else if (columnStructure.AllowedValues != null && columnStructure.AllowedValues.Count > 0 && !columnStructure.AllowedValues.Contains(value))
                    return (false, ErrorType.ValueNotAllowed);
                return (true, null);
            }
            return (false, ErrorType.IncorrectOrMissingValue);
        }
        /// <summary>
        /// Exact runtime types are compared, so a subclass and its base class count as different.
        /// </summary>
        public static bool CompareTypes(SQLType type1, SQLType type2)
        {
            return type1.GetType() == type2.GetType();
        }

    }
}
