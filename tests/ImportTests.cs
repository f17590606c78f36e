/*
 * Builds an import template through the setup form, fills it with rows for two payments and
 * imports it with Import835.ImportData, then reads the six EDI tables back to see which rows
 * landed. xUnit runs the constructor before each test, and it resets the shared state: it hands
 * the registry wrapper to the fixture, clears the saved import and export field lists, creates the
 * tables once, empties them, recreates the Import folder and renews the code sets and the log.
 * CreateTemplate drives the form through Check, SetDefault and Modal. Fill writes Data under the
 * headers that form produced, and AssertGoodPaymentImported holds the outcome both import tests
 * expect. The export test saves its choices and reopens the form to see them restored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAClaimPaymentMaster.DataImport;
using HIPAAUtilities;
using OfficeOpenXml;
using Xunit;
using static Tests.Forms;

namespace Tests
{
    /// <summary>
    /// The spreadsheet import into the 835 tables on the SQL Server stand-in: Frm835ExcelImportSetup
    /// picks the fields, frmFloatingBase (opened from a tree node) the default values, and the form
    /// writes the empty file; the file, filled in, goes through Import835.ImportData as the command
    /// line calls it. Also the spreadsheet export setup (Frm835ExportSetup).
    /// </summary>
    public class ImportTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// The order matters to the constructor, which deletes in this order: line adjustments
        /// first and payments last, the reverse of how the rows hang together.
        /// </summary>
        private static readonly string[] Tables =
        {
            "EDI_PaidClaimLineAdj", "EDI_PaidClaimLines", "EDI_ClaimLevelAdjustments", "EDI_PaidClaims", "EDI_ProviderLevelAdjustments", "EDI_ClaimPayment"
        };


        /// <summary>Two payments, each with a provider adjustment. Payment 1 has claim 3; payment 2 has claim 2 and claim 4,
        /// whose amount is no number. A line adjustment for a line 3, which the file does not have, has no number either.
        /// The payee ID qualifier, claim status and procedure code qualifier are left blank for their defaults.</summary>
        private static readonly (string Marker, string Values)[] Data =
        {
            ("#EDI_ClaimPayment#", "PaymentID=1|FileDate=20240318|PaymentAmount=640.50|CheckNumber=CHK1001|PayeeID=1234567893"),
            ("#EDI_ClaimPayment#", "PaymentID=2|FileDate=20240318|PaymentAmount=12|CheckNumber=CHK1002|PayeeID=1234567893"),
            ("#EDI_ProviderLevelAdjustments#", "PaymentID=1|ProviderID=1234567893|FiscalPeriodDate=20241231|AdjustmentReason=L6|AdjustmentIdentifier=INT1|AdjustmentAmount=-5"),
            ("#EDI_ProviderLevelAdjustments#", "PaymentID=2|ProviderID=1234567893|FiscalPeriodDate=20241231|AdjustmentReason=L6|AdjustmentIdentifier=INT2|AdjustmentAmount=-7"),
            ("#EDI_PaidClaims#", "PaymentID=1|ID=3|ClaimID=PCN1|ClaimAmount=900|ClaimPaid=640.50"),
            ("#EDI_PaidClaims#", "PaymentID=2|ID=2|ClaimID=PCN2|ClaimAmount=100|ClaimPaid=12"),
            ("#EDI_PaidClaims#", "PaymentID=2|ID=4|ClaimID=PCN3|ClaimAmount=5x0|ClaimPaid=0"),
            ("#EDI_ClaimLevelAdjustments#", "ClaimID=3|AdjustmentGroup=CO|AdjustmentReason=253|AdjustmentAmount=10"),
            ("#EDI_ClaimLevelAdjustments#", "ClaimID=2|AdjustmentGroup=CO|AdjustmentReason=253|AdjustmentAmount=3"),
            ("#EDI_PaidClaimLines#", "ClaimID=3|LineId=1|ProcedureCode=99213|ChargedAmount=500|PaidAmount=400"),
            ("#EDI_PaidClaimLines#", "ClaimID=3|LineId=2|ProcedureCode=93000|ChargedAmount=400|PaidAmount=240.50"),
            ("#EDI_PaidClaimLines#", "ClaimID=2|LineId=4|ProcedureCode=99214|ChargedAmount=100|PaidAmount=12"),
            ("#EDI_PaidClaimLineAdj#", "LineID=1|AdjustmentGroup=CO|AdjustmentReason=45|AdjustmentAmount=100"),
            ("#EDI_PaidClaimLineAdj#", "LineID=2|AdjustmentGroup=PR|AdjustmentReason=1|AdjustmentAmount=159.50"),
            ("#EDI_PaidClaimLineAdj#", "LineID=4|AdjustmentGroup=CO|AdjustmentReason=45|AdjustmentAmount=80"),
            ("#EDI_PaidClaimLineAdj#", "LineID=3|AdjustmentGroup=CO|AdjustmentReason=45|AdjustmentAmount=8x8"),
        };

        /// <summary>
        /// One fixture is shared by all tests of the class: Execute runs a statement, and Rows
        /// returns a query's result as a DataTable.
        /// </summary>
        private readonly SqlServerFixture _server;
        /// <summary>
        /// Templates are written here; the constructor deletes and recreates the folder, so each
        /// test starts with it empty.
        /// </summary>
        private readonly string _dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Import");

        public ImportTests(SqlServerFixture server)
        {
            _server = server;
            Registry835 reg = Registry835.GetRegistryWrapper();
            server.Connect(reg);
            // The setup forms start from the saved fields: none.
            foreach (string name in new[] { "PaymentNodesFieldsImport", "ClaimNodesFieldsImport", "ClaimLinesNodesFieldsImport", "ClaimLevelAdjustmentFieldsImport",
                "ProviderLevelAdjustmentFieldsImport", "LineLevelAdjustmentFieldsImport", "DefaultkeyValue", "PaymentNodesFieldsExport", "ClaimNodesFieldsExport",
                "ClaimLinesNodesFieldsExport", "ClaimLevelAdjustment", "ProviderLevelAdjustment", "LineLevelAdjustment" })
                reg[name] = null;
            // Whichever test runs first makes the tables. Every test then empties them, so the
            // Single() reads in AssertGoodPaymentImported see only this test's rows.
            server.CreateTablesOnce();
            foreach (string table in Tables)
                _server.Execute("DELETE FROM " + table);
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
            Directory.CreateDirectory(_dir);
            // Settings, log and code sets live in statics. A fresh Dictionaries835 and a new log
            // item keep an earlier test's state and messages out of the log text the assertions
            // search.
            new Dictionaries835();
            LogUtil.NewLogItem();
        }

        /// <summary>Checks the nodes ("Group\Field" or "Field") the way a click does: a field checks its group.</summary>
        private static void Check(Form form, string tree, params string[] paths)
        {
            TreeView view = Find<TreeView>(form, tree);
            // Each path splits on the backslash. A one-part path such as "AdjustmentAmount" in the
            // export test checks a top-level node only.
            foreach (string[] path in paths.Select(p => p.Split('\\')))
            {
                // Nodes are looked up by key, so a misspelled group or field name yields null, and
                // the test fails here with a NullReferenceException.
                view.Nodes[path[0]].Checked = true;
                if (path.Length > 1) view.Nodes[path[0]].Nodes[path[1]].Checked = true;
            }
        }

        /// <summary>Clicks the node that offers a default value and picks the code in the window that opens.</summary>
        private static void SetDefault(Form form, string tree, string path, string code)
        {
            TreeView view = Find<TreeView>(form, tree);
            string[] names = path.Split('\\');
            TreeNode node = view.Nodes[names[0]].Nodes[names[1]];
            // OnNodeMouseClick is protected, so it is invoked by reflection; the form's
            // NodeMouseClick handler then runs as it would for a left click on the node.
            MethodInfo onNodeClick = typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // The click opens the default-value window modally and blocks. Modal's timer finds
            // that window and answers it while the click is still on the stack.
            Modal(() => onNodeClick.Invoke(view, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) }), window =>
            {
                ComboBox codes = Find<ComboBox>(window, "cmDefaultValue");
                // Picks the first entry whose text starts with the code and a space. For code "1",
                // an entry beginning "1 " matches and one beginning "10 " does not. If nothing
                // matches, FindIndex gives -1, which clears the selection.
                codes.SelectedIndex = codes.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(code + " "));
                Click(window, "btnSave");
            });
        }

        /// <summary>
        /// The import setup: payment, claim and line fields besides the required ones, all adjustment
        /// fields, the defaults, then "Create Empty File" in the chosen format (answering the save dialog).
        /// </summary>
        private string CreateTemplate(string format, string file)
        {
            string path = Path.Combine(_dir, file);
            using (var form = new Frm835ExcelImportSetup())
            {
                // Show raises the form's Load event, so whatever the form sets up on load is in
                // place before its trees are read.
                form.Show();
                Check(form, "tvwPayment", @"FinancialData\PaymentAmount", @"TransactionSetData\CheckNumber", @"Payee\PayeeIDQual", @"Payee\PayeeID");
                Check(form, "tvwClaims", @"ClaimData\ClaimStatus", @"ClaimData\ClaimAmount", @"ClaimData\ClaimPaid");
                Check(form, "tvwClaimLines", @"SVC\ProcedureCodeQual", @"SVC\ProcedureCode", @"SVC\ChargedAmount", @"SVC\PaidAmount");
                // These three buttons select every adjustment field, so the adjustment sections
                // need no Check calls.
                Click(form, "btnSelectClaimAdj");
                Click(form, "BtnSelectProviderAdj");
                Click(form, "BtnSelectLineAdj");
                Click(form.cmdSaveFields);
                // Data leaves these three columns blank, so the imported rows must carry these
                // defaults. AssertGoodPaymentImported expects XX as the payee ID qualifier, 1 as
                // the claim status and HC on every line.
                SetDefault(form, "tvwPayment", @"Payee\PayeeIDQual", "XX");
                SetDefault(form, "tvwClaims", @"ClaimData\ClaimStatus", "1");
                SetDefault(form, "tvwClaimLines", @"SVC\ProcedureCodeQual", "HC");

                // "csv" picks CSV. "single" picks xlsx with one sheet, and any other value, such
                // as "multi", picks xlsx with one sheet per table.
                Find<RadioButton>(form, format == "csv" ? "optCSV" : "optXlsx").Checked = true;
                if (format != "csv") Find<RadioButton>(form, format == "single" ? "chkSingleSheet" : "chkMultiSheet").Checked = true;
                // The save dialog's name box is found by its suggested name starting with
                // "ExcelPayments.". The box gets the full target path, and Save is pressed.
                Modal(() => Click(form.CmdEmptyFile), dialog =>
                {
                    // The dialog's controls are nested and unnamed here, so they are searched by
                    // type and text across the whole tree.
                    List<Control> controls = AllControls(dialog);
                    controls.OfType<ComboBox>().Single(c => c.Text.StartsWith("ExcelPayments.")).Text = path;
                    controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                });
            }
            // The log text is the failure message, so a template that was not written shows why.
            Assert.True(File.Exists(path), Log835.GetLog().ItemLogStringValue());
            return path;
        }

        /// <summary>The cells of one data row under the headers (the section marker first).</summary>
        private static string[] DataRow(string[] headers, string marker, string values)
        {
            // Each "name=value" pair becomes an entry. A name repeated in one Data string makes
            // ToDictionary throw.
            Dictionary<string, string> cells = values.Split('|').Select(v => v.Split('=')).ToDictionary(v => v[0], v => v[1]);
            // For headers [marker, ClaimID, AdjustmentGroup, AdjustmentReason, AdjustmentAmount]
            // and the first claim adjustment, the result is [marker, "3", "CO", "253", "10"]. A
            // header with no value gives "", and a value with no header is dropped.
            return headers.Select((h, i) => i == 0 ? marker : cells.TryGetValue(h, out string v) ? v : "").ToArray();
        }

        /// <summary>Fills the single-sheet or CSV template: data rows under the six header rows.</summary>
        private static void Fill(string path)
        {
            // The extension check is case-sensitive, so only a lower-case ".csv" takes the CSV
            // branch.
            if (Path.GetExtension(path) == ".csv")
            {
                string[][] headers = File.ReadAllLines(path).Select(l => l.Split(',')).ToArray();
                // Each Data entry finds the header line whose first cell is its marker; Single
                // throws if that marker is missing or repeated. The rows are appended in Data
                // order, each ending in CRLF.
                File.AppendAllText(path, string.Join("\r\n", Data.Select(d => string.Join(",", DataRow(headers.Single(h => h[0] == d.Marker), d.Marker, d.Values)))) + "\r\n");
                return;
            }
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                // Rows 1 to 6 are the header rows, one per table with its marker in column A, so
                // data starts at row 7. The 16 entries of Data fill rows 7 to 22.
                int row = 7;
                foreach (var d in Data)
                {
                    // Every entry gets the header row of its own table, even though all data rows
                    // share one running row counter.
                    int headerRow = Enumerable.Range(1, 6).Single(r => Convert.ToString(sheet.Cells[r, 1].Value) == d.Marker);
                    // Header width is the sheet's used width. Shorter header rows therefore end in
                    // empty names, which DataRow turns into empty cells.
                    string[] headers = Enumerable.Range(1, sheet.Dimension.End.Column).Select(c => Convert.ToString(sheet.Cells[headerRow, c].Value)).ToArray();
                    string[] cells = DataRow(headers, d.Marker, d.Values);
                    for (int c = 0; c < cells.Length; c++)
                        if (cells[c] != "") sheet.Cells[row, c + 1].Value = cells[c];
                    row++;
                }
                package.Save();
            }
        }

        /// <summary>Payment 1 is imported with all its rows, payment 2 failed and left no row.</summary>
        private void AssertGoodPaymentImported(Import835 import)
        {
            // Both counters are 1, although payment 2 has two claim rows in Data.
            Assert.Equal((1, 1), (import.TotalNoOfSuccessClaims, import.TotalNoOfFailClaims));

            // Single() proves payment 2 left no row behind.
            DataRow payment = _server.Rows("SELECT * FROM EDI_ClaimPayment").Rows.Cast<DataRow>().Single();
            // Amounts are formatted with 0.00 so a decimal column compares as text, for example
            // 640.50. XX comes from the default set in CreateTemplate.
            Assert.Equal("CHK1001 640.50 1234567893 XX 20240318", $"{payment["CheckNumber"]} {payment["PaymentAmount"]:0.00} {payment["PayeeID"]} {payment["PayeeIDQual"]} {payment["FileDate"]}");
            // Child rows must point at the ID this row got in the database, not at the file's
            // PaymentID value of 1.
            object paymentId = payment["ID"];

            DataRow plb = _server.Rows("SELECT * FROM EDI_ProviderLevelAdjustments").Rows.Cast<DataRow>().Single();
            // Only INT1 of payment 1 may be present; INT2 belonged to the failed payment.
            Assert.Equal($"{paymentId} INT1 -5.00", $"{plb["PaymentID"]} {plb["AdjustmentIdentifier"]} {plb["AdjustmentAmount"]:0.00}");

            DataRow claim = _server.Rows("SELECT * FROM EDI_PaidClaims").Rows.Cast<DataRow>().Single();
            // The claim status of 1 comes from the default, since the sheet left it blank.
            Assert.Equal($"{paymentId} PCN1 1 640.50", $"{claim["PaymentID"]} {claim["ClaimID"]} {claim["ClaimStatus"]} {claim["ClaimPaid"]:0.00}");

            DataRow claimAdj = _server.Rows("SELECT * FROM EDI_ClaimLevelAdjustments").Rows.Cast<DataRow>().Single();
            // The file's ClaimID=3 must have become the database ID of claim PCN1.
            Assert.Equal($"{claim["ID"]} CO 253 10.00", $"{claimAdj["ClaimID"]} {claimAdj["AdjustmentGroup"]} {claimAdj["AdjustmentReason"]} {claimAdj["AdjustmentAmount"]:0.00}");

            // Ordering by ID puts the lines in the order they were inserted: 99213 first, then
            // 93000, both with the HC default.
            DataTable lines = _server.Rows("SELECT * FROM EDI_PaidClaimLines ORDER BY ID");
            Assert.Equal(new[] { $"{claim["ID"]} HC 99213 400.00", $"{claim["ID"]} HC 93000 240.50" },
                lines.Rows.Cast<DataRow>().Select(l => $"{l["ClaimID"]} {l["ProcedureCodeQual"]} {l["ProcedureCode"]} {l["PaidAmount"]:0.00}"));

            DataTable lineAdj = _server.Rows("SELECT * FROM EDI_PaidClaimLineAdj ORDER BY ID");
            Assert.Equal(new[] { $"{lines.Rows[0]["ID"]} CO 45 100.00", $"{lines.Rows[1]["ID"]} PR 1 159.50" },
                lineAdj.Rows.Cast<DataRow>().Select(a => $"{a["LineID"]} {a["AdjustmentGroup"]} {a["AdjustmentReason"]} {a["AdjustmentAmount"]:0.00}"));
        }

        /// <summary>
        /// Validated first: the bad claim row fails payment 2 before anything of it is written; payment 1, whose
        /// claim ID is the bad adjustment's line ID, is checked by its own lines.
        /// </summary>
        [Fact]
        public void SingleSheetTemplateFilledInIsImportedWithDefaultsAndTheBadPaymentLeftOut()
        {
            string file = CreateTemplate("single", "Payments.xlsx");
            Fill(file);
            var import = new Import835();
            // The import reports success although payment 2 fails. The two true first arguments
            // set this test apart from the CSV test, which passes false for both.
            Assert.True(import.ImportData(file, true, true, false, true, out string error), error);
            AssertGoodPaymentImported(import);
            // Claim 4's amount "5x0" is caught by the datatype check, and the check logs this
            // message.
            Assert.Contains("Invalid Excel column datatype and Database column datatype", Log835.GetLog().ItemLogStringValue());
        }

        /// <summary>
        /// Not validated: the database refuses claim 4's amount after payment 2's claim 2 with its adjustments and
        /// line are written, and the import deletes all of them again.
        /// </summary>
        [Fact]
        public void CsvTemplateFilledInIsImportedUnvalidatedAndTheRefusedPaymentRemoved()
        {
            string file = CreateTemplate("csv", "Payments.csv");
            Fill(file);
            var import = new Import835();
            // Success is reported here too, even though the database refused part of payment 2.
            Assert.True(import.ImportData(file, false, false, false, true, out string error), error);
            AssertGoodPaymentImported(import);
            // No datatype check ran, so the refusal of claim 4 came from the database and not from
            // the file check.
            Assert.DoesNotContain("Invalid Excel column datatype", Log835.GetLog().ItemLogStringValue());
        }

        [Fact]
        public void FileWhoseHeadersDoNotMatchTheSetupIsRefused()
        {
            // "multi" gives one sheet per table, each with its headers in row 1.
            string file = CreateTemplate("multi", "Payments.xlsx");
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet payments = package.Workbook.Worksheets["Payment"];
                // Confirms the layout first, so a moved column fails here and not at an unrelated
                // step.
                Assert.Equal("CheckNumber", payments.Cells["D1"].Value);
                // CheckNo is not a field of the setup; one data row is added so the file is not
                // empty.
                payments.Cells["D1"].Value = "CheckNo";
                payments.Cells["A2"].Value = "1";
                payments.Cells["D2"].Value = "CHK1001";
                package.Save();
            }
            var import = new Import835();
            // The header mismatch fails the whole file, so error carries the message checked next.
            Assert.False(import.ImportData(file, false, true, false, true, out string error));
            Assert.Equal("Selected file has invalid fields.", error);
            Assert.Contains("Payment Column not exists in SetUp:CheckNo", Log835.GetLog().ItemLogStringValue());
            // The refusal happens before any payment is written.
            Assert.Equal(0, _server.Rows("SELECT ID FROM EDI_ClaimPayment").Rows.Count);
        }

        [Fact]
        public void ExportSetupSavesFieldsFormatAndSheetsAndShowsThemAgain()
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            // Starting from null makes the Assert.Null after the first save show that save wrote
            // nothing for provider adjustments.
            reg["ProviderLevelAdjustment"] = null;
            using (var form = new Frm835ExportSetup())
            {
                form.Show();
                // Node keys may contain spaces, as "File Level Data" does.
                Check(form, "tvwPayment", @"File Level Data\FileDate", @"FinancialData\PaymentAmount");
                Check(form, "tvwProviderAdjustments", "AdjustmentAmount");
                Find<RadioButton>(form, "optOds").Checked = true;
                // These options are saved as "ods" and "M", checked below.
                Find<RadioButton>(form, "optMultipleSheet").Checked = true;
                // Provider adjustments without their key to the payment are not saved.
                Click(form, "cmdSaveFields");
                Assert.Null(reg["ProviderLevelAdjustment"]);
                // With the key to the payment checked, the second save also writes the provider
                // adjustments.
                Check(form, "tvwProviderAdjustments", "PaymentID");
                Click(form, "cmdSaveFields");
            }
            Assert.Equal(new[] { "File Level Data", @"File Level Data\FileDate", "FinancialData", @"FinancialData\PaymentAmount" },
                reg.GetFieldInArray("PaymentNodesFieldsExport").StringValue.Split('\u00FE'));
            // PaymentID comes first though it was checked second, so the saved order is not the
            // order of checking.
            Assert.Equal("PaymentID\u00FEAdjustmentAmount", reg["ProviderLevelAdjustment"]);
            Assert.Equal(("ods", "M"), (reg["SpreadsheetFormat"], reg["InSingleSheet"]));

            // A new form has only the registry to go on. The restored check and option prove the
            // saved values are read back on load.
            using (var form = new Frm835ExportSetup())
            {
                form.Show();
                Assert.True(Find<TreeView>(form, "tvwPayment").Nodes["FinancialData"].Nodes["PaymentAmount"].Checked);
                Assert.True(Find<RadioButton>(form, "optOds").Checked);
            }
        }
    }
}
