/*
 * Tests the export of a DataSet of customer and order rows into SQL Server through ExportAsync,
 * using the fixture's in-process server. The table structure is read from embedded creation
 * scripts and a relations file when each test instance is built. Rows supplies the same data to
 * every export, and Query flattens result rows into strings so that whole tables can be compared.
 * One test traces how keys are renumbered across two exports, and the other checks that a failed
 * login throws before the completion callback runs.
 */
using EmbeddedResourcesHandler;
using SolneVio;
using SolneVio.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// SolneVio's export job, ExportAsync with DbEngine.MSSQL, on the SQL Server stand-in.
    /// </summary>
    public class SolneVioExportTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// One server per test class, so tables created by one test are still there for the other
        /// test in this class.
        /// </summary>
        private readonly SqlServerFixture sql;
        private readonly List<TableStructure> tables = TableStructure.GetSqlTableStructure(
            new List<string> { "Customers.sql", "Orders.sql" }, new List<string>(), "Relations.txt").Tables;

        public SolneVioExportTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Only the password varies, so the failure test can pass a wrong one; the last two
        /// arguments are passed as they stand.
        /// </summary>
        private DatabaseInfo Info(string password) =>
            new DatabaseInfo(DbEngine.MSSQL, sql.Server, SqlServerFixture.Database, SqlServerFixture.User, password, false, null);

        /// <summary>
        /// Customers 10 and 20 with their orders, keyed as in an import file; Ann's 450 more orders make
        /// the statement pass 4000 characters, which SqlClient then sends as NTEXT.
        /// </summary>
        private static DataSet Rows() => SolneVioTests.Rows(
            new[] { new[] { "10", "Ann", "Active", "1500.00", "2024-01-02 10:00:00" }, new[] { "20", "Bob", "", "", "" } },
            new[] { new[] { "7", "20", "99.95", "2", "2024-01-05" }, new[] { "8", "10", "5.00", "", "" } }
                .Concat(Enumerable.Range(9, 450).Select(i => new[] { i.ToString(), "10", "1.00", "1", "2024-02-01" })).ToArray());

        /// <summary>
        /// Values are joined by single spaces in the invariant culture, so decimals read as
        /// "99.95"; a DBNull turns into an empty string, which leaves the trailing space in "2 2
        /// Ann 5.00 ".
        /// </summary>
        private IEnumerable<string> Query(string text) =>
            sql.Rows(text).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));

        /// <summary>
        /// Worked keys: Existing takes identity 1, the first export gives Ann 2 and Bob 3, and the
        /// second gives Ann 4 and Bob 5. Each export writes 452 orders: order 7 (Bob) becomes 1,
        /// order 8 (Ann) becomes 2, and the last becomes 452. The second export's orders run from
        /// 453 to 904, so Ann has 451 orders per copy and Bob has 1.
        /// </summary>
        [Fact]
        public async Task ExportRenumbersKeysAfterTheTableRowsAndKeepsTheOrdersWithTheirCustomers()
        {
            // The tables come from the same embedded scripts as the structure; one customer is there already.
            var scripts = new EmbeddedResourcesServices(typeof(TableStructure).Assembly);
            sql.Execute(scripts.GetFileString("Customers.sql"));
            sql.Execute(scripts.GetFileString("Orders.sql"));
            // This row takes CustomerID 1 first, which shows that exported keys follow the rows
            // already in the table.
            sql.Execute("INSERT INTO [dbo].[Customers] ([Name]) VALUES ('Existing')");

            List<string> messages = null;
            Assert.Empty(await Rows().ExportAsync(tables, Info(SqlServerFixture.Password), (m, p) => { }, f => messages = f));
            Assert.Empty(messages);
            // A second export of the same rows continues the keys.
            Assert.Empty(await Rows().ExportAsync(tables, Info(SqlServerFixture.Password), (m, p) => { }, f => { }));

            Assert.Equal(new[] { "1 Existing", "2 Ann", "3 Bob", "4 Ann", "5 Bob" },
                Query("SELECT [CustomerID], [Name] FROM [Customers] ORDER BY [CustomerID]"));
            Assert.Equal(new[] { "1 3 Bob 99.95 2", "2 2 Ann 5.00 ", "452 2 Ann 1.00 1", "453 5 Bob 99.95 2", "454 4 Ann 5.00 ", "904 4 Ann 1.00 1" },
                Query("SELECT o.[OrderID], c.[CustomerID], c.[Name], o.[Amount], o.[Quantity] FROM [Orders] o " +
                      "JOIN [Customers] c ON c.[CustomerID] = o.[CustomerID] WHERE o.[OrderID] IN (1, 2, 452, 453, 454, 904) ORDER BY o.[OrderID]"));
            Assert.Equal(new[] { "2 451", "3 1", "4 451", "5 1" }, Query("SELECT [CustomerID], COUNT(*) FROM [Orders] GROUP BY [CustomerID] ORDER BY [CustomerID]"));
        }

        [Fact]
        public async Task ExportWhoseConnectionCannotBeOpenedReportsIt()
        {
            bool finished = false;
            // A wrong password makes opening the connection throw a SqlException with "Login
            // failed", and the completion callback is never reached.
            var error = await Assert.ThrowsAsync<SqlException>(() =>
                Rows().ExportAsync(tables, Info("wrong"), (m, p) => { }, f => finished = true));
            Assert.Contains("Login failed", error.Message);
            Assert.False(finished);
        }
    }
}
