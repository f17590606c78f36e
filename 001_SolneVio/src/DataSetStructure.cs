using System.Collections.Generic;

namespace SolneVio
{
    /// <summary>
    /// The schema model of a set of scripts: the tables in the order of their scripts and every
    /// relation between them.
    /// </summary>
    public class DataSetStructure
    {
        public List<TableStructure> Tables { get; set; }
        public List<TableRelation> AllRelations { get; set; }
    }
}
