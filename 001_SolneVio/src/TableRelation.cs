using System.Linq;

namespace SolneVio
{
    /// <summary>
    /// A foreign key: FK in the secondary (child) table refers to PK in the primary (parent) table.
    /// </summary>
    public class TableRelation
    {
        public enum RelationType
        {
            OneToMany
        }

        public TableStructure PrimaryTable { get; }
        public TableStructure SecondaryTable { get; }
        public RelationType Type { get; }
        public ColumnStructure PK { get; }
        public ColumnStructure FK { get; }

        /// <summary>
        /// Both columns are looked up by name in their tables' scripts; like a table, a column that
        /// no script holds throws.
        /// </summary>
        public TableRelation(TableStructure primaryTable, TableStructure secondaryTable, RelationType type, string pkName, string fkName)
        {
            PrimaryTable = primaryTable;
            SecondaryTable = secondaryTable;
            Type = type;
            PK = primaryTable.columnStructures.First(c => c.Name == pkName);
            FK = secondaryTable.columnStructures.First(c => c.Name == fkName);
        }
    }
}
