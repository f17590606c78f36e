// Stand-in for the 837 program's HIPAAClaimMaster.Classes.DatabaseWrapper: its connection to the claims database and the columns of its claims table.
using System;
using System.Collections.Generic;
using System.Data.Common;
using HIPAAUtilities;
using HIPAAUtilities.Database;

namespace HIPAAClaimMaster.Classes
{
    /// <summary>
    /// The 837 program's database object. The claims lie in HeaderTable (one row a claim, key ID)
    /// and DetailTable (one row a service line, ClaimID holds the claim's ID).
    /// </summary>
    public class DatabaseWrapper : DatabaseUtil
    {
        public DatabaseWrapper() : base(true, false, false)
        {
        }

        public string HeaderTable { get; } = "EDI_Claims";

        public string DetailTable { get; } = "EDI_ClaimDetail";

        /// <summary>The columns of HeaderTable, read when the production connection opens.</summary>
        public ColumnMap mDictHeader { get; private set; } = new ColumnMap();

        /// <summary>
        /// Opens the connection of the named program's settings (Software\&lt;program without
        /// spaces&gt;\Database Server, see DatabaseSettings) and reads the columns of the claims
        /// table; closeConnection closes it again at once. SqlClient and ODBC connect directly, so
        /// directConnection chooses nothing. Throws when the settings are missing or the
        /// connection fails.
        /// </summary>
        public void OpenProductionSQLConnection(bool closeConnection, string program, bool directConnection)
        {
            DbSettings = DatabaseSettings.GetCommonDatabaseSettings(program);
            if (DbSettings.ServerType == "")
                throw new InvalidOperationException("You need to configure the connection to the database of " + program + " first!");
            OpenSQLConnection(DbSettings, false);
            mDictHeader = new ColumnMap();
            using (DbCommand cmd = provider.CreateCommand())
            {
                cmd.Connection = CurrentConnection;
                cmd.CommandText = "SELECT * FROM " + HeaderTable + " WHERE 1=0";
                using (DbDataReader reader = cmd.ExecuteReader())
                    for (int i = 0; i < reader.FieldCount; i++)
                        mDictHeader[reader.GetName(i)] = reader.GetName(i);
            }
            if (closeConnection) CloseConnection();
        }
    }

    /// <summary>Field name to column name, for the columns a table has (names without regard to case).</summary>
    public class ColumnMap : Dictionary<string, string>
    {
        public ColumnMap() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>The select list of those fields that the table has, the ID field always.</summary>
        public string ExistingColumnsString(string[] fields, string idField) =>
            string.Join(", ", SqlFieldsHelper.ExistingColumns(this, fields, idField));
    }
}
