// Stand-in for the maker's HIPAAUtilities.CompanySetup: the default company, a row of the COMPANY_SETUP table.
using System;
using System.Collections.Generic;
using System.Data;
using HIPAAUtilities.Database;

namespace HIPAAUtilities
{
    /// <summary>
    /// The company that pays (name, EIN, bank) as the program's default company: the COMPANY_SETUP
    /// row whose ID the setting CompanyID holds. The columns that start with "PM_" are this
    /// program's own settings of the company and are kept in AdditionalFields.
    /// </summary>
    public class CompanySetup
    {
        public string Name { get; set; }
        public string EIN { get; set; }
        public string RoutingNo { get; set; }
        public string BankName { get; set; }
        public string FileID { get; set; }
        public string SenderID { get; set; }
        public string SenderIDQualifier { get; set; }
        public Dictionary<string, string> AdditionalFields { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes the company with this ID the default company.</summary>
        public static void SetID(RegistryUtil reg, LogUtil log, string id)
        {
            reg["CompanyID"] = id;
            log.LogEvent("The default company ID is " + id);
        }

        /// <summary>Reads the default company from the database; null, with the reason logged, when there is none.</summary>
        public static void ReadCompany(RegistryUtil reg, LogUtil log, out CompanySetup company)
        {
            company = null;
            string id = reg.RegistryValue("CompanyID");
            if (id == "")
            {
                log.ErrorMessage("The default company is not set.");
                return;
            }
            var db = new DatabaseUtil(true, DatabaseSettings.OracleIsSupported, DatabaseSettings.Db2IsSupported);
            if (!db.OpenDataConnectionWithOracle(log, false))
                return;
            try
            {
                DataTable table = db.Select("SELECT * FROM COMPANY_SETUP WHERE ID = " + db.ParameterMarker(), false, id);
                if (table.Rows.Count == 0)
                {
                    log.ErrorMessage("There is no company with ID " + id + " in COMPANY_SETUP.");
                    return;
                }
                DataRow row = table.Rows[0];
                string Text(string column) => table.Columns.Contains(column) ? row[column].ToString().Trim() : "";
                company = new CompanySetup
                {
                    Name = Text("Name"), EIN = Text("EIN"), RoutingNo = Text("RoutingNo"), BankName = Text("BankName"),
                    FileID = Text("FileID"), SenderID = Text("SenderID"), SenderIDQualifier = Text("SenderIDQualifier")
                };
                foreach (DataColumn column in table.Columns)
                    if (column.ColumnName.StartsWith("PM_", StringComparison.OrdinalIgnoreCase))
                        company.AdditionalFields[column.ColumnName] = Text(column.ColumnName);
            }
            catch (Exception e)
            {
                log.ErrorMessage("Read the company: " + LogUtil.MessageFromException(e));
            }
            finally
            {
                db.CloseConnection();
            }
        }
    }
}
