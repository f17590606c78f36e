/*
 * Lists billing providers with unpaid adjudicated claims, lets the user enter provider
 * adjustments, and pays one provider at a time. LoadProviders fills _providers from the database
 * and then fills the provider grid from it, so the grid's first cell is the key that
 * SelectedProvider looks up. It runs on load, after a claim is opened and after a payment. The
 * adjustment grid holds amounts as invariant text that PaymentAmount parses back, and ShowTotal
 * recomputes the payment whenever the selection or the adjustments change. Paying writes a CCD+
 * file for ACH payees before the payment row and claim marks are saved, then clears the
 * adjustments and reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DynamicArrayNamespace;

using EDI_Exchange.Classes;

using HIPAABase.Messages;

using HIPAAClaimPaymentMaster.Classes;

using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Pays adjudicated claims. SqlToArray835 lists the unpaid claims per billing provider in
    /// ProviderDetails. A payment covers all unpaid claims of one provider less the provider
    /// adjustments entered: it is written to the adjudication payment table, the claims are marked
    /// paid with it, and a payee who uses ACH gets a CCD+ file in the outbox.
    /// </summary>
    public partial class frmPayAdjudicatedClaims : Form
    {
        /// <summary>
        /// A billing provider with its unpaid adjudicated claims: claim number to payment amount.
        /// </summary>
        public class ProviderDetails
        {
            /// <summary>
            /// Key of the provider in _providers and the value of the first cell of its grid row.
            /// </summary>
            public string ID { get; }
            public string Name { get; }
            /// <summary>
            /// Amounts are float; ClaimsTotal converts each one to decimal before summing.
            /// </summary>
            public Dictionary<string, float> Claims { get; } = new Dictionary<string, float>();

            public ProviderDetails(string id, string name)
            {
                ID = id;
                Name = name;
            }
        }

        /// <summary>
        /// Keyed by provider ID and replaced as a whole on every LoadProviders call.
        /// </summary>
        private Dictionary<string, ProviderDetails> _providers = new Dictionary<string, ProviderDetails>();

        private IContainer components = null;

        private DataGridView dgvProviders;
        private DataGridViewTextBoxColumn colProviderID;
        private DataGridViewTextBoxColumn colProviderName;
        private DataGridViewTextBoxColumn colClaims;
        private DataGridViewTextBoxColumn colAmount;
        private Button cmdAdjudicate;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtAdjIdentifier;
        private Label label2;
        private ComboBox cmbAdjReason;
        private Label label3;
        private TextBox txtAdjAmount;
        private Button cmdAddAdjustment;
        /// <summary>
        /// Column 2 holds each amount as invariant "0.00" text, read back by PaymentAmount, and
        /// CmdPay_Click passes these rows to WriteAdjPaymentData. Rows are not tied to a provider:
        /// they stay when another provider is selected and are cleared only after a successful
        /// payment.
        /// </summary>
        private DataGridView dgvAdjustments;
        private DataGridViewTextBoxColumn colAdjIdentifier;
        private DataGridViewTextBoxColumn colAdjReason;
        private DataGridViewTextBoxColumn colAdjAmount;
        private Label label4;
        private TextBox txtCheckNo;
        private Label label5;
        private DateTimePicker dtpEffectiveDate;
        private Label label6;
        private TextBox txtTotal;
        private Button cmdPay;
        private Button cmdClose;

        public frmPayAdjudicatedClaims()
        {
            InitializeComponent();
        }

        private void FrmPayAdjudicatedClaims_Load(object sender, EventArgs e)
        {
            // The ComboBox keeps its default style, so the user can also type a reason;
            // CmdAddAdjustment_Click only checks that it is not empty.
            DictionariesMethods.FillComboBox(cmbAdjReason, Dictionaries835.AdjustmentReasonCode);
            LoadProviders();
        }

        private void LoadProviders()
        {
            // Rows are cleared first, so the grid stays empty if the connection cannot be opened.
            dgvProviders.Rows.Clear();
            _providers = new Dictionary<string, ProviderDetails>();
            var database835 = new Database835();
            if (!database835.OpenDataConnection(false))
            {
                return;
            }
            try
            {
                // The out argument replaces _providers with the dictionary the query builds. A
                // non-empty returned string is shown as a warning, and whatever was loaded is
                // still listed.
                string errors = new SqlToArray835(database835).GetUnpaidAdjustedClaimData(out _providers);
                if (!string.IsNullOrEmpty(errors))
                {
                    HIPAAMessageBox.ShowWarning(errors, Text);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the grid is then built from whatever _providers holds.
                Log835.GetLog().ErrorMessage(ex);
            }
            finally
            {
                database835.CloseConnection();
            }

            foreach (ProviderDetails provider in _providers.Values)
            {
                // The amount column is the claim total before adjustments, e.g. claims of 100.10
                // and 50.25 show 2 and 150.35.
                dgvProviders.Rows.Add(provider.ID, provider.Name, provider.Claims.Count, ClaimsTotal(provider).ToString("N2"));
            }
            ShowTotal();
        }

        /// <summary>
        /// Converting float to decimal keeps at most seven significant digits, so 100.1f adds as
        /// 100.1 and not as its binary value. A provider with no claims gives 0.
        /// </summary>
        private static decimal ClaimsTotal(ProviderDetails provider) => provider.Claims.Values.Sum(amount => (decimal)amount);

        /// <summary>The provider of the selected row; null while none is selected or the row is being added.</summary>
        private ProviderDetails SelectedProvider =>
            dgvProviders.SelectedRows.Count == 1 && dgvProviders.SelectedRows[0].Cells[0].Value is string id ? _providers[id] : null;

        /// <summary>The claims of the selected provider less the provider adjustments.</summary>
        private decimal PaymentAmount()
        {
            // Parsed with the invariant culture because CmdAddAdjustment_Click stores amounts that
            // way. With 150.35 in claims and adjustments of 20.00 and -5.00, the payment is 150.35
            // - 15.00 = 135.35. SelectedProvider must not be null here.
            decimal adjustments = dgvAdjustments.Rows.Cast<DataGridViewRow>()
                .Sum(row => decimal.Parse(row.Cells[2].Value.ToString(), CultureInfo.InvariantCulture));
            return ClaimsTotal(SelectedProvider) - adjustments;
        }

        private void ShowTotal()
        {
            // The null check keeps PaymentAmount from running when no provider is selected.
            txtTotal.Text = SelectedProvider == null ? "" : PaymentAmount().ToString("N2");
        }

        private void DgvProviders_SelectionChanged(object sender, EventArgs e)
        {
            // The same adjustment rows are subtracted from whichever provider is now selected.
            ShowTotal();
        }

        private void DgvAdjustments_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // A deleted adjustment drops out of the sum.
            ShowTotal();
        }

        /// <summary>Adds a provider adjustment (PLB): identifier, reason and amount; a positive amount is taken off the payment.</summary>
        private void CmdAddAdjustment_Click(object sender, EventArgs e)
        {
            if (cmbAdjReason.Text == "")
            {
                HIPAAMessageBox.ShowWarning("You have to give an Adjustment Reason", Application.ProductName);
                return;
            }
            // NumberStyles.Number accepts a sign, thousands separators and a decimal point of the
            // user's culture, e.g. "1,234.5" in an English culture gives 1234.5, stored as
            // "1234.50".
            if (!decimal.TryParse(txtAdjAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal amount))
            {
                HIPAAMessageBox.ShowWarning("Amounts have to be numeric", Application.ProductName);
                return;
            }
            // An empty identifier is allowed; only the reason and the amount are checked.
            dgvAdjustments.Rows.Add(txtAdjIdentifier.Text.Trim(), cmbAdjReason.Text, amount.ToString("0.00", CultureInfo.InvariantCulture));
            txtAdjIdentifier.Text = "";
            cmbAdjReason.Text = "";
            txtAdjAmount.Text = "";
            ShowTotal();
        }

        /// <summary>Opens one claim of the selected provider in frmAdjudicate, chosen in FrmChooseClaim when there are more.</summary>
        private void CmdAdjudicate_Click(object sender, EventArgs e)
        {
            ProviderDetails provider = SelectedProvider;
            if (provider == null)
            {
                return;
            }
            // The first key is used as is when the provider has only one claim.
            string claimId = provider.Claims.Keys.First();
            if (provider.Claims.Count > 1)
            {
                var claims = new DataTable("Claims");
                claims.Columns.Add("ID");
                claims.Columns.Add("Amount");
                foreach (KeyValuePair<string, float> claim in provider.Claims)
                {
                    claims.Rows.Add(claim.Key, ((decimal)claim.Value).ToString("N2"));
                }
                using (var frm = new FrmChooseClaim(claims))
                {
                    // Cancelling opens nothing and leaves the list as it is.
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    claimId = frm.ClaimID;
                }
            }
            new frmAdjudicate().Open_Claim(claimId);
            // Reloads after Open_Claim returns, so the grid and totals come from the database
            // again.
            LoadProviders();
        }

        /// <summary>
        /// Pays the selected provider: the CCD+ file first when the payee uses ACH (the TRN of the
        /// check or EFT number and the company's EIN in its addenda), then the payment row and the
        /// claims marked paid with it.
        /// </summary>
        private void CmdPay_Click(object sender, EventArgs e)
        {
            ProviderDetails provider = SelectedProvider;
            string checkNo = txtCheckNo.Text.Trim();
            if (provider == null || checkNo == "")
            {
                HIPAAMessageBox.ShowWarning("Select a provider and enter the check or EFT number", Application.ProductName);
                return;
            }
            var sqlPayee = new SqlPayee();
            Payee payee = sqlPayee.ReadPayeeSQL(provider.ID);
            // The connection is closed before the null check, so it is closed on both paths.
            sqlPayee.CloseSQLConnection();
            if (payee == null)
            {
                HIPAAMessageBox.ShowWarning("Payee " + provider.ID + " is not found. Enter the provider in Payees first.", Application.ProductName);
                return;
            }
            CompanySetup.ReadCompany(Registry835.GetRegistryWrapper(), Log835.GetLog(), out CompanySetup company);
            var tp = new TradingPartnerUtility();
            // A missing company setup or trading partner ends the payment with no message from
            // this method. Nothing has been written yet at this point.
            if (company == null || !TradingPartner.GetTPUtilityFromID(payee.TradingPartnerID, ref tp, true))
            {
                return;
            }

            // This invariant "0.00" text, e.g. 135.35, is used for both the CCD+ amount and the
            // payment row.
            string amount = PaymentAmount().ToString("0.00", CultureInfo.InvariantCulture);
            string fileName = "";
            if (payee.UseACH)
            {
                // The element separator is * and the terminator is a backslash. The third element
                // is 1 followed by the company's EIN; e.g. check 12345 gives TRN*1*12345*1, then
                // the EIN, then the backslash.
                string trn = "TRN*1*" + checkNo + "*1" + company.EIN + "\\";
                var payment = new DynamicArray();
                payment.Iconv(dtpEffectiveDate.Value.ToString("yyyy-MM-dd"), "D", 10);
                var ccd = new CreateCCD(payee, company, tp, payment, amount, ref trn);
                string ccdText = ccd.CreateCCDString();
                // A null string or a failed write stops before any database row is made.
                if (ccdText == null || !ccd.WriteToDefaultFile(ccdText))
                {
                    HIPAAMessageBox.ShowError("The CCD+ file for payee " + provider.ID + " is not written.", Text);
                    return;
                }
                // The full path is stored with the payment; it stays empty for payees without ACH.
                fileName = Path.Combine(ccd.FilePath, ccd.Filename);
            }

            var export = new SqlExport835();
            if (!export.OpenDataConnection(false))
            {
                return;
            }
            try
            {
                // An empty ID means the payment row was not written. The adjustment rows are saved
                // with the payment.
                string paymentId = export.WriteAdjPaymentData(provider.ID, dgvAdjustments.Rows, checkNo, payee.TradingPartnerID, amount, fileName);
                // Single quotes are doubled inside each quoted ID, e.g. A1 and O'B become 'A1',
                // 'O''B'.
                string claims = string.Join(", ", provider.Claims.Keys.Select(id => "'" + id.Replace("'", "''") + "'"));
                // Claims can only be marked once the payment ID exists, because they are marked
                // with it.
                if (paymentId == "" || !export.MarkAdjPaid(claims, paymentId))
                {
                    HIPAAMessageBox.ShowError("The payment of provider " + provider.ID + " is not saved.", Text);
                    return;
                }
            }
            finally
            {
                // Also runs on the error return above.
                export.CloseConnection();
            }

            HIPAAMessageBox.ShowInformation("Provider " + provider.ID + " is paid " + amount + " with " + checkNo + ".", Text);
            // The form is reset only after both database steps succeed.
            dgvAdjustments.Rows.Clear();
            txtCheckNo.Text = "";
            LoadProviders();
        }

        private void CmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load, SelectionChanged, UserDeletedRow and Click handlers. dgvProviders is
        /// single-select with full-row selection, so SelectedProvider sees at most one selected
        /// row.
        /// </summary>
        private void InitializeComponent()
        {
            dgvProviders = new DataGridView();
            colProviderID = new DataGridViewTextBoxColumn();
            colProviderName = new DataGridViewTextBoxColumn();
            colClaims = new DataGridViewTextBoxColumn();
            colAmount = new DataGridViewTextBoxColumn();
            cmdAdjudicate = new Button();
            groupBox1 = new GroupBox();
            label1 = new Label();
            txtAdjIdentifier = new TextBox();
            label2 = new Label();
            cmbAdjReason = new ComboBox();
            label3 = new Label();
            txtAdjAmount = new TextBox();
            cmdAddAdjustment = new Button();
            dgvAdjustments = new DataGridView();
            colAdjIdentifier = new DataGridViewTextBoxColumn();
            colAdjReason = new DataGridViewTextBoxColumn();
            colAdjAmount = new DataGridViewTextBoxColumn();
            label4 = new Label();
            txtCheckNo = new TextBox();
            label5 = new Label();
            dtpEffectiveDate = new DateTimePicker();
            label6 = new Label();
            txtTotal = new TextBox();
            cmdPay = new Button();
            cmdClose = new Button();
            ((ISupportInitialize)dgvProviders).BeginInit();
            ((ISupportInitialize)dgvAdjustments).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // dgvProviders
            // 
            dgvProviders.AllowUserToAddRows = false;
            dgvProviders.AllowUserToDeleteRows = false;
            dgvProviders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvProviders.Columns.AddRange(new DataGridViewColumn[] { colProviderID, colProviderName, colClaims, colAmount });
            dgvProviders.Location = new Point(12, 12);
            dgvProviders.MultiSelect = false;
            dgvProviders.Name = "dgvProviders";
            dgvProviders.ReadOnly = true;
            dgvProviders.RowHeadersVisible = false;
            dgvProviders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProviders.Size = new Size(560, 160);
            dgvProviders.TabIndex = 0;
            dgvProviders.SelectionChanged += DgvProviders_SelectionChanged;
            colProviderID.HeaderText = "Provider ID";
            colProviderID.Name = "colProviderID";
            colProviderName.HeaderText = "Provider";
            colProviderName.Name = "colProviderName";
            colClaims.HeaderText = "Claims";
            colClaims.Name = "colClaims";
            colAmount.HeaderText = "Amount";
            colAmount.Name = "colAmount";
            // 
            // cmdAdjudicate
            // 
            cmdAdjudicate.Location = new Point(452, 178);
            cmdAdjudicate.Name = "cmdAdjudicate";
            cmdAdjudicate.Size = new Size(120, 23);
            cmdAdjudicate.TabIndex = 1;
            cmdAdjudicate.Text = "Adjudicate Claim";
            cmdAdjudicate.Click += CmdAdjudicate_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.AddRange(new Control[] { label1, txtAdjIdentifier, label2, cmbAdjReason, label3, txtAdjAmount, cmdAddAdjustment, dgvAdjustments });
            groupBox1.Location = new Point(12, 207);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(560, 170);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Provider Adjustments";
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Text = "Identifier";
            txtAdjIdentifier.Location = new Point(6, 38);
            txtAdjIdentifier.Name = "txtAdjIdentifier";
            txtAdjIdentifier.Size = new Size(120, 20);
            txtAdjIdentifier.TabIndex = 0;
            label2.AutoSize = true;
            label2.Location = new Point(132, 22);
            label2.Name = "label2";
            label2.Text = "Reason";
            cmbAdjReason.Location = new Point(132, 38);
            cmbAdjReason.Name = "cmbAdjReason";
            cmbAdjReason.Size = new Size(220, 21);
            cmbAdjReason.TabIndex = 1;
            label3.AutoSize = true;
            label3.Location = new Point(358, 22);
            label3.Name = "label3";
            label3.Text = "Amount";
            txtAdjAmount.Location = new Point(358, 38);
            txtAdjAmount.Name = "txtAdjAmount";
            txtAdjAmount.Size = new Size(100, 20);
            txtAdjAmount.TabIndex = 2;
            txtAdjAmount.TextAlign = HorizontalAlignment.Right;
            cmdAddAdjustment.Location = new Point(474, 36);
            cmdAddAdjustment.Name = "cmdAddAdjustment";
            cmdAddAdjustment.Size = new Size(75, 23);
            cmdAddAdjustment.TabIndex = 3;
            cmdAddAdjustment.Text = "Add";
            cmdAddAdjustment.Click += CmdAddAdjustment_Click;
            dgvAdjustments.AllowUserToAddRows = false;
            dgvAdjustments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvAdjustments.Columns.AddRange(new DataGridViewColumn[] { colAdjIdentifier, colAdjReason, colAdjAmount });
            dgvAdjustments.Location = new Point(6, 66);
            dgvAdjustments.Name = "dgvAdjustments";
            dgvAdjustments.ReadOnly = true;
            dgvAdjustments.RowHeadersVisible = false;
            dgvAdjustments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAdjustments.Size = new Size(548, 98);
            dgvAdjustments.TabIndex = 4;
            dgvAdjustments.UserDeletedRow += DgvAdjustments_UserDeletedRow;
            colAdjIdentifier.HeaderText = "Identifier";
            colAdjIdentifier.Name = "colAdjIdentifier";
            colAdjReason.HeaderText = "Reason";
            colAdjReason.Name = "colAdjReason";
            colAdjAmount.HeaderText = "Amount";
            colAdjAmount.Name = "colAdjAmount";
            // 
            // label4, txtCheckNo, label5, dtpEffectiveDate, label6, txtTotal
            // 
            label4.AutoSize = true;
            label4.Location = new Point(12, 390);
            label4.Name = "label4";
            label4.Text = "Check / EFT No.";
            txtCheckNo.Location = new Point(110, 387);
            txtCheckNo.Name = "txtCheckNo";
            txtCheckNo.Size = new Size(130, 20);
            txtCheckNo.TabIndex = 3;
            label5.AutoSize = true;
            label5.Location = new Point(260, 390);
            label5.Name = "label5";
            label5.Text = "Effective Date";
            dtpEffectiveDate.Format = DateTimePickerFormat.Short;
            dtpEffectiveDate.Location = new Point(350, 387);
            dtpEffectiveDate.Name = "dtpEffectiveDate";
            dtpEffectiveDate.Size = new Size(110, 20);
            dtpEffectiveDate.TabIndex = 4;
            label6.AutoSize = true;
            label6.Location = new Point(12, 422);
            label6.Name = "label6";
            label6.Text = "Payment";
            txtTotal.Location = new Point(110, 419);
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.Size = new Size(130, 20);
            txtTotal.TabIndex = 5;
            txtTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // cmdPay, cmdClose
            // 
            cmdPay.Location = new Point(416, 450);
            cmdPay.Name = "cmdPay";
            cmdPay.Size = new Size(75, 23);
            cmdPay.TabIndex = 6;
            cmdPay.Text = "Pay";
            cmdPay.Click += CmdPay_Click;
            cmdClose.Location = new Point(497, 450);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(75, 23);
            cmdClose.TabIndex = 7;
            cmdClose.Text = "Close";
            cmdClose.Click += CmdClose_Click;
            // 
            // frmPayAdjudicatedClaims
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 485);
            Controls.AddRange(new Control[] { dgvProviders, cmdAdjudicate, groupBox1, label4, txtCheckNo, label5, dtpEffectiveDate, label6, txtTotal, cmdPay, cmdClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmPayAdjudicatedClaims";
            Text = "Pay Adjudicated Claims";
            Load += FrmPayAdjudicatedClaims_Load;
            ((ISupportInitialize)dgvProviders).EndInit();
            ((ISupportInitialize)dgvAdjustments).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
