// Stand-in for the maker's HIPAAUtilities.RowValue: one cell of a spreadsheet row written by OdsWriter.
namespace HIPAAUtilities
{
    /// <summary>
    /// A cell's text and, for rows written with merged cells, the number of columns it spans (0 or
    /// 1: one column). A value type, so a new RowValue[n] is a row of n empty cells.
    /// </summary>
    public struct RowValue
    {
        public RowValue(string value, int columnsSpanned)
        {
            Value = value;
            ColumnsSpanned = columnsSpanned;
        }

        public string Value { get; set; }

        public int ColumnsSpanned { get; }
    }
}
