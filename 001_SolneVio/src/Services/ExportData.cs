using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SolneVio.Services
{
    /// <summary>
    /// Defines the type of database system being used to determine connection procedure.
    /// </summary>
    public enum DbEngine
    {
        /// <summary>
        /// Selects how the connection is built: SqlClient for MSSQL and an ODBC DSN for MYSQL.
        /// </summary>
        MSSQL = 0,
        MYSQL = 1
    }

    /// <summary>
    /// Contains the necessary properties used to establish a database connection.
    /// </summary>
    public class DatabaseInfo
    {
        public DbEngine EngineType { get; set; }
        public string DatabaseDSN { get; set; }
        public string DatabaseServer { get; set; }
        public string DatabaseName { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public bool IntegratedSecurity { get; set; }
        /// <summary>
        /// The DSN is only read for ODBC connections. The server, database and credentials are only
        /// read for SQL Server.
        /// </summary>
        public DatabaseInfo(
            DbEngine engineType,
            string databaseServer,
            string databaseName,
            string userId,
            string password,
            bool integratedSecurity,
            string port,
            string? databaseDSN = null)
        {
            EngineType = engineType;
            DatabaseDSN = databaseDSN;
            DatabaseServer = databaseServer;
            DatabaseName = databaseName;
            UserId = userId;
            Password = password;
            IntegratedSecurity = integratedSecurity;
            Port = port;
        }
    }

    /// <summary>
    /// Contains all the methods and properties used when exporting data to a database.
    /// </summary>
    public class ExportData
    {
        /// <summary>
        /// Gets the active database connection instance.
        /// </summary>
        /// <remarks>
        /// This is the same instance from the <see cref="OpenDbConnectionAsync"/>.
        /// </remarks>
        public DbConnection CurrentConnection { get; set; }
        public DatabaseInfo DatabaseInformation { get; set; }
        public ExportData(DatabaseInfo databaseInfo)
        {
            DatabaseInformation = databaseInfo;
        }
        /// <summary>
        /// Builds and opens CurrentConnection for the selected engine. It must be called before any
        /// export method, because they all use CurrentConnection.
        /// </summary>
        public async Task OpenDbConnectionAsync()
        {
            string serverConnection = string.Empty;
            switch (DatabaseInformation.EngineType)
            {
                case DbEngine.MSSQL:
                    SqlClientFactory instance1 = SqlClientFactory.Instance;
                    // Credentials are added only when integrated security is off.
                    // MultipleActiveResultSets lets several commands share this one connection.
                    serverConnection = "server=" + DatabaseInformation.DatabaseServer + ";" +
                                                        (string.IsNullOrEmpty(DatabaseInformation.DatabaseName) ? "" : ("database=" + DatabaseInformation.DatabaseName + ";")) +
                                                        (DatabaseInformation.IntegratedSecurity ?
                                                            "" : "User Id=" + DatabaseInformation.UserId +
                                                                    ";password=" + DatabaseInformation.Password + ";") +
                                                        $"Integrated Security={DatabaseInformation.IntegratedSecurity};MultipleActiveResultSets=True";
                    CurrentConnection = new SqlConnection(serverConnection);
                    break;
                case DbEngine.MYSQL:
                    OdbcFactory instance2 = OdbcFactory.Instance;
                    serverConnection = "DSN=" + DatabaseInformation.DatabaseDSN; // ODBC connection string
                    CurrentConnection = new OdbcConnection(serverConnection);
                    break;
                default:
                    throw new Exception("Unknown type of database connection!!!");
            }
            await CurrentConnection.OpenAsync();
            // OpenAsync normally throws on failure. This check also turns a connection that is
            // still closed into an explicit error.
            if (CurrentConnection.State == ConnectionState.Closed)
                throw new Exception("The Connection to the Server could not be established.");
        }
        public void CloseConnection()
        {
            CurrentConnection?.Close();
            CurrentConnection?.Dispose();
        }
        /// <summary>
        /// Tables are inserted one at a time in the order of orderedTables, so parent tables must
        /// come before the tables that reference them. The return value lists the tables whose
        /// inserted count did not match their row count. A table with no DataTable in the set is
        /// skipped without being reported.
        /// </summary>
        public async Task<List<string>> ExportingTablesAsync(DataSet importedTables, List<TableStructure> orderedTables, Action<string, int> ReportProgress)
        {
            List<string> tablesFailedToExport = new List<string>();
            // Calculate total expected insertions
            var totalRows = orderedTables.Select(t => importedTables.Tables[t.TableName]).Where(dt => dt != null).Sum(dt => dt.Rows.Count);
            int insertedRows = 0;

            for (int i = 0; i < orderedTables.Count; i++)
            {
                var table = orderedTables[i];

                // Insert data into database
                if (importedTables.Tables[table.TableName] is DataTable dataTableToInsert)
                {
                    bool inserted = await ExecuteInsertAsync(dataTableToInsert, table.columnStructures, insertedCount =>
                    {
                        var current = Interlocked.Add(ref insertedRows, insertedCount);
                        // With zero rows the percentage is 100, which avoids dividing by zero.
                        // Example: 250 of 1000 rows gives 25.
                        var progress = totalRows == 0 ? 100 : (int)((double)current / totalRows * 100);
                        ReportProgress.Invoke($"Exporting rows... ({current}/{totalRows})", progress);
                    });

                    if (!inserted)
                        tablesFailedToExport.Add(table.TableName);
                }
            }
            return tablesFailedToExport;
        }
        /// <summary>
        /// Returns the current highest key in the database table, or 0 when the table is empty, the
        /// value is NULL or it does not parse as long. New keys continue from this value.
        /// </summary>
        private async Task<long> GetMaxIdAsync(DataTable table, string pk)
        {
            long maxId = 0;
            using (var command = CurrentConnection.CreateCommand())
            {
                command.CommandText = $"SELECT MAX({QuoteIdentifier(pk)}) FROM {QuoteIdentifier(table.TableName)}";
                using (var reader = await command.ExecuteReaderAsync())
                {
                    if (await reader.ReadAsync() && !await reader.IsDBNullAsync(0))
                        long.TryParse(reader[0]?.ToString(), out maxId);
                }
            }
            return maxId;
        }
        /// <summary>
        /// Quoting uses the provider's own rules: brackets for SQL Server, and the driver's quote
        /// character for ODBC.
        /// </summary>
        private string QuoteIdentifier(string name)
        {
            if (CurrentConnection is OdbcConnection odbcConnection)
            {
                using (var odbcBuilder = new OdbcCommandBuilder())
                    return odbcBuilder.QuoteIdentifier(name, odbcConnection);
            }
            using (var sqlBuilder = new SqlCommandBuilder())
                return sqlBuilder.QuoteIdentifier(name);
        }
        /// <summary>
        /// On SQL Server only columns in the dbo schema are returned; over ODBC the current
        /// database is used. A table that has no match gives an empty list.
        /// </summary>
        private async Task<List<string>> GetTableColumnNamesAsync(string tableName)
        {
            var columnNames = new List<string>();
            using (var cmd = CurrentConnection.CreateCommand())
            {
                cmd.CommandText = CurrentConnection is OdbcConnection
                    ? "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = ? AND TABLE_SCHEMA = DATABASE()"
                    : "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName AND TABLE_SCHEMA = 'dbo'";
                var param = cmd.CreateParameter();
                param.ParameterName = "@tableName";
                param.Value = tableName;
                cmd.Parameters.Add(param);

                using (var reader = await cmd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        columnNames.Add(reader.GetString(0));
                    }
                }
            }
            return columnNames;
        }
        /// <summary>
        /// Prepares the <see cref="DataSet"/> for exporting it to a database.
        /// </summary>
        /// <param name="dataSet">The dataset to be prepared.</param>
        /// <param name="tablesStructure">A list of tables that define the schema used to generate the dataset.</param>
        /// <returns>Returns <see langword="true"/> if <paramref name="dataSet"/> is successfully prepared; <see langword="false"/> otherwise.</returns>
        public async Task<bool> PrepareTablesForExportingAsync(DataSet dataSet, List<TableStructure> tablesStructure)
        {
            foreach (DataTable dataTable in dataSet.Tables)
            {
                if (!dataTable.Columns.Contains("ID"))
                {
                    dataTable.Columns.Add("ID");
                    int idValue = 1;
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Row numbers start at 1 for each table on its own, so IDs repeat across
                        // tables.
                        dr["ID"] = idValue++;
                    }
                }
            }

            var allChanges = new ConcurrentQueue<(DataRow dr, string col, object val)>();

            // Tables are processed one after another on the one connection, each awaited before the
            // next starts, so no two commands or DataTable.Select calls run at once. Rows are not
            // changed here, so the foreign key lookups below still see the original key values.
            foreach (var prepared in tablesStructure.Select(async table =>
            {
                try
                {
                    var secondaryRelationTables = table.Relations.Where(p => p.PrimaryTable.TableName == table.TableName).ToList();
                    var dataTable = dataSet.Tables[table.TableName];
                    if (dataTable == null) return;

                    string? pkCol = table.PrimaryKey.Name;
                    // The starting point comes from the database, so the new keys do not collide
                    // with rows that already exist there. Example: max 40 and three rows give 41,
                    // 42 and 43.
                    long newId = await GetMaxIdAsync(dataTable, pkCol);
                    var changes = new List<(DataRow dr, string col, object val)>();

                    foreach (DataRow dr in dataTable.Rows)
                    {
                        object? originalPkValue = pkCol != null ? dr[pkCol] : null;
                        // Rows whose key is missing or not an integer keep their value, and their
                        // child rows are not re-linked.
                        if (originalPkValue != null && long.TryParse(originalPkValue.ToString(), out long originalId))
                        {
                            long updatedId = Interlocked.Increment(ref newId);
                            changes.Add((dr, pkCol!, updatedId));

                            foreach (var rT in secondaryRelationTables)
                            {
                                // Only relations built on this table's primary key column are
                                // followed.
                                if (rT.PK.Name != pkCol) continue;

                                var secondaryTableData = dataSet.Tables[rT.SecondaryTable.TableName];
                                if (secondaryTableData == null) continue;

                                // The filter compares the foreign key column to the original key
                                // as quoted text in DataTable.Select syntax.
                                var fkRows = secondaryTableData.Select($"{rT.FK.Name} = '{originalId}'");
                                foreach (var fkRow in fkRows)
                                {
                                    changes.Add((fkRow, rT.FK.Name, updatedId));
                                }
                            }
                        }
                    }

                    // Store changes in a thread-safe manner
                    foreach (var change in changes)
                    {
                        allChanges.Enqueue(change);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }))
                await prepared;

            // Apply all changes sequentially
            while (allChanges.TryDequeue(out var change))
            {
                change.dr[change.col] = change.val;
            }

            return true;
        }
        private async Task<bool> ExecuteInsertAsync(DataTable table, List<ColumnStructure> columns, Action<int>? ReportInserted = null)
        {
            // An empty table counts as successfully exported and sends no query.
            if (table.Rows.Count == 0) return true;
            string fullyQualifiedName = table.TableName;
            try
            {
                // Get actual DB column names from INFORMATION_SCHEMA
                var actualDbColumns = await GetTableColumnNamesAsync(fullyQualifiedName);
                // Database column names are matched without regard to case.
                var actualDbColumnSet = new HashSet<string>(actualDbColumns, StringComparer.InvariantCultureIgnoreCase);

                // Remove DataTable columns that don't exist in actual database
                var columnsToRemove = table.Columns.Cast<DataColumn>()
                    .Where(dc => !actualDbColumnSet.Contains(dc.ColumnName))
                    .ToList();

                foreach (var col in columnsToRemove)
                {
                    // This changes the caller's DataTable. DataTable columns that are not in the
                    // database table are dropped before the insert.
                    table.Columns.Remove(col);
                }

                // Find columns that need quoted strings (either explicitly required OR nullable but empty)
                var colsToChange = new List<ColumnStructure>();

                foreach (DataColumn col in table.Columns)
                {
                    var structCol = columns.FirstOrDefault(c =>
                        c.Name.Equals(col.ColumnName, StringComparison.InvariantCultureIgnoreCase));

                    if (structCol != null)
                    {
                        // String, date/time and nullable columns have their values converted
                        // before being sent: empty text becomes NULL and dates are reformatted.
                        if (structCol.SqlType is SQLStringType || structCol.SqlType is SQLDateTimeType || structCol.Nullable)
                        {
                            colsToChange.Add(structCol);
                        }
                    }
                }

                string quotedTableName = QuoteIdentifier(fullyQualifiedName);

                //Allow insert to indentity columns
                // MySQL over ODBC takes explicit values in AUTO_INCREMENT columns and has no
                // IDENTITY_INSERT, so the setting is sent to SQL Server only.
                if (!(CurrentConnection is OdbcConnection))
                    using (var commandOn = CurrentConnection.CreateCommand())
                    {
                        // Lets explicit values go into identity columns, so the renumbered keys are
                        // kept. Only one table per session can have this setting on at a time, so it
                        // is switched off again after the batches.
                        commandOn.CommandText = $"SET IDENTITY_INSERT {quotedTableName} ON";
                        await commandOn.ExecuteNonQueryAsync();
                    }

                int totalInserted = 0;

                //To not exceed the maximum number of rows allowed in a VALUES clause (SQL Server limit is 1000 rows)
                //and the maximum number of parameters allowed in a single command (SQL Server limit is 2100)
                const int batchSize = 1000;
                const int maxParameters = 2000;
                int columnCount = table.Columns.Count;
                // Rows per batch are limited by both the row cap and the parameter cap. Example: 7
                // columns give 2000 / 7 = 285 rows. With more than 2000 columns it still uses 1
                // row.
                int rowsPerBatch = Math.Max(1, Math.Min(batchSize, maxParameters / Math.Max(1, columnCount)));
                // ODBC binds parameters by position with "?", while SqlClient binds them by their
                // @p names.
                bool positionalParameters = CurrentConnection is OdbcConnection;
                string columnList = string.Join(",", table.Columns.Cast<DataColumn>().Select(c => QuoteIdentifier(c.ColumnName)));
                // Looked up once per column position, so the inner loop does no name search for
                // each cell.
                ColumnStructure?[] columnsByOrdinal = table.Columns.Cast<DataColumn>()
                    .Select(dc => colsToChange.FirstOrDefault(c => c.Name.Equals(dc.ColumnName, StringComparison.InvariantCultureIgnoreCase)))
                    .ToArray();

                for (int i = 0; i < table.Rows.Count; i += rowsPerBatch)
                {
                    int end = Math.Min(i + rowsPerBatch, table.Rows.Count);
                    StringBuilder builder = new StringBuilder();

                    using (var command = CurrentConnection.CreateCommand())
                    {
                        builder.AppendLine($"INSERT INTO {quotedTableName} ({columnList})");
                        builder.AppendLine("VALUES");

                        int parameterIndex = 0;
                        for (int j = i; j < end; j++)
                        {
                            DataRow row = table.Rows[j];
                            var placeholders = new List<string>(columnCount);

                            for (int c = 0; c < columnCount; c++)
                            {
                                object? value = row[c];
                                ColumnStructure? columnStruct = columnsByOrdinal[c];

                                // Transform string, date/time and nullable values
                                if (columnStruct != null)
                                {
                                    string? val = value?.ToString();
                                    if (string.IsNullOrEmpty(val))
                                        value = DBNull.Value; // Respect nullability
                                    else if (columnStruct.SqlType is SQLDateTimeType dt && DateTime.TryParse(val, out DateTime date))
                                        value = dt.FormateInput(date);
                                    else
                                        value = val;
                                }

                                var parameter = command.CreateParameter();
                                // Names restart at @p0 in each batch because every batch uses a
                                // new command.
                                parameter.ParameterName = "@p" + parameterIndex++;
                                parameter.Value = value ?? DBNull.Value;
                                command.Parameters.Add(parameter);
                                placeholders.Add(positionalParameters ? "?" : parameter.ParameterName);
                            }

                            builder.Append("(").Append(string.Join(",", placeholders)).Append(")");
                            // A comma goes after every row tuple except the last one in the batch.
                            if (j < end - 1) builder.AppendLine(",");
                        }

                        command.CommandText = builder.ToString();
                        // The affected-row count from each batch is added up and compared at the
                        // end to decide whether the table succeeded.
                        int inserted = await command.ExecuteNonQueryAsync();
                        totalInserted += inserted;

                        // Report the number of inserted rows
                        ReportInserted?.Invoke(inserted);
                    }
                }

                if (!(CurrentConnection is OdbcConnection))
                    using (var commandOff = CurrentConnection.CreateCommand())
                    {
                        // Runs only when every batch succeeded. If an exception happens, the setting
                        // stays on for this session.
                        commandOff.CommandText = $"SET IDENTITY_INSERT {quotedTableName} OFF";
                        await commandOff.ExecuteNonQueryAsync();
                    }

                // Triggers or other row-count effects can make this false even when no error was
                // thrown.
                return totalInserted == table.Rows.Count;
            }
            catch
            {
                throw;
            }
        }
    }
    /// <summary>
    /// Contains all the necessray methods used to export a dataset to a database.
    /// </summary>
    public static class Exporting
    {
        /// <summary>
        /// Exports an importedd dataset to a database in an optimized and faster way than simply inserting row by row.
        /// </summary>
        /// <param name="dataSet">The imported dataset to be uploaded to the database.</param>
        /// <param name="databaseInfo">The <see cref="DatabaseInfo"/> instance containing all the required properties to connect to the database</param>
        /// <param name="ReportProgress">Reports the progress of the uploading process.</param>
        /// <param name="OnFinish">Reports the comprehensive results of the uploading process, upon its completion.</param>
        /// <param name="orderedTables">A list of ordered tables based on there dependcies (cirtical).</param>
        public static async Task<List<string>> ExportAsync(this DataSet dataSet, List<TableStructure> orderedTables,
            DatabaseInfo databaseInfo, 
            Action<string, int> ReportProgress,
            Action<List<string>> OnFinish)
        {
            // Steps run in a fixed order: open the connection, renumber keys, insert, then close.
            // Renumbering needs the open connection to read current key maxima.
            ExportData exportData = new ExportData(databaseInfo);
            // open connection
            await exportData.OpenDbConnectionAsync();
            // prepare tables before the exporting
            await exportData.PrepareTablesForExportingAsync(dataSet, orderedTables);

            List<string> failedTables = await exportData.ExportingTablesAsync(dataSet, orderedTables, ReportProgress);
            // close connection
            exportData.CloseConnection();

            ReportProgress.Invoke("Finished uploading process " + (failedTables.Any() ? "UnSuccessfully" : "Successfully"), 100);
            // OnFinish gets one message per failed table. An empty list means every table was
            // inserted in full.
            OnFinish.Invoke(failedTables.Select(s => $"Failed to insert data for table {s}").ToList());
            return failedTables;
        }

    }
}
