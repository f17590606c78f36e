/*
 * These tests drive the adjudication and payment forms the way a user would, then check the rows
 * those forms leave in the adjustment tables and the payment file they write. The constructor
 * builds the tables once, with one company and two claims, and then empties the adjudication data
 * before every test. A test opens a form, uses the Forms helpers (Find, Click, KeyDown and Modal)
 * to fill in and confirm the dialogs it opens, and then reads rows back through _server.Rows or
 * Database835. The tests share the registry wrapper, the database, the outbox folder and the log,
 * so each test depends on the reset done in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPAAClaimPaymentMaster.Adjudication;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;
using static Tests.Forms;

namespace Tests
{
    /// <summary>
    /// The payer side on the SQL Server stand-in: two claims of one billing provider in the claims
    /// tables (claim 1 with two lines of 100.00 and 50.00, claim 2 with one line of 200.00),
    /// adjudicated through frmClaimsList and frmAdjudicate with the adjustment forms, paid through
    /// frmPayAdjudicatedClaims, and the payee kept through FrmPayee.
    /// </summary>
    public class AdjudicationTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// The billing provider ID on both seeded claims; the asserts compare it with the header's
        /// BillProvID, the payment's ProviderID and the first cell of the provider grid.
        /// </summary>
        private const string Npi = "1234567893";
        private readonly SqlServerFixture _server;
        /// <summary>
        /// The folder where the payment run writes its file; the constructor deletes it, so the
        /// later Directory.GetFiles(...).Single() finds only this test's file.
        /// </summary>
        private readonly string _outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outbox");

        /// <summary>
        /// xUnit builds a new instance for every test while sharing one fixture, so this
        /// constructor, and the reset it does, runs before each test.
        /// </summary>
        public AdjudicationTests(SqlServerFixture server)
        {
            _server = server;
            DatabaseTests.UseStandIn(server);
            server.Connect(new RegistryWrapper(@"Software\HIPAAClaimMaster\Database Server"));
            Registry835 reg = Registry835.GetRegistryWrapper();
            // Maps the program's adjustment table settings to the table names the scripts create;
            // Lines and the asserts query those same names directly.
            reg["AdjustmentHeaderTable"] = "ClaimAdjustmentHeader";
            reg["AdjustmentDetailTable"] = "ClaimAdjustmentDetail";
            reg["AdjustmentPaymentTable"] = "ClaimAdjustmentPayment";
            reg["ClaimTablesTested"] = "1";
            reg["OutboxDir"] = _outbox;
            // Each Fields call sets, under one registry key, the column list of one adjustment
            // table; the asserts later read several of these columns back by name.
            DatabaseTests.Fields("AdjustmentHeaderFields", "Header", "ClaimNumber", "AdjudicationDate", "ProvClaimID", "BillProvID", "BillProvName",
                "PaymentID", "PaymentAmount", "CompanyID", "AdjustmentReasonGroup1", "AdjustmentReason1", "AdjustmentAmount1");
            DatabaseTests.Fields("AdjustmentDetailFields", "Detail", "ClaimID", "AdjudicationDate", "LineNumber", "ChargeAmount", "PaidAmount",
                "ProcedureIDQual", "ProcedureID", "BundledLineNumber", "AdjustmentReasonGroup1", "AdjustmentReason1", "AdjustmentAmount1",
                "AdjustmentReasonGroup2", "AdjustmentReason2", "AdjustmentAmount2", "RemarkCode1");
            DatabaseTests.Fields("AdjustmentPaymentFields", "Payment", "PaymentID", "ProviderID", "TradingPartnerID", "PaymentAmount", "PaymentDate",
                "AdjustmentReason", "AdjustmentIdentifier", "AdjustmentAmount", "CreationDate", "FilePath");
            // Passes the table creation and the seed rows as one action; the reset after it is
            // outside that action and runs in every constructor call.
            server.CreateTablesOnce(() =>
            {
                // Each name becomes a script path, for example "Payee" becomes
                // Scripts/PayeeSQLServer.sql; the claim tables come before their detail table.
                foreach (string script in new[] { "Claims", "ClaimDetail", "AdjustmentHeader", "AdjustmentDetail", "AdjustmentPayment", "Payee", "StoredPayee", "TradingPartner" })
                    _server.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", script + "SQLServer.sql")));
                _server.Execute("INSERT INTO COMPANY_SETUP (Name, EIN, BankName, RoutingNo, PM_SubtractPrevPayments, PM_Default, PM_Def) " +
                    "VALUES ('ACME HEALTH PLAN', '123456789', 'FIRST BANK', '987654321', '1', '0', '0')");
                _server.Execute("INSERT INTO EDI_Claims (ClaimNo, ClaimType, Amount, BillProvLast, BillProvNPI, PatientLast, ServiceDateFrom, PayerName, PayerID) VALUES " +
                    $"('PCN-A1', 'P', 150, 'HEALTHY CLINIC', '{Npi}', 'DOE', '20240301', 'ACME HEALTH PLAN', 'ACME01'), " +
                    $"('PCN-B2', 'P', 200, 'HEALTHY CLINIC', '{Npi}', 'ROE', '20240302', 'ACME HEALTH PLAN', 'ACME01')");
                // ClaimID 1 and 2 refer to the two claims in insert order; the line charges add up
                // to each claim's Amount (100 + 50 = 150, and 200), and claim 2's line has 2
                // units, which gives a unit price of 100.
                _server.Execute("INSERT INTO EDI_ClaimDetail (ClaimID, ProcedureQual, ProcedureCode, Charge, UnitType, Units) VALUES " +
                    "(1, 'HC', '99213', 100, 'UN', 1), (1, 'HC', '93000', 50, 'UN', 1), (2, 'HC', '99214', 200, 'UN', 2)");
            });
            // Clears every adjudication, payment and payee, and resets the claim status, so work
            // saved by an earlier test doesn't change the lists, IDs or row counts that this test
            // asserts.
            _server.Execute("DELETE FROM ClaimAdjustmentHeader; DELETE FROM ClaimAdjustmentDetail; DELETE FROM ClaimAdjustmentPayment; DELETE FROM Payee; " +
                "UPDATE EDI_Claims SET ClaimStatus = NULL");
            reg["CompanyID"] = "1";
            // Deleted here, so that the payment test can count exactly one file.
            if (Directory.Exists(_outbox)) Directory.Delete(_outbox, true);
            // The new instance is not kept; only the act of constructing it matters here.
            new Dictionaries835();
            // A new log item and a cleared error flag make the later checks of ErrorsHappened and
            // the log text refer to this test alone.
            LogUtil.NewLogItem();
            LogUtil.ErrorsHappened = false;
        }

        /// <summary>The detail rows of the claim's adjudication: line, paid amount and "group reason amount" of each adjustment.</summary>
        private string[] Lines(string claimNumber) =>
            _server.Rows("SELECT d.* FROM ClaimAdjustmentDetail d, ClaimAdjustmentHeader h WHERE d.ClaimID = h.ID AND h.ClaimNumber = '" + claimNumber + "' ORDER BY d.ID")
                .Rows.Cast<DataRow>().Select(r => string.Join(" ", new[] { r["LineNumber"], r["ProcedureID"], r["PaidAmount"], r["BundledLineNumber"],
                    r["AdjustmentReasonGroup1"], r["AdjustmentReason1"], r["AdjustmentAmount1"], r["AdjustmentReasonGroup2"], r["AdjustmentReason2"], r["AdjustmentAmount2"] }
                    .Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).Where(v => v != ""))).ToArray();

        /// <summary>
        /// Line numbers are 1-based, so line n is grid row n - 1; clearing the selection first
        /// stops rows left selected from an earlier call from joining the new ones, and
        /// SelectLines(form, 1, 2) selects rows 0 and 1.
        /// </summary>
        private static void SelectLines(Form form, params int[] lines)
        {
            var grid = Find<DataGridView>(form, "dgvLines");
            grid.ClearSelection();
            foreach (int line in lines) grid.Rows[line - 1].Selected = true;
        }

        /// <summary>Adds a CO-45 adjustment to the selected line, by amount or by quantity (box), and saves it.</summary>
        private static void AddContractualAdjustment(Form form, string box, string value) =>
            Modal(() => Click(form, "cmdLineAdjustment"), adjustment =>
            {
                Find<ComboBox>(adjustment, "cmbReasonGroup").Text = "CO - Contractual Obligations";
                Find<ComboBox>(adjustment, "cmbReason").Text = "45 - Charge exceeds fee schedule";
                // box is "txtAmount" for a money amount or "txtQty" for a number of units; the
                // value is typed as text.
                Find<TextBox>(adjustment, box).Text = value;
                // cmdAdd puts the adjustment into the dialog's list, and cmdTransfer then hands
                // that list back to the selected line, in that order.
                Click(adjustment, "cmdAdd");
                Click(adjustment, "cmdTransfer");
            });

        /// <summary>Opens the claim in frmAdjudicate, lets work act on it, saves and closes.</summary>
        private static void Adjudicate(string claimId, Action<Form> work) =>
            Modal(() => new frmAdjudicate().Open_Claim(claimId + " "), form =>
            {
                // work runs before the save, so every change it makes is stored; the close ends
                // the modal window and lets Modal return.
                work(form);
                Click(form, "cmdSave");
                Click(form, "cmdClose");
            });

        /// <summary>
        /// Opens its own connection and fails the test if it can't, then asks for the adjusted
        /// claim IDs that are paid or unpaid, and closes the connection before returning them.
        /// </summary>
        private static List<string> AdjustedClaimIDs(bool paid)
        {
            var db = new Database835();
            Assert.True(db.OpenDataConnection(false));
            new SqlToArray835(db).GetAdjustedClaimIDs(paid, 10, out List<string> ids);
            db.CloseConnection();
            return ids;
        }

        /// <summary>
        /// Picks the list option, runs it with btnGo, and returns the top-level node texts in the
        /// "ID - claim number" form, such as "1 - PCN-A1".
        /// </summary>
        private static string[] ListedClaims(frmClaimsList list, string option)
        {
            Find<RadioButton>(list, option).Checked = true;
            Click(list, "btnGo");
            return Find<TreeView>(list, "trvClaims").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ClaimAdjudicatedFromTheClaimsListKeepsItsAdjustmentsAndIsListedAsUnpaid()
        {
            using (var list = new frmClaimsList())
            {
                list.Show();
                Assert.Equal(new[] { "1 - PCN-A1", "2 - PCN-B2" }, ListedClaims(list, "rdoAll"));
                TreeNode claim = Find<TreeView>(list, "trvClaims").Nodes[0];
                // The children of each claim node end with View and Adjudicate at indexes 4 and 5;
                // the code below selects those nodes by index.
                Assert.Equal(new[] { "Bill Provider: HEALTHY CLINIC", "Patient: DOE", "Date: 20240301", "Amount: 150.00", "View", "Adjudicate" },
                    claim.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Selecting the Adjudicate node opens frmAdjudicate as a modal window, and Modal
                // answers it.
                Modal(() => Find<TreeView>(list, "trvClaims").SelectedNode = claim.Nodes[5], form =>
                {
                    SelectLines(form, 1);
                    AddContractualAdjustment(form, "txtAmount", "20");
                    Modal(() => Click(form, "cmdClaimAdjustment"), adjustment =>
                    {
                        Find<ComboBox>(adjustment, "cmbReasonGroup").Text = "PR  Patient Responsibility";
                        Find<ComboBox>(adjustment, "cmbReason").Text = "1  Deductible Amount";
                        // The text "ten" is rejected and a log message is written, so the PR-1
                        // adjustment is added only on the retry with 10.
                        Find<TextBox>(adjustment, "txtAmount").Text = "ten";
                        Click(adjustment, "cmdAdd");
                        Assert.Contains("Amounts and percentages have to be numeric", Log835.GetLog().ItemLogStringValue());
                        Find<TextBox>(adjustment, "txtAmount").Text = "10";
                        Click(adjustment, "cmdAdd");

                        // A second adjustment, deleted after the grid is sorted by amount, leaves the first.
                        Find<ComboBox>(adjustment, "cmbReasonGroup").Text = "PR  Patient Responsibility";
                        Find<ComboBox>(adjustment, "cmbReason").Text = "2  Coinsurance Amount";
                        Find<TextBox>(adjustment, "txtAmount").Text = "20";
                        Click(adjustment, "cmdAdd");
                        var grid = Find<DataGridView>(adjustment, "dgvAdjustments");
                        // Sorting column 2, the amount, in descending order puts the 20.00
                        // coinsurance row first; selecting it and pressing Delete leaves only the
                        // 10.00 deductible.
                        grid.Sort(grid.Columns[2], ListSortDirection.Descending);
                        grid.ClearSelection();
                        grid.Rows[0].Selected = true;
                        Assert.Equal("20.00", grid.Rows[0].Cells[2].Value);
                        KeyDown(grid, Keys.Delete);

                        // The crossover and priority payer tab is one of the dialog's pages.
                        Assert.Contains(Find<TextBox>(adjustment, "txtPPID").Parent.Parent, Find<TabControl>(adjustment, "tabControl1").TabPages.Cast<TabPage>());
                        Click(adjustment, "cmdTransfer");
                    });
                    // 150 charged, minus 20 for the line CO-45, minus 10 for the claim-level PR-1,
                    // gives 120.00.
                    Assert.Equal("120.00", Find<TextBox>(form, "txtPayment").Text);
                    Click(form, "cmdSave");
                    Click(form, "cmdClose");
                });
                Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

                // View shows the claim merged with its adjudication.
                Find<TreeView>(list, "trvClaims").SelectedNode = claim.Nodes[4];
                using (Form view = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Claim PCN-A1"))
                    Assert.Contains("paid 120.00", view.Controls[0].Text);
                DataRow header = _server.Rows("SELECT * FROM ClaimAdjustmentHeader").Rows.Cast<DataRow>().Single();
                // ClaimNumber holds the claim's row ID as text and ProvClaimID holds its claim
                // number; PaymentID stays null until the claim is paid, and AdjudicationDate is
                // today.
                Assert.Equal(new object[] { "1", "PCN-A1", Npi, "HEALTHY CLINIC", 120.00m, "PR", "1", 10.00m, DBNull.Value, DateTime.Today },
                    new[] { "ClaimNumber", "ProvClaimID", "BillProvID", "BillProvName", "PaymentAmount", "AdjustmentReasonGroup1", "AdjustmentReason1",
                        "AdjustmentAmount1", "PaymentID", "AdjudicationDate" }.Select(c => header[c]));
                Assert.Equal(new[] { "1 99213 80.00 CO 45 20.00", "2 93000 50.00" }, Lines("1"));
                // Once claim 1 is saved without a payment, it is adjusted and unpaid, and no claim
                // is paid yet.
                Assert.Equal(new[] { "1" }, AdjustedClaimIDs(false));
                Assert.Empty(AdjustedClaimIDs(true));

                // The adjudicated claim is the unpaid one, the other one is still unadjudicated.
                Assert.Equal(new[] { "1 - PCN-A1" }, ListedClaims(list, "rdoUnpaid"));
                Assert.Equal(new[] { "2 - PCN-B2" }, ListedClaims(list, "rdoUnadjudicated"));

            }
        }

        [Fact]
        public void BundlingTwoLinesFoldsTheSecondIntoTheFirstWithItsAdjustments()
        {
            Adjudicate("1", form =>
            {
                // Both lines have to be selected before cmdBundle opens the bundling dialog.
                SelectLines(form, 1, 2);
                Modal(() => Click(form, "cmdBundle"), bundling =>
                {
                    Find<ComboBox>(bundling, "cmbSV202_1").Text = "HC - HFCA Common";
                    Find<TextBox>(bundling, "txtSV202_2").Text = "99215";
                    Find<TextBox>(bundling, "txtAmt").Text = "120";
                    Click(bundling, "btnSave");
                });
            });

            // Line 2's 50.00 moves to line 1 (OA-94), which pays 120.00 of 150.00 (CO-45); line 2 pays nothing (CO-97).
            Assert.Equal(new[] { "1 99215 120.00 OA 94 -50.00 CO 45 30.00", "2 99215 0.00 1 CO 97 50.00" }, Lines("1"));
            // Both lines get the bundling remark M15, though neither had a remark before.
            Assert.Equal(new object[] { "M15", "M15" }, _server.Rows("SELECT d.RemarkCode1 FROM ClaimAdjustmentDetail d, ClaimAdjustmentHeader h WHERE d.ClaimID = h.ID AND h.ClaimNumber = '1' ORDER BY d.ID")
                .Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            // The header pays the sum of the lines, 120.00 + 0.00.
            Assert.Equal(120.00m, _server.Rows("SELECT PaymentAmount FROM ClaimAdjustmentHeader").Rows[0][0]);
        }

        [Fact]
        public void UnbundlingSplitsALineIntoProceduresThatReadBackAsLines()
        {
            Adjudicate("2", form =>
            {
                SelectLines(form, 1);
                Modal(() => Click(form, "cmdUnbundle"), unbundling =>
                {
                    // The two procedures total 120 + 50 = 170, less than the line's 200 charge.
                    foreach (var (code, amount) in new[] { ("99213", "120"), ("97110", "50") })
                    {
                        Find<ComboBox>(unbundling, "cmbSV202_1").Text = "HC - HFCA Common";
                        Find<TextBox>(unbundling, "txtSV202_2").Text = code;
                        Find<TextBox>(unbundling, "txtAmt").Text = amount;
                        Click(unbundling, "btnAdd");
                    }
                    Click(unbundling, "btnSave");
                });
            });

            // Line 1 keeps 120.00 of its 200.00 (OA-94 80.00); the new line, split from line 1, adds 50.00.
            Assert.Equal(new[] { "1 99213 120.00 OA 94 80.00", "1 97110 50.00 1 OA 94 -50.00" }, Lines("2"));
            // The header pays 120 + 50 = 170.00.
            Assert.Equal(170.00m, _server.Rows("SELECT PaymentAmount FROM ClaimAdjustmentHeader").Rows[0][0]);

            // Opened again, the saved split gives the two lines back.
            Adjudicate("2", form => Assert.Equal(new[] { "99213", "97110" },
                Find<DataGridView>(form, "dgvLines").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString().Split(':')[1])));
            // Opening and saving the claim again rewrites the split and doesn't add to it: there
            // are still two detail rows.
            Assert.Equal(2, Lines("2").Length);
        }

        [Fact]
        public void UnbundlingTheFirstLineLeavesTheNextLineItsOwnAdjustment()
        {
            Adjudicate("1", form =>
            {
                SelectLines(form, 2);
                AddContractualAdjustment(form, "txtAmount", "10");
                SelectLines(form, 1);
                Modal(() => Click(form, "cmdUnbundle"), unbundling =>
                {
                    foreach (var (code, amount) in new[] { ("99213", "60"), ("97110", "40") })
                    {
                        Find<ComboBox>(unbundling, "cmbSV202_1").Text = "HC - HFCA Common";
                        Find<TextBox>(unbundling, "txtSV202_2").Text = code;
                        Find<TextBox>(unbundling, "txtAmt").Text = amount;
                        Click(unbundling, "btnAdd");
                    }
                    Click(unbundling, "btnSave");
                });
            });

            Assert.Equal(new[] { "1 99213 60.00 OA 94 40.00", "1 97110 40.00 1 OA 94 -40.00", "2 93000 40.00 CO 45 10.00" }, Lines("1"));
        }

        [Fact]
        public void DeductingOneUnitTakesTheLinesUnitPrice()
        {
            // Claim 2's line charges 200.00 for 2 units, so 1 unit deducts 100.00.
            Adjudicate("2", form =>
            {
                SelectLines(form, 1);
                // One unit out of 2 on a 200.00 line deducts 200 / 2 = 100.00, which leaves 100.00
                // paid.
                AddContractualAdjustment(form, "txtQty", "1");
            });
            Assert.Equal(new[] { "1 99214 100.00 CO 45 100.00" }, Lines("2"));
        }

        [Fact]
        public void AClaimWithoutAClaimAmountIsStillCalculatedFromItsLines()
        {
            // Only the fields set here are filled in, and the asserted field starts empty;
            // Calculate(true) gives it the single line's value, 10000.
            var claim = new DynamicArrayNamespace.DynamicArray();
            claim.Field(131).StringValue = "1";
            claim.Value(299, 1).StringValue = "10000";

            new ClsClaim { ClaimItem = claim }.Calculate(true);

            Assert.Equal("10000", claim.Field(214).StringValue);
        }

        [Fact]
        public void PayingAProviderStoresThePaymentMarksItsClaimsPaidAndWritesTheCCDFile()
        {
            // Saving claim 2 without changes makes it adjusted at its full 200.00.
            Adjudicate("2", form => { });
            using (var pay = new frmPayAdjudicatedClaims())
            {
                pay.Show();
                var providers = Find<DataGridView>(pay, "dgvProviders");
                // The provider row shows the ID, the name, a claim count of 1 and the total
                // 200.00.
                Assert.Equal(new object[] { Npi, "HEALTHY CLINIC", 1, "200.00" }, providers.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                providers.Rows[0].Selected = true;
                Find<TextBox>(pay, "txtCheckNo").Text = "EFT7001";
                Find<TextBox>(pay, "txtAdjIdentifier").Text = "OVP1";
                Find<ComboBox>(pay, "cmbAdjReason").Text = "WO - Overpayment Recovery";
                Find<TextBox>(pay, "txtAdjAmount").Text = "15";
                // Adding a WO adjustment of 15 lowers the total to 200 - 15 = 185.00.
                Click(pay, "cmdAddAdjustment");
                Assert.Equal("185.00", Find<TextBox>(pay, "txtTotal").Text);

                // Without a payee nothing is paid.
                Click(pay, "cmdPay");
                Assert.Empty(_server.Rows("SELECT * FROM ClaimAdjustmentPayment").Rows);

                // With a payee that uses ACH, the second Pay goes through and the provider leaves
                // the grid.
                _server.Execute("INSERT INTO Payee (NPI, Name, UseACH, RoutingNumber, AccountNumber) VALUES ('" + Npi + "', 'HEALTHY CLINIC', '1', '021000021', '55667788')");
                Click(pay, "cmdPay");
                Assert.Equal(0, providers.Rows.Count);
            }
            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

            // Exactly one file, because the constructor emptied the outbox.
            string file = Directory.GetFiles(_outbox).Single();
            DataRow payment = _server.Rows("SELECT * FROM ClaimAdjustmentPayment").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "EFT7001", Npi, 185.00m, "WO", "OVP1", 15.00m, file },
                new[] { "PaymentID", "ProviderID", "PaymentAmount", "AdjustmentReason", "AdjustmentIdentifier", "AdjustmentAmount", "FilePath" }.Select(c => payment[c]));
            // The claim header's PaymentID holds the ID of the new payment row, which ties the
            // claim to its payment.
            Assert.Equal(payment["ID"], _server.Rows("SELECT PaymentID FROM ClaimAdjustmentHeader").Rows[0][0]);
            Assert.Equal(new[] { "2" }, AdjustedClaimIDs(true));

            // NACHA: entry detail (6) and batch control (8) carry the same amount in cents, the batch as its credit total
            // with no debit; the addenda (7) the TRN.
            string[] records = File.ReadAllLines(file);
            string entry = records.Single(r => r.StartsWith("6")), batchControl = records.Single(r => r.StartsWith("8"));
            // Zero-based fixed-width fields: 021000021 splits into 02100002 and its ninth digit 1,
            // the account number takes 8 characters, and 185.00 becomes 0000018500 cents.
            Assert.Equal(new[] { "02100002", "1", "55667788", "0000018500" }, new[] { entry.Substring(3, 8), entry.Substring(11, 1), entry.Substring(12, 8), entry.Substring(29, 10) });
            // 24 characters: a debit total of twelve zeros, then the credit total 000000018500.
            Assert.Equal("000000000000000000018500", batchControl.Substring(20, 24));
            // The TRN ends with the company EIN from COMPANY_SETUP, preceded by "1".
            Assert.StartsWith("705TRN*1*EFT7001*1123456789\\", records.Single(r => r.StartsWith("7")));
            // File control (9): one batch in one block of ten records (six and four filler lines).
            Assert.Equal("000001000001", records.First(r => r.StartsWith("9")).Substring(1, 12));
        }

        [Fact]
        public void PayeeSavedInTheFormReadsBackWithItsFields()
        {
            using (var form = new FrmPayee())
            {
                form.Show();
                Click(form, "cmdNew");
                // Each key is both the textbox name after "txt" and the Payee property that is
                // read back, so one dictionary drives both the input and the check.
                var fields = new Dictionary<string, string> { ["NPI"] = Npi, ["Name"] = "HEALTHY CLINIC", ["City"] = "SPRINGFIELD", ["Zip"] = "62701",
                    ["TaxID"] = "371234567", ["RoutingNumber"] = "021000021", ["AccountNumber"] = "55667788", ["Username"] = "clinic", ["Password"] = "pw" };
                foreach (var field in fields)
                    Find<TextBox>(form, "txt" + field.Key).Text = field.Value;
                Find<CheckBox>(form, "chkUseACH").Checked = true;
                Click(form, "cmdSave");

                // Saved again with another city: the same payee is changed.
                Find<TextBox>(form, "txtCity").Text = "CHICAGO";
                Click(form, "cmdSave");
                Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

                Payee payee = new SqlPayee().ReadPayeeSQL(Npi);
                fields["City"] = "CHICAGO";
                // Reflection reads each property named by a key; Values and Keys come back in the
                // same order, so they pair up.
                Assert.Equal(fields.Values, fields.Keys.Select(k => (string)typeof(Payee).GetProperty(k).GetValue(payee)));
                Assert.True(payee.UseACH);
                // SelfHosting was never set in the form, so it reads back false.
                Assert.False(payee.SelfHosting);
                Assert.Equal(1, _server.Rows("SELECT * FROM Payee").Rows.Count);
            }
        }
    }
}
