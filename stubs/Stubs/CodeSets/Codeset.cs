// Stand-in for the maker's CodeSets.Codeset: one table of codes and descriptions from a code-set file.
using System.Data;
using System.Linq;

namespace CodeSets
{
    /// <summary>
    /// A code set: the table named at load time, taken from the code sets open then, else read on
    /// first use from its file, where the default table stands in when there is none of that name.
    /// </summary>
    public class Codeset
    {
        private readonly string _fileName;
        private readonly string _tableName;
        private DataTable _table;
        private string _codeField = "CODE";
        private string _descriptionField = "DESCRIPTION";

        public Codeset(string fileName, string tableName, DataSet codeSets = null)
        {
            _fileName = fileName;
            _tableName = tableName;
            _table = codeSets?.Tables[tableName]?.Copy();
        }

        public string DefaultTableName { get; set; }

        /// <summary>The columns that hold the code and its description.</summary>
        public void SetFields(string codeField, string descriptionField)
        {
            _codeField = codeField;
            _descriptionField = descriptionField;
        }

        /// <summary>The table, or null when the file holds neither table.</summary>
        internal DataTable Table
        {
            get
            {
                if (_table != null) return _table;
                using (DataSet ds = DictionariesWithCodeSets.ReadFile(_fileName))
                    _table = (ds.Tables[_tableName] ?? (DefaultTableName == null ? null : ds.Tables[DefaultTableName]))?.Copy();
                return _table;
            }
        }

        /// <summary>The description of the code, or null when the code set does not hold it.</summary>
        internal string Lookup(string code)
        {
            DataTable table = Table;
            if (table == null || !table.Columns.Contains(_codeField) || !table.Columns.Contains(_descriptionField)) return null;
            return table.Rows.Cast<DataRow>().Where(r => r[_codeField].ToString() == code).Select(r => r[_descriptionField].ToString()).FirstOrDefault();
        }
    }
}
