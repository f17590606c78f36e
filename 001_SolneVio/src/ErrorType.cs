namespace SolneVio
{
    /// <summary>
    /// Kinds of validation errors reported for imported values.
    /// </summary>
    public enum ErrorType
    {
        TableRelations = 0,
        IncorrectOrMissingValue = 1,
        DataStructure = 2,
        /// <summary>
        /// Used when a value parses as the column's type but falls outside that type's allowed
        /// range.
        /// </summary>
        boundaries = 3,
        ValueNotAllowed = 4
    }
}
