// Stand-in for the maker's HIPAAUtilities.DatabaseSettings: the database connection settings, read from the "Database Server" section.
namespace HIPAAUtilities
{
    /// <summary>
    /// The connection settings that RegistryUtil.CommonDatabaseKeys registers. ServerType is the
    /// DatabaseType setting: "SQL Server" connects through SqlClient to Server (host or
    /// host\instance) and Port; any other type ("ODBC", "Oracle", "DB2") names an ODBC data source
    /// in Server. An empty ServerType means that no connection is set up.
    /// </summary>
    public class DatabaseSettings
    {
        /// <summary>Whether the program offers Oracle and DB2 (their scripts, their connections).</summary>
        public static bool OracleIsSupported { get; set; }
        public static bool Db2IsSupported { get; set; }

        public string ServerType { get; set; } = "";
        public string Server { get; set; } = "";
        public string Port { get; set; } = "";
        public string Database { get; set; } = "";
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";

        /// <summary>
        /// The settings of this program ("") or of the named program of the suite, whose settings
        /// lie under Software\&lt;name without spaces&gt;\Database Server.
        /// </summary>
        public static DatabaseSettings GetCommonDatabaseSettings(string program)
        {
            RegistryWrapper reg = program == ""
                ? RegistryUtil.GetRegistryWrapper()
                : new RegistryWrapper(@"Software\" + program.Replace(" ", "") + @"\Database Server");
            return new DatabaseSettings
            {
                ServerType = reg.RegistryValue("DatabaseType"),
                Server = reg.RegistryValue("Server"),
                Port = reg.RegistryValue("Port"),
                Database = reg.RegistryValue("Database"),
                Username = reg.RegistryValue("Username"),
                Password = reg.RegistryValue("Password")
            };
        }
    }
}
