using SqlServerStandIn;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using HIPAAUtilities;

namespace Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in in this process on a free loopback port, with its data in a new
    /// temporary file, for one test class (IClassFixture&lt;SqlServerFixture&gt;).
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        public const string User = "tester";
        public const string Password = "secret";
        private readonly TdsServer server;
        private bool tablesCreated;
        public string DataFile { get; } = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".db");

        public SqlServerFixture()
        {
            server = new TdsServer(0, DataFile, User, Password);
        }

        /// <summary>The server setting, "127.0.0.1,port".</summary>
        public string Server => "127.0.0.1," + server.Port;

        /// <summary>The database name the settings give; the stand-in keeps every database in its one data file.</summary>
        public const string Database = "HIPAA";

        private string ConnectionString => $"server={Server};database={Database};User Id={User};password={Password}";

        /// <summary>Points the connection settings of the program (or of another module) at the stand-in.</summary>
        public void Connect(RegistryWrapper settings)
        {
            settings["DatabaseType"] = "SQL Server";
            settings["Server"] = Server;
            settings["Database"] = Database;
            settings["Username"] = User;
            settings["Password"] = Password;
        }

        /// <summary>Creates the 835 tables, then runs more (a test class's own setup), once for this server.</summary>
        public void CreateTablesOnce(Action more = null)
        {
            if (tablesCreated) return;
            DatabaseTests.CreateTables();
            more?.Invoke();
            tablesCreated = true;
        }

        /// <summary>The rows that the query gives.</summary>
        public DataTable Rows(string sql)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(sql, ConnectionString))
                adapter.Fill(table);
            return table;
        }

        public void Execute(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(DataFile);
        }
    }
}
