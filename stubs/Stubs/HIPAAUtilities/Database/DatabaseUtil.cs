// Stand-in for the maker's HIPAAUtilities.Database.DatabaseUtil: one database connection (SqlClient for SQL Server, ODBC otherwise) and the helpers that write rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Globalization;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// The program's connection to its database, made from DatabaseSettings. provider creates the
    /// commands, adapters and command builders for CurrentConnection.
    /// </summary>
    public class DatabaseUtil
    {
        private readonly bool _sqlServer;

        public DbProviderFactory provider { get; set; }
        public DbConnection CurrentConnection { get; set; }
        public DatabaseSettings DbSettings { get; set; }

        /// <summary>True while the open connection goes to Oracle (no ID column is selected then).</summary>
        public bool IsOracle { get; set; }

        /// <summary>
        /// The flags say which servers this object reaches through their own client: SQL Server
        /// through SqlClient. No Oracle or DB2 client is part of this build, so those go through
        /// their ODBC data source whatever the flags say, as does every server without the flag.
        /// </summary>
        public DatabaseUtil(bool sqlServer, bool oracle, bool db2)
        {
            _sqlServer = sqlServer;
        }

        public virtual bool OpenDataConnection(bool closeConnection = false)
        {
            return OpenDataConnectionWithOracle(LogUtil.Current, closeConnection);
        }

        /// <summary>
        /// Opens the connection of the program's settings and notes whether it goes to Oracle.
        /// closeConnection closes it again at once (a test of the settings). Failures are logged.
        /// </summary>
        public bool OpenDataConnectionWithOracle(LogUtil log, bool closeConnection)
        {
            DbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
            if (DbSettings.ServerType == "")
            {
                log.ErrorMessage("You need to configure the connection to database first!");
                return false;
            }
            try
            {
                OpenSQLConnection(DbSettings, closeConnection);
                return true;
            }
            catch (Exception e)
            {
                log.ErrorMessage("Can't connect to database: " + LogUtil.MessageFromException(e));
                return false;
            }
        }

        public void OpenSQLConnection(string database, string serverType, string server, string username, string password,
            bool closeConnection, bool directConnection, string port)
        {
            // SqlClient and the ODBC driver connect directly, so directConnection chooses nothing here.
            OpenSQLConnection(new DatabaseSettings
            {
                Database = database, ServerType = serverType, Server = server, Username = username, Password = password, Port = port
            }, closeConnection);
        }

        /// <summary>Opens CurrentConnection to the server of the settings; throws when it can't.</summary>
        public void OpenSQLConnection(DatabaseSettings settings, bool closeConnection)
        {
            CloseConnection();
            IsOracle = settings.ServerType.Contains("Oracle");
            if (_sqlServer && settings.ServerType.Contains("SQL Server"))
            {
                provider = SqlClientFactory.Instance;
                var builder = new SqlConnectionStringBuilder { DataSource = settings.Server + (settings.Port == "" ? "" : "," + settings.Port) };
                if (settings.Database != "") builder.InitialCatalog = settings.Database;
                if (settings.Username == "") builder.IntegratedSecurity = true;
                else
                {
                    builder.UserID = settings.Username;
                    builder.Password = settings.Password;
                }
                CurrentConnection = new SqlConnection(builder.ConnectionString);
            }
            else
            {
                provider = OdbcFactory.Instance;
                var builder = new OdbcConnectionStringBuilder { Dsn = settings.Server };
                if (settings.Database != "") builder["Database"] = settings.Database;
                if (settings.Username != "") builder["UID"] = settings.Username;
                if (settings.Password != "") builder["PWD"] = settings.Password;
                CurrentConnection = new OdbcConnection(builder.ConnectionString);
            }
            CurrentConnection.Open();
            if (closeConnection) CurrentConnection.Close();
        }

        public void CloseConnection()
        {
            CurrentConnection?.Close();
        }

        public void CloseSQLConnection() => CloseConnection();

        /// <summary>Runs a statement on the open connection and returns the number of rows it changed.</summary>
        public int ExecuteCommand(string command)
        {
            using (DbCommand cmd = provider.CreateCommand())
            {
                cmd.Connection = CurrentConnection;
                cmd.CommandText = command;
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Like ExecuteCommand(command), but with logError a failure is logged and gives -1
        /// instead of an exception.
        /// </summary>
        public int ExecuteCommand(string command, bool logError)
        {
            try
            {
                return ExecuteCommand(command);
            }
            catch (Exception e) when (logError)
            {
                LogUtil.Current.ErrorMessage("Database command failed: " + LogUtil.MessageFromException(e));
                return -1;
            }
        }

        /// <summary>The marker of Select's i-th value in a query: @ID0, @ID1... for SQL Server, ? otherwise.</summary>
        public string ParameterMarker(int i = 0) => provider is SqlClientFactory ? "@ID" + i : "?";

        /// <summary>
        /// The rows that the query selects on the open connection, its markers (ParameterMarker)
        /// taking the values in order; schemaOnly gives the columns without rows.
        /// </summary>
        public DataTable Select(string query, bool schemaOnly, params object[] values)
        {
            var table = new DataTable();
            using (DbCommand cmd = provider.CreateCommand())
            using (DbDataAdapter adapter = provider.CreateDataAdapter())
            {
                cmd.Connection = CurrentConnection;
                cmd.CommandText = query;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = cmd.CreateParameter();
                    parameter.ParameterName = "@ID" + i;
                    parameter.Value = values[i];
                    cmd.Parameters.Add(parameter);
                }
                adapter.SelectCommand = cmd;
                if (schemaOnly) adapter.FillSchema(table, SchemaType.Mapped);
                else adapter.Fill(table);
            }
            return table;
        }

        public string GetLastID(bool hasPK, string tableName) => GetLastID(hasPK, tableName, "");

        /// <summary>
        /// The ID of the row just inserted into the table: the identity that SQL Server gave on
        /// this connection when the table has a key, the highest key otherwise. idColumn names the
        /// key column ("" for ID).
        /// </summary>
        public string GetLastID(bool hasPK, string tableName, string idColumn)
        {
            using (DbCommand cmd = provider.CreateCommand())
            {
                cmd.Connection = CurrentConnection;
                cmd.CommandText = hasPK && provider is SqlClientFactory ? "SELECT @@IDENTITY"
                    : "SELECT MAX(" + (idColumn == "" ? "ID" : idColumn) + ") FROM " + tableName;
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Puts the value of a logical field into its column of the new row: dict maps the field to
        /// the column, a field that is not mapped or an empty value is left out. Numbers and dates are
        /// read in the invariant culture; a value the column can't hold is reported and left out.
        /// line is the claim line (0 for none).
        /// </summary>
        public void WriteInTableRow(DataTable table, DataRow row, Dictionary<string, string> dict, string tableName, string method,
            string field, string value, LogUtil log, int line = 0)
        {
            WriteInRow(table, row, dict, tableName, method, field, value, log, line, false);
        }

        /// <summary>
        /// Puts the value of an image index field into its column of the new index row: dict maps the
        /// field to the column, and only a column that the table selected is filled. An empty value is
        /// left out, as is a value the column can't hold (reported).
        /// </summary>
        public static void WriteInIndexTableRow(DataTable table, DataRow row, Dictionary<string, string> dict, string field, string value, LogUtil log)
        {
            WriteInRow(table, row, dict, table.TableName, "WriteInIndexTableRow", field, value, log, 0, true);
        }

        /// <summary>
        /// The body of WriteInTableRow and WriteInIndexTableRow: selectedOnly leaves out a column
        /// that the table lacks, which otherwise is reported like a value it can't hold.
        /// </summary>
        private static void WriteInRow(DataTable table, DataRow row, Dictionary<string, string> dict, string tableName, string method,
            string field, string value, LogUtil log, int line, bool selectedOnly)
        {
            if (string.IsNullOrEmpty(value) || !dict.TryGetValue(field, out string column) || selectedOnly && !table.Columns.Contains(column))
                return;
            try
            {
                row[column] = Convert.ChangeType(value, table.Columns[column].DataType, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                ErrorMessage(e.Message, tableName, method, line, value, field, log);
            }
        }

        /// <summary>Logs a value that was not written as it came.</summary>
        public static void ErrorMessage(string message, string tableName, string method, int line, string value, string field, LogUtil log)
        {
            log.ErrorMessage("Table '" + tableName + "', field '" + field + "', value '" + value + "'"
                + (line > 0 ? ", line " + line : "") + " in method '" + method + "': " + message);
        }
    }
}
