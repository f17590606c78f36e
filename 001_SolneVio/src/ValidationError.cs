/*
 * One validator finding; cell checks store a 1-based RowNumber, while structure-level checks leave
 * it at 0 and may leave Column or table null.
 */
namespace SolneVio
{
    public class ValidationError
    {
        public int RowNumber { get; set; }
        public ColumnStructure Column { get; set; }
        public string CellValue { get; set; }
        public string ErrorMessage { get; set; }
        public ErrorType ErrorType { get; set; }
        public TableStructure table { get; set; }

        public override string ToString()
        {
            return ErrorMessage;
        }
    }
}
