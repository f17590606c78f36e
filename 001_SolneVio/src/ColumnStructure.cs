using System.Collections.Generic;

namespace SolneVio
{
    /// <summary>
    /// One column of a table script: its name, type, nullability, declared length and the values
    /// allowed in it.
    /// </summary>
    public class ColumnStructure
    {
        public string Name { get; set; }
        public SQLType SqlType { get; set; }
        public bool Nullable { get; set; }
        /// <summary>
        /// The declared length of a string column, e.g. 50 for nvarchar(50); -1 without one and 0
        /// for IDENTITY columns. Only values above 0 are checked.
        /// </summary>
        public int FixedLength { get; set; }
        /// <summary>
        /// The values an allowed-values file lists for the column; null when it has no list.
        /// </summary>
        public List<string> AllowedValues { get; set; }
    }
}
