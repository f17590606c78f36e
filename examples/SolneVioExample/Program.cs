using SolneVio;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SolneVioExample
{
    /// <summary>
    /// Builds the schema model from SolneVio's embedded scripts, validates a small DataSet with
    /// good and bad rows against it and prints the errors.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            DataSetStructure structure = TableStructure.GetSqlTableStructure(
                new List<string> { "Customers.sql", "Orders.sql" },
                new List<string> { "AllowedValues.Customers.txt" },
                "Relations.txt");
            foreach (var table in structure.Tables)
            {
                Console.WriteLine($"{table} (key {table.PrimaryKey.Name})");
            }

            var ds = new DataSet();
            // Rows 1 and 2 are good; row 3 has no name, row 4 a status not in the list and a
            // name longer than nvarchar(50).
            AddTable(ds, "Customers", new[] { "CustomerID", "Name", "Status", "CreditLimit", "Created" },
                new[] { "1", "Ann", "Active", "1500.00", "2024-01-02 10:00:00" },
                new[] { "2", "Bob", "", "", "" },
                new[] { "3", "", "Closed", "0", "2024-02-03" },
                new[] { "4", new string('x', 51), "Lost", "10", "2024-03-04" });
            // Rows 1 and 2 are good; row 3 refers to a missing customer, row 4 has an amount
            // beyond decimal(10,2) and a quantity beyond smallint, row 5 text that is no number
            // and no date.
            AddTable(ds, "Orders", new[] { "OrderID", "CustomerID", "Amount", "Quantity", "OrderDate" },
                new[] { "1", "1", "99.95", "2", "2024-01-05" },
                new[] { "2", "2", "12345678.99", "", "" },
                new[] { "3", "7", "5.00", "1", "2024-01-06" },
                new[] { "4", "1", "123456789.50", "40000", "2024-01-07" },
                new[] { "5", "2", "ten", "1", "tomorrow" });

            ValidationHelper.ValidateOnBackgroundThread(ds, structure,
                (message, percent) => { },
                errors =>
                {
                    Console.WriteLine($"{errors.Count} errors:");
                    foreach (var e in errors.OrderBy(e => e.table?.TableName).ThenBy(e => e.RowNumber).ThenBy(e => e.Column?.Name))
                    {
                        Console.WriteLine($"  {e.table?.TableName} row {e.RowNumber}, {e.ErrorType}: {e.ErrorMessage}");
                    }
                });
        }

        /// <summary>
        /// Adds a table of text columns, as an import from a file gives them.
        /// </summary>
        private static void AddTable(DataSet ds, string name, string[] columns, params string[][] rows)
        {
            var table = ds.Tables.Add(name);
            foreach (var column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (var row in rows)
            {
                table.Rows.Add(row);
            }
        }
    }
}
