/*
 * Creates the Customers and Orders tables in SQL Server when INFORMATION_SCHEMA lists no column
 * for them, builds the structure from the same scripts, fills a DataSet with text rows, exports it
 * and reads the joined rows back. Query opens a new connection for each call, binds its values by
 * position and returns each row as an object array. It serves the existence check, the table
 * scripts and the final read. The read runs only after the export task has been waited on.
 */
using EmbeddedResourcesHandler;
using SolneVio;
using SolneVio.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SolneVioExportExample
{
    /// <summary>
    /// Exports two customers and their orders to SQL Server and prints the rows read back, with the
    /// keys renumbered after the rows already there. Arguments: server ("127.0.0.1,14330"), database,
    /// user, password.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Arguments count by position, so a later one can only be given together with all the
            // ones before it.
            string server = args.Length > 0 ? args[0] : "127.0.0.1,14330";
            string database = args.Length > 1 ? args[1] : "HIPAA";
            string user = args.Length > 2 ? args[2] : "sa";
            string password = args.Length > 3 ? args[3] : "secret";
            // Only Query uses this string; the export gets the same parts through DatabaseInfo.
            string connectionString = $"server={server};database={database};User Id={user};password={password}";

            // The tables are created from the same embedded scripts the structure is built from.
            var scripts = new EmbeddedResourcesServices(typeof(TableStructure).Assembly);
            foreach (var table in new[] { "Customers", "Orders" })
            {
                // The table name is bound as @p0, the name Query gives its first value.
                if (Query(connectionString, "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @p0", table).Count == 0)
                {
                    // A table script returns no rows, so the empty list it gives is dropped.
                    Query(connectionString, scripts.GetFileString(table + ".sql"));
                }
            }
            DataSetStructure structure = TableStructure.GetSqlTableStructure(
                new List<string> { "Customers.sql", "Orders.sql" }, new List<string>(), "Relations.txt");

            var ds = new DataSet();
            var customers = ds.Tables.Add("Customers");
            // DataColumn(name) makes a string column, so every value goes to the export as text.
            customers.Columns.AddRange(new[] { new DataColumn("CustomerID"), new DataColumn("Name"), new DataColumn("Status") });
            customers.Rows.Add("1", "Ann", "Active");
            customers.Rows.Add("2", "Bob", "");
            var orders = ds.Tables.Add("Orders");
            orders.Columns.AddRange(new[] { new DataColumn("OrderID"), new DataColumn("CustomerID"), new DataColumn("Amount") });
            // Order 1 belongs to customer 2 and order 2 to customer 1, so the join shows which
            // customer each order is linked to after the export.
            orders.Rows.Add("1", "2", "99.95");
            orders.Rows.Add("2", "1", "5.00");

            var info = new DatabaseInfo(DbEngine.MSSQL, server, database, user, password, false, null);
            // The percent is right-aligned in three characters, as in "  5% message"; each entry
            // of the failed list is printed on its own line.
            ds.ExportAsync(structure.Tables, info, (message, percent) => Console.WriteLine($"{percent,3}% {message}"),
                failed => failed.ForEach(Console.WriteLine)).Wait();

            foreach (var row in Query(connectionString, "SELECT o.[OrderID], c.[CustomerID], c.[Name], o.[Amount] FROM [Orders] o " +
                "JOIN [Customers] c ON c.[CustomerID] = o.[CustomerID] ORDER BY o.[OrderID]"))
            {
                Console.WriteLine($"order {row[0]}: customer {row[1]} {row[2]}, {row[3]}");
            }
        }

        private static List<object[]> Query(string connectionString, string text, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(text, connection))
            {
                connection.Open();
                // With values "Orders" and 3, the text can use @p0 and @p1.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                var rows = new List<object[]>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        // GetValues fills the array in select order, with DBNull for a SQL NULL.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            }
        }
    }
}
