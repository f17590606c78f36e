/*
 * Tests the database path end to end, and provides helpers that the other test classes reuse.
 * UseStandIn connects Registry835 to the fixture and writes the six table names and the field
 * lists. CreateTables clicks every script button on Frm835CreateTables, and Export parses a sample
 * and writes each ready claim through SqlExport835. The main test reads the rows back directly and
 * through SqlToArray835. The order matters: tables first, then export, then reading. The second
 * test shows the export refused when the payment fields or the payment table name are missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 835 tables on the SQL Server stand-in: created from the scripts through Frm835CreateTables,
    /// filled by SqlExport835 from the parsed sample file the way Commands835 joins them, and read back
    /// by SqlToArray835 the way Commands835.ExecuteQuery does.
    /// </summary>
    public class DatabaseTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _server;
        private readonly Registry835 _reg = Registry835.GetRegistryWrapper();

        public DatabaseTests(SqlServerFixture server)
        {
            _server = server;
            UseStandIn(server);
        }

        /// <summary>Points the program at the stand-in, names the six tables and sets the exported fields.</summary>
        internal static void UseStandIn(SqlServerFixture server)
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            // Connect receives the Registry835 instance, so the program's own settings point at
            // the fixture's database.
            server.Connect(reg);
            // Each key names the table for one record level, from payments down to line
            // adjustments and PLB.
            foreach (var table in new Dictionary<string, string>
            {
                ["PaymentTable"] = "EDI_ClaimPayment", ["ClaimTable"] = "EDI_PaidClaims", ["ClaimAdjTable"] = "EDI_ClaimLevelAdjustments",
                ["ClaimLinesTable"] = "EDI_PaidClaimLines", ["ClaimLineAdjTable"] = "EDI_PaidClaimLineAdj", ["PLBTable"] = "EDI_ProviderLevelAdjustments"
            })
                reg[table.Key] = table.Value;
            // "Group\Field" rows as the field setup saves them; the payer name goes to a column of another name.
            Fields("PaymentFields", "Payment", "EDIFileName", "TransactionSetControlNo", "PaymentAmount", "CheckNumber", "EffectiveDate", "PayerName PAYER_NAME", "PayeeID");
            // "PayerName PAYER_NAME" sends the payer name to the PAYER_NAME column; the main test
            // reads it back under that name.
            Fields("ClaimFields", "Claim", "PaymentID", "ClaimID", "ClaimStatus", "ClaimAmount", "ClaimPaid", "PatientLast", "RendProvOtherIDQual1", "RendProvOtherID1");
            Fields("ClaimAdjFields", "Adjustment", "ClaimID", "AdjustmentGroup", "AdjustmentReason", "AdjustmentAmount");
            Fields("LineFields", "Line", "ClaimID", "ProcedureCode", "ChargedAmount", "PaidAmount", "ServiceDate");
            Fields("LineAdjFields", "Adjustment", "LineID", "AdjustmentGroup", "AdjustmentReason", "AdjustmentAmount");
            // The key name PBLFields is kept exactly as written.
            Fields("PBLFields", "PLB", "PaymentID", "ProviderID", "FiscalPeriodDate", "AdjustmentReason", "AdjustmentIdentifier", "AdjustmentAmount");
        }

        /// <summary>
        /// Every later call for the same name replaces the earlier list, so a test can narrow the
        /// fields, as Create835Tests does for PaymentFields.
        /// </summary>
        internal static void Fields(string name, string group, params string[] fields)
        {
            var list = new DynamicArray();
            for (int i = 1; i <= fields.Length; i++)
            {
                // Value 1 of each field is "Group\Field" and value 2 is the column, set only when
                // a second word is given. For example "PayerName PAYER_NAME" gives
                // Payment\PayerName and PAYER_NAME.
                string[] field = fields[i - 1].Split(' ');
                list.Value(i, 1).StringValue = group + "\\" + field[0];
                if (field.Length > 1) list.Value(i, 2).StringValue = field[1];
            }
            Registry835.GetRegistryWrapper().SetFieldInArray(name, list);
        }

        /// <summary>
        /// Converts with the invariant culture, so decimals read as "1110.00" on any machine.
        /// </summary>
        private static string[] Column(DataTable table, string column) =>
            table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column], System.Globalization.CultureInfo.InvariantCulture)).ToArray();

        /// <summary>Clicks "Create Table" on every tab of the form, as the user does.</summary>
        internal static void CreateTables()
        {
            using (var form = new Frm835CreateTables(true, false, false))
            {
                List<ScriptControl> scripts = Forms.AllControls(form).OfType<ScriptControl>().ToList();
                // The form must show seven scripts, one more than the six tables named in
                // UseStandIn.
                Assert.Equal(7, scripts.Count);
                foreach (ScriptControl script in scripts)
                {
                    Assert.StartsWith("CREATE TABLE", script.Controls.OfType<TextBox>().Single().Text);
                    // The button sits one level down, inside a child control of the script, and
                    // exactly one of them must read "Create Table".
                    Button create = script.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "Create Table");
                    Forms.Click(create);
                }
            }
        }

        /// <summary>Parses the file and exports each claim as it is ready, as Commands835 does.</summary>
        internal static bool Export(string file)
        {
            var export = new SqlExport835();
            // Finish runs on the refused path as well as after parsing.
            if (!export.Initialize(file))
            {
                export.Finish();
                return false;
            }
            var hndl = new Handler835();
            // Each claim is written the moment the parser finishes it, and a failed write fails
            // the test from inside Parse.
            hndl.ClaimIsReady += (s, e) => Assert.True(export.WriteSQLRemittanceRecord(hndl.mitemPayment));
            hndl.Parse(Samples.Sample(file));
            export.Finish();
            return true;
        }

        [Fact]
        public void TablesAreCreatedFilledFromThe835AndReadBack()
        {
            // Cleared first, so the assert after the export sees only this run's errors.
            LogUtil.ErrorsHappened = false;
            CreateTables();
            Assert.True(Export("sample.835"));
            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

            DataTable payments = _server.Rows("SELECT * FROM EDI_ClaimPayment ORDER BY ID");
            Assert.Equal(new[] { "0012345678", "CHK556677" }, Column(payments, "CheckNumber"));
            Assert.Equal(new[] { "1110.00", "210.00" }, Column(payments, "PaymentAmount"));
            Assert.Equal(new[] { "ACME HEALTH PLAN", "ACME HEALTH PLAN" }, Column(payments, "PAYER_NAME"));
            // EffectiveDate comes back as the text "03/18/2024".
            Assert.Equal(new[] { "03/18/2024", "sample.835" }, new[] { payments.Rows[0]["EffectiveDate"], payments.Rows[1]["EDIFileName"] });
            string[] paymentIds = Column(payments, "ID");

            DataTable claims = _server.Rows("SELECT * FROM EDI_PaidClaims ORDER BY ID");
            Assert.Equal(new[] { "PCN1001", "PCN1002", "PCN2001" }, Column(claims, "ClaimID"));
            // Claim rows point at payment IDs: the first two claims belong to the first payment.
            Assert.Equal(new[] { paymentIds[0], paymentIds[0], paymentIds[1] }, Column(claims, "PaymentID"));
            Assert.Equal(new[] { "640.00", "480.00", "210.00" }, Column(claims, "ClaimPaid"));
            Assert.Equal(new[] { "G2", "PRV5566" }, new[] { claims.Rows[0]["RendProvOtherIDQual1"], claims.Rows[0]["RendProvOtherID1"] });
            string[] claimIds = Column(claims, "ID");

            DataTable claimAdj = _server.Rows("SELECT * FROM EDI_ClaimLevelAdjustments");
            Assert.Equal(new[] { claimIds[0] + " CO 253 10.00" },
                claimAdj.Rows.Cast<DataRow>().Select(r => $"{r["ClaimID"]} {r["AdjustmentGroup"]} {r["AdjustmentReason"]} {r["AdjustmentAmount"]}"));

            DataTable lines = _server.Rows("SELECT * FROM EDI_PaidClaimLines ORDER BY ID");
            Assert.Equal(new[] { "99214", "93000", "99213", "80053", "97110" }, Column(lines, "ProcedureCode"));
            Assert.Equal(new[] { claimIds[0], claimIds[0], claimIds[1], claimIds[1], claimIds[2] }, Column(lines, "ClaimID"));
            Assert.Equal(new[] { "300.00", "250.00", "03/01/2024" }, new[] { Column(lines, "ChargedAmount")[0], Column(lines, "PaidAmount")[0], Column(lines, "ServiceDate")[0] });

            // The second service line carries three adjustments; the next assert counts eight line
            // adjustments in all.
            DataTable lineAdj = _server.Rows("SELECT * FROM EDI_PaidClaimLineAdj WHERE LineID = " + Column(lines, "ID")[1] + " ORDER BY ID");
            Assert.Equal(new[] { "CO 45 65.00", "CO 253 5.00", "PR 1 30.00" },
                lineAdj.Rows.Cast<DataRow>().Select(r => $"{r["AdjustmentGroup"]} {r["AdjustmentReason"]} {r["AdjustmentAmount"]}"));
            Assert.Equal(8, _server.Rows("SELECT ID FROM EDI_PaidClaimLineAdj").Rows.Count);

            DataTable plb = _server.Rows("SELECT * FROM EDI_ProviderLevelAdjustments ORDER BY ID");
            // Both PLB rows belong to the first payment, and the negative amount is kept with its
            // sign.
            Assert.Equal(new[] { paymentIds[0] + " 1234567893 L6 INT0001 -5.00", paymentIds[0] + " 1234567893 WO OVP0001 15.00" },
                plb.Rows.Cast<DataRow>().Select(r => $"{r["PaymentID"]} {r["ProviderID"]} {r["AdjustmentReason"]} {r["AdjustmentIdentifier"]} {r["AdjustmentAmount"]}"));

            // Read back: the query's payments, then the first payment with its claims, as raw X12 amounts.
            var db = new Database835();
            Assert.True(db.OpenDataConnection(false));
            var sqlToArray = new SqlToArray835(db);
            // The query selects CheckNumber, but field 1 of the result holds payment IDs separated
            // by VM, with two payments and three claims counted.
            DynamicArray found = sqlToArray.GetRecords("SELECT CheckNumber FROM EDI_ClaimPayment WHERE PayeeID = '1234567893'", out int paymentCount, out int claimCount);
            Assert.Equal((2, 3), (paymentCount, claimCount));
            Assert.Equal(paymentIds, found.Field(1).StringValue.Split(Unidata.VM[0]));

            // One string per claim of the payment, each turned back into a DynamicArray.
            List<DynamicArray> items = sqlToArray.PaymentItemFromTables(paymentIds[0]).Select(s => new DynamicArray(s)).ToList();
            db.CloseConnection();
            Assert.Equal(2, items.Count);
            // Read back from the tables, the amounts are raw X12 numbers, so "1110" instead of
            // "1110.00".
            Assert.Equal(new[] { "1110", "0012345678", "ACME HEALTH PLAN" }, new[] { items[0].Value(4, 2).StringValue, items[0].Value(5, 2).StringValue, items[0].Value(10, 1).StringValue });
            Assert.Equal(new[] { "PCN1001", "800", "640" }, new[] { items[0].Value(33, 1).StringValue, items[0].Value(33, 3).StringValue, items[0].Value(33, 4).StringValue });
            Assert.Equal(new[] { "PCN1002", "550", "480" }, new[] { items[1].Value(33, 1).StringValue, items[1].Value(33, 3).StringValue, items[1].Value(33, 4).StringValue });
            Assert.Equal("10.00", items[0].Oconv("MR2", 37, 1));
            Assert.Equal(new[] { "300", "250" }, new[] { items[0].SubValue(70, 1, 2).StringValue, items[0].SubValue(70, 1, 3).StringValue });
            // The second line's first adjustment is the CO 45 of 65.00 asserted above.
            Assert.Equal("65.00", items[0].Oconv("MR2", 75, 2, 1));
            Assert.Equal(new[] { "-5.00", "15.00" }, new[] { items[0].Oconv("MR2", 93, 1, 1), items[0].Oconv("MR2", 93, 1, 2) });
        }

        [Fact]
        public void ExportWithoutFieldsOrTableNamesIsRefused()
        {
            LogUtil.NewLogItem();
            // The cleared settings stay in the registry; the other test classes run UseStandIn,
            // which writes them again.
            _reg["PaymentFields"] = null;
            Assert.False(Export("sample.835"));
            Assert.Contains("No fields have been selected for export to database.", Log835.GetLog().ItemLogStringValue());

            // With the fields restored, clearing the payment table name is the only cause of the
            // second refusal.
            Fields("PaymentFields", "Payment", "CheckNumber", "PaymentAmount");
            _reg["PaymentTable"] = null;
            Assert.False(Export("sample.835"));
            Assert.Contains("Write to database: Name of Payment table is not set!", Log835.GetLog().ItemLogStringValue());
        }
    }
}
