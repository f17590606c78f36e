// Stand-in for the maker's EDI_Exchange.Classes.SqlToArrayExchange: EDI Exchange's reads from the program's database (trading partners, checks of rows to import).
using System;
using System.Data;
using System.Globalization;
using System.Text;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace EDI_Exchange.Classes
{
    /// <summary>EDI Exchange keeps its tables in the program's database ("Database Server" settings).</summary>
    public class SqlToArrayExchange : DatabaseUtil
    {
        public SqlToArrayExchange() : base(true, DatabaseSettings.OracleIsSupported, DatabaseSettings.Db2IsSupported)
        {
        }

        public bool OpenConnection(bool closeConnection) => OpenDataConnection(closeConnection);

        /// <summary>The trading partner of this ID from EDI Exchange's table TRADING_PARTNERS (ID, Name, EDINo); null when there is none.</summary>
        public TradingPartnerUtility ReadTradingPartnerUtilitySQLObject(string id)
        {
            DataTable table = Select("SELECT * FROM TRADING_PARTNERS WHERE ID = " + ParameterMarker(), false, id);
            if (table.Rows.Count == 0)
                return null;
            var tp = new TradingPartnerUtility { Name = Convert.ToString(table.Rows[0]["Name"]).Trim() };
            tp.EdiIdentification.EDINo = Convert.ToString(table.Rows[0]["EDINo"]).Trim();
            return tp;
        }

        /// <summary>
        /// Checks rows to import against the columns of the table: a required value, the length of
        /// text and the type of other values. A row that fails gets "Failed" in its column Status
        /// and the reasons in ErrorMessage (both added when missing).
        /// </summary>
        public void ValidateDataBeforeSave(DataTable rows, string tableName)
        {
            if (CurrentConnection?.State != ConnectionState.Open && !OpenDataConnection(false))
                return;
            DataTable columns = Select("SELECT * FROM " + tableName, true);
            if (!rows.Columns.Contains("Status")) rows.Columns.Add("Status");
            if (!rows.Columns.Contains("ErrorMessage")) rows.Columns.Add("ErrorMessage");
            foreach (DataRow row in rows.Rows)
            {
                var errors = new StringBuilder();
                foreach (DataColumn column in rows.Columns)
                {
                    DataColumn target = columns.Columns[column.ColumnName];
                    string value = Convert.ToString(row[column]).Trim();
                    if (target == null || target.AutoIncrement)
                        continue;
                    if (value == "")
                    {
                        if (!target.AllowDBNull) errors.Append(column.ColumnName + " is Required; ");
                    }
                    else if (target.DataType == typeof(string))
                    {
                        if (target.MaxLength > 0 && value.Length > target.MaxLength)
                            errors.Append(column.ColumnName + " is longer than " + target.MaxLength + "; ");
                    }
                    else
                    {
                        try { Convert.ChangeType(value, target.DataType, CultureInfo.InvariantCulture); }
                        catch (Exception) { errors.Append(column.ColumnName + " is not a " + target.DataType.Name + " value; "); }
                    }
                }
                if (errors.Length > 0)
                {
                    row["Status"] = "Failed";
                    row["ErrorMessage"] = errors.ToString().Trim();
                }
            }
        }
    }
}
