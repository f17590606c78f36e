using SqlServerStandIn;
using System;
using System.IO;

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
        public string DataFile { get; } = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".db");

        public SqlServerFixture()
        {
            server = new TdsServer(0, DataFile, User, Password);
        }

        /// <summary>The server setting, "127.0.0.1,port".</summary>
        public string Server => "127.0.0.1," + server.Port;

        public string ConnectionString(string database = "Tests") => $"server={Server};database={database};User Id={User};password={Password}";

        public void Dispose()
        {
            server.Dispose();
            File.Delete(DataFile);
        }
    }
}
