/*
 * Tests for the SolneVio schema and validation layer, run against a customers-and-orders schema
 * built from embedded SQL scripts, an allowed-values list and a relations file. Each test builds
 * string-only DataSets with the Rows helper, changes one thing, and runs the background validator
 * through the Validate helper. It then checks the kind, row and column of every error reported.
 * Further tests cover how the schema is read, the rewriting of hour columns, nested validation
 * runs and how SQLType.GetType maps script type names and sizes.
 */
using SolneVio;
using SolneVio.Types.Double;
using SolneVio.Types.SQLDateTime;
using SolneVio.Types.SQLString;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace Tests
{
    public class SolneVioTests
    {
        /// <summary>
        /// Builds a fresh structure on each call: two table scripts, allowed values for the
        /// Customers table only, and one relations file.
        /// </summary>
        private static DataSetStructure Structure()
        {
            return TableStructure.GetSqlTableStructure(new List<string> { "Customers.sql", "Orders.sql" },
                new List<string> { "AllowedValues.Customers.txt" }, "Relations.txt");
        }

        /// <summary>
        /// The rows as tables Customers and Orders with the columns of the embedded schema, as an import file gives them.
        /// </summary>
        internal static DataSet Rows(string[][] customers, string[][] orders)
        {
            var ds = new DataSet();
            // Each tuple gives a table name, its column names in schema order, and the rows whose
            // cells fill those columns by position.
            foreach (var (name, columns, rows) in new[]
            {
                ("Customers", new[] { "CustomerID", "Name", "Status", "CreditLimit", "Created" }, customers),
                ("Orders", new[] { "OrderID", "CustomerID", "Amount", "Quantity", "OrderDate" }, orders)
            })
            {
                var table = ds.Tables.Add(name);
                // Columns are added without a type, so they hold strings as an import would, and
                // validation has to parse them.
                foreach (var c in columns) table.Columns.Add(c);
                foreach (var row in rows) table.Rows.Add(row);
            }
            return ds;
        }

        /// <summary>
        /// Two customers and two orders that fit the embedded schema.
        /// </summary>
        private static DataSet GoodRows() => Rows(
            new[] { new[] { "1", "Ann", "Active", "1500.00", "2024-01-02 10:00:00" }, new[] { "2", "Bob", "", "", "" } },
            new[] { new[] { "1", "1", "99.95", "2", "2024-01-05" }, new[] { "2", "2", "12345678.99", "", "" } });

        /// <summary>
        /// Returns whatever the completion callback stored, ignoring progress. If that callback has
        /// not run by the time ValidateOnBackgroundThread returns, the result is null.
        /// </summary>
        private static List<ValidationError> Validate(DataSet ds)
        {
            List<ValidationError> result = null;
            ValidationHelper.ValidateOnBackgroundThread(ds, Structure(), (message, percent) => { }, errors => result = errors);
            return result;
        }

        [Fact]
        public void StructureIsBuiltFromTheEmbeddedScripts()
        {
            var structure = Structure();

            Assert.Equal(new[] { "Customers", "Orders" }, structure.Tables.Select(t => t.TableName));
            var customers = structure.Tables[0];
            var orders = structure.Tables[1];
            // Each table's PrimaryKey is the column structure of its key column, found by name.
            Assert.Equal("CustomerID", customers.PrimaryKey.Name);
            Assert.Equal("OrderID", orders.PrimaryKey.Name);
            var name = customers.columnStructures.Single(c => c.Name == "Name");
            Assert.Same(SQLNVarChar.Instance, name.SqlType);
            // NVARCHAR(50) gives FixedLength 50 and NOT NULL gives Nullable false. A type with no
            // length, like Created, gets -1.
            Assert.Equal(50, name.FixedLength);
            Assert.False(name.Nullable);
            var created = customers.columnStructures.Single(c => c.Name == "Created");
            Assert.Same(SQLDateTime2.Instance, created.SqlType);
            Assert.True(created.Nullable);
            Assert.Equal(-1, created.FixedLength);
            Assert.Equal(new[] { "Active", "Closed" }, customers.columnStructures.Single(c => c.Name == "Status").AllowedValues);
            // The cast works because the column's SqlType is the SQLDecimal built from the
            // script's size.
            Assert.Equal(18, ((SQLDecimal)customers.columnStructures.Single(c => c.Name == "CreditLimit").SqlType).Precision);
            // Worked bound: DECIMAL(10,2) leaves eight integer digits and two decimals, so the
            // largest amount is 99999999.99.
            Assert.Equal(99999999.99m, ((SQLDecimal)orders.columnStructures.Single(c => c.Name == "Amount").SqlType).MaxValue);

            // The relations file yields exactly one relation, and both tables share that same
            // object.
            var relation = Assert.Single(structure.AllRelations);
            Assert.Same(customers, relation.PrimaryTable);
            Assert.Same(orders, relation.SecondaryTable);
            Assert.Same(customers.PrimaryKey, relation.PK);
            Assert.Same(orders.columnStructures.Single(c => c.Name == "CustomerID"), relation.FK);
            Assert.Same(relation, Assert.Single(customers.Relations));
            Assert.Same(relation, Assert.Single(orders.Relations));
        }

        [Fact]
        public void ValidationPassesGoodRowsAndReportsAnOrphanForeignKey()
        {
            var ds = GoodRows();
            // This third row points at customer 7, and no such customer exists.
            ds.Tables["Orders"].Rows.Add("3", "7", "5.00", "1", "2024-01-06");

            var error = Assert.Single(Validate(ds));

            Assert.Equal(ErrorType.TableRelations, error.ErrorType);
            // Row numbers count from one, so the added third row is reported as 3.
            Assert.Equal(3, error.RowNumber);
            Assert.Equal("CustomerID", error.Column.Name);
            Assert.Equal("Orders", error.table.TableName);
        }

        /// <summary>
        /// Each case breaks one cell of the first row. The 53-character name exceeds Name's 50,
        /// "Lost" is missing from the allowed list, and 123456789.50 exceeds Amount's 99999999.99.
        /// Non-numeric or non-date text is a DataStructure error, not a range error.
        /// </summary>
        [Theory]
        [InlineData("Customers", "Name", "", ErrorType.IncorrectOrMissingValue)]
        [InlineData("Customers", "Name", "This name is longer than the fifty characters allowed", ErrorType.IncorrectOrMissingValue)]
        [InlineData("Customers", "Status", "Lost", ErrorType.ValueNotAllowed)]
        [InlineData("Orders", "Quantity", "40000", ErrorType.boundaries)]
        [InlineData("Orders", "Amount", "123456789.50", ErrorType.boundaries)]
        [InlineData("Orders", "Amount", "ten", ErrorType.DataStructure)]
        [InlineData("Orders", "OrderDate", "tomorrow", ErrorType.DataStructure)]
        public void EachBadValueGivesItsErrorKind(string table, string column, string value, ErrorType expected)
        {
            var ds = GoodRows();
            // Only row 0 changes. GoodRows' second customer leaves the nullable Status,
            // CreditLimit and Created empty without error, so an empty cell counts as absent.
            ds.Tables[table].Rows[0][column] = value;

            var error = Assert.Single(Validate(ds));

            Assert.Equal(expected, error.ErrorType);
            Assert.Equal(column, error.Column.Name);
            Assert.Equal(1, error.RowNumber);
        }

        [Fact]
        public void ColumnsAndTablesTheSchemaDoesNotMatchAreRelationErrors()
        {
            var ds = GoodRows();
            ds.Tables.Remove("Orders");
            // Phone is not in the schema, and removing Orders leaves the Customers-to-Orders
            // relation without its secondary table.
            ds.Tables["Customers"].Columns.Add("Phone");

            // Sorting by message makes the comparison independent of the order in which the
            // validator reports errors.
            var errors = Validate(ds).OrderBy(e => e.ErrorMessage).ToList();

            Assert.All(errors, e => Assert.Equal(ErrorType.TableRelations, e.ErrorType));
            Assert.Equal(new[] { "Column \"Phone\" in table Customers not found in structure. Case sensitive!", "Secondary table Orders not found" },
                errors.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void WithoutTheParentTableTheChildKeysAreOrphansAndTheOtherValuesAreStillChecked()
        {
            var ds = GoodRows();
            // Without Customers, every CustomerID in Orders counts as an orphan. Validation still
            // goes on to check the other cells.
            ds.Tables.Remove("Customers");
            ds.Tables["Orders"].Rows[0]["Amount"] = "ten";

            var errors = Validate(ds);

            // The four errors are: one for the missing primary table, one orphan for each of the
            // two orders, and the DataStructure error for "ten".
            Assert.Equal(4, errors.Count);
            Assert.Contains(errors, e => e.ErrorMessage == "Primary table Customers not found");
            Assert.Equal(2, errors.Count(e => e.ErrorMessage.StartsWith("Orphan FK Orders.CustomerID")));
            Assert.Equal("Amount", errors.Single(e => e.ErrorType == ErrorType.DataStructure).Column.Name);
        }

        [Fact]
        public void HourColumnsKeepTheTimeOfADateAndAFailingRunReachesTheCaller()
        {
            var ds = GoodRows();
            var shifts = ds.Tables.Add("Shifts");
            shifts.Columns.Add("StartHour");
            // Shifts is not in the schema. Even so, the expected result shows that its StartHour
            // text is rewritten during validation.
            shifts.Rows.Add("01/02/2020 07:05:00");
            shifts.Rows.Add("01/02/2020");

            // The unknown Shifts table adds no error.
            Assert.Empty(Validate(ds));
            // A cell holding a date and a time keeps only the hours and minutes, "07:05". A bare
            // date is left unchanged.
            Assert.Equal(new object[] { "07:05", "01/02/2020" }, shifts.Rows.Cast<DataRow>().Select(r => r[0]));

            // A date column can't take the time text, so the run stops and the caller hears of it.
            var typed = GoodRows();
            // The column is typed as DateTime, so writing the "07:05" text back into it fails.
            typed.Tables.Add("Shifts").Columns.Add("StartHour", typeof(DateTime));
            typed.Tables["Shifts"].Rows.Add(new DateTime(2020, 1, 2, 7, 5, 0));
            Assert.ThrowsAny<ArgumentException>(() => Validate(typed));
        }

        [Fact]
        public void AValidationStartedDuringAnotherGetsOnlyItsOwnErrors()
        {
            var bad = GoodRows();
            bad.Tables["Orders"].Rows.Add("3", "7", "5.00", "1", "2024-01-06");
            List<ValidationError> inner = null, outer = null;

            // The progress callback starts a second validation of the bad rows. It does so only on
            // its first call, because progress may be reported several times.
            ValidationHelper.ValidateOnBackgroundThread(GoodRows(), Structure(),
                (message, percent) => { if (inner == null) inner = Validate(bad); }, errors => outer = errors);

            // The inner run sees only its own orphan, and the outer run of good rows none, so
            // errors from one run do not leak into the other.
            Assert.Single(inner);
            Assert.Empty(outer);
        }

        [Theory]
        [InlineData("varchar", "50", typeof(SQLVarChar))]
        [InlineData("varchar", "max", typeof(SQLVarcharMax))]
        [InlineData("uniqueidentifier", "", null)]
        public void GetTypeMapsTheScriptTypeName(string typeName, string size, Type expected)
        {
            // Split(',') turns "" into one empty element. An unmapped name such as
            // uniqueidentifier returns null, which the ?. carries through as the expected null
            // type.
            Assert.Equal(expected, SQLType.GetType(typeName, size.Split(','))?.GetType());
        }

        [Fact]
        public void GetTypeBuildsDecimalAndNumericFromTheirSize()
        {
            // DECIMAL(5,2) keeps three integer digits and two decimals, so its MaxValue is 999.99.
            // A decimal with no size falls back to precision 18 and scale 0.
            var small = (SQLDecimal)SQLType.GetType("decimal", new[] { "5", "2" });
            var unsized = (SQLDecimal)SQLType.GetType("decimal", new[] { "" });

            Assert.Equal(999.99m, small.MaxValue);
            Assert.Equal((18, 0), (unsized.Precision, unsized.Scale));
            // NUMERIC(3) has no scale, so its largest value is 999.
            Assert.Equal(999m, ((SQLNumeric)SQLType.GetType("numeric", new[] { "3" })).MaxValue);
            // A fixed-point value fits a numeric column too.
            Assert.True(((SQLNumeric)SQLType.GetType("numeric", new[] { "5" })).Validate("12.5", null).IsValid);
            // Wider than decimal holds: decimal's own bounds.
            Assert.Equal(decimal.MaxValue, ((SQLDecimal)SQLType.GetType("decimal", new[] { "38", "0" })).MaxValue);
            // Precision 38 exceeds what System.Decimal can hold, so both types clamp to
            // decimal.MinValue and decimal.MaxValue.
            Assert.Equal(decimal.MinValue, ((SQLNumeric)SQLType.GetType("numeric", new[] { "38" })).MinValue);
        }
    }
}
