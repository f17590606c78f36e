/*
 * Adjudicates one claim held as a DynamicArray. Open_Claim reads the default company, then
 * LoadClaim reads the claim from the claims database, merges the adjudications saved in the 835
 * database and keeps the last one's ID and their count. Forms for adjustments, bundling and
 * unbundling edit _claim in place. After each of them ShowClaim recalculates through ClsClaim,
 * which wraps the same array, and redraws the grid and the bundles. Save writes the adjudication
 * through SqlExport835 and sets ClaimStatus in the claims table; the deletes reload the claim and
 * clear the status once no adjudication is left. Amounts are whole hundredths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DynamicArrayNamespace;

using HIPAABase.Messages;

using HIPAAClaimMaster.Classes;

using HIPAAClaimPaymentMaster.Classes;

using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Adjudicates one claim of the claims database: the claim with its service lines and the
    /// adjudication saved last, the line and claim adjustments, bundling and unbundling of lines,
    /// and the totals that ClsClaim calculates. Save writes the adjudication tables through
    /// SqlExport835 and marks the claim adjudicated in the claims table.
    /// </summary>
    public class frmAdjudicate : Form
    {
        /// <summary>
        /// The program name passed whenever the claims database is opened.
        /// </summary>
        private const string ClaimProgram = "HIPAA Claim Master";

        /// <summary>
        /// The trimmed ID reads the claim and is the key in the 835 tables and in the claims table.
        /// </summary>
        private string _claimId;
        private DynamicArray _claim;
        private ClsClaim _medClaim;
        private CompanySetup _company;
        /// <summary>
        /// The adjudication that Save updates and Delete removes; LoadClaim sets it, and each
        /// successful save replaces it.
        /// </summary>
        private string _adjudicationID = "";
        /// <summary>
        /// The number of saved adjudications; a save that adds a row raises it, and zero after a
        /// delete resets the claim status.
        /// </summary>
        private int _adjudicationCount;
        /// <summary>
        /// Rebuilt from attribute 366 on every ShowClaim; a bundle's index picks its colour.
        /// </summary>
        private List<Bundle> _bundles = new List<Bundle>();

        private IContainer components = null;

        private Label lblClaim;
        private DataGridView dgvLines;
        private DataGridViewTextBoxColumn colLine;
        private DataGridViewTextBoxColumn colProcedure;
        private DataGridViewTextBoxColumn colCharge;
        private DataGridViewTextBoxColumn colUnits;
        private DataGridViewTextBoxColumn colDeduction;
        private DataGridViewTextBoxColumn colPaid;
        private Label label1;
        private TextBox txtCharges;
        private Label label2;
        private TextBox txtDeductions;
        private Label label3;
        private TextBox txtPayment;
        private Button cmdLineAdjustment;
        private Button cmdClaimAdjustment;
        private Button cmdBundle;
        private Button cmdUnbundle;
        private Button cmdCOB;
        private Button cmdSave;
        private Button cmdDelete;
        private Button cmdDeleteAll;
        private Button cmdClose;

        public frmAdjudicate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the claim of this ID (the tree text before '-', so blanks are trimmed) with its
        /// last adjudication, as a modal dialog. Without the default company or the claim nothing
        /// is shown; the reason is logged.
        /// </summary>
        public void Open_Claim(string claimId)
        {
            _claimId = claimId.Trim();
            CompanySetup.ReadCompany(Registry835.GetRegistryWrapper(), Log835.GetLog(), out _company);
            // The claim is loaded before ShowDialog, so a missing company or claim shows no form.
            if (_company != null && LoadClaim())
            {
                ShowDialog();
            }
        }

        /// <summary>
        /// Any setting other than "0", including an empty one, turns the subtraction on.
        /// </summary>
        private bool SubtractPrevPayments => !_company.AdditionalFields["PM_SubtractPrevPayments"].Equals("0");

        /// <summary>
        /// Reads the claim from the claims database and merges the adjudications saved for it
        /// (SqlToArray835.GetAdjudicationFromID); a save then updates the last one.
        /// </summary>
        private bool LoadClaim()
        {
            var database837 = new DatabaseWrapper();
            try
            {
                database837.OpenProductionSQLConnection(false, ClaimProgram, false);
                _claim = new SqlToArray(database837).ItemFromSQL(_claimId, true, true);
            }
            finally
            {
                // The claims connection is closed even when reading throws.
                database837.CloseConnection();
            }
            if (_claim == null)
            {
                return false;
            }

            var database835 = new Database835();
            // Without the 835 database the claim is not shown; in DeleteAdjudication this closes
            // the form.
            if (!database835.OpenDataConnection(false))
            {
                return false;
            }
            try
            {
                var sqlToArray835 = new SqlToArray835(database835);
                // The saved adjudications are merged into _claim itself.
                sqlToArray835.GetAdjudicationFromID(_claimId, _claim);
                _adjudicationID = sqlToArray835.AdjudicationID;
                _adjudicationCount = sqlToArray835.AdjudicationCount;
            }
            finally
            {
                database835.CloseConnection();
            }

            // ClsClaim wraps the same array, so its totals follow every edit that the other forms
            // make to _claim.
            _medClaim = new ClsClaim { ClaimItem = _claim };
            ShowClaim();
            return true;
        }

        /// <summary>Recalculates the claim and shows it; the lines of a bundle share a colour.</summary>
        private void ShowClaim()
        {
            // Before recalculating, attribute 131 is set to the number of entries in 290, since
            // bundling and unbundling can change the lines.
            _claim.Field(131).StringValue = _claim.Field(290).count.ToString();
            _medClaim.Calculate(SubtractPrevPayments);

            // The Trim drops the separator when attribute 19 is empty, so "SMITH, " becomes
            // "SMITH".
            lblClaim.Text = "Claim " + _claim.Value(110, 1).StringValue + " (ID " + _claimId + "), type " + _claim.Value(130, 1).StringValue
                + ", payer " + _claim.Value(80, 1).StringValue + Environment.NewLine
                + "Billing provider " + (_claim.Value(18, 1).StringValue + ", " + _claim.Value(19, 1).StringValue).Trim(',', ' ')
                + ", NPI " + _claim.Value(23, 1).StringValue
                + (_adjudicationCount > 0 ? ", adjudications saved: " + _adjudicationCount : "");

            dgvLines.Rows.Clear();
            for (int line = 1; line <= _medClaim.Linecount; line++)
            {
                // Attribute 322 is shown when its value has a count above 1, otherwise 298;
                // subvalue marks become ':', so HC, 99213 reads "HC:99213".
                DynamicArrayElement procedure = _claim.Value(322, line).count > 1 ? _claim.Value(322, line) : _claim.Value(298, line);
                dgvLines.Rows.Add(_claim.Value(290, line).StringValue, procedure.StringValue.Replace(Unidata.SVM, ":"),
                    Amount(_medClaim.LineCharge(line)), _claim.Value(301, line).StringValue,
                    Amount(_medClaim.LineDeduction(line)), Amount(_medClaim.LineBenefit(line)));
            }

            _bundles = FindBundles();
            for (int i = 0; i < _bundles.Count; i++)
            {
                // Colours repeat: with three entries in Bundle.rgb, the fourth bundle gets the
                // first colour.
                int[] rgb = Bundle.rgb[i % Bundle.rgb.Count];
                foreach (int line in _bundles[i].LineNumbers)
                {
                    // Grid row line - 1 holds line number line, because ShowClaim adds one row per
                    // line in order.
                    dgvLines.Rows[line - 1].DefaultCellStyle.BackColor = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
                }
            }

            txtCharges.Text = Amount(_medClaim.LineCharges);
            txtDeductions.Text = Amount(_medClaim.CurDeductions);
            txtPayment.Text = Amount(_medClaim.Benefit);
        }

        /// <summary>
        /// For example 12345 gives "123.45", and 123456 gives "1,234.56" with the current culture's
        /// separators.
        /// </summary>
        private static string Amount(int hundredths) => (hundredths / 100m).ToString("N2");

        /// <summary>
        /// The lines that point to another line through 366, grouped with that line: a bundle
        /// (frmProcedureBundling) or, where the line numbers are the same, an unbundled line
        /// (FrmProcedureUnbundling).
        /// </summary>
        private List<Bundle> FindBundles()
        {
            // Keyed by the text of the line number being pointed to, so every line that points to
            // one line joins one group.
            var bundles = new Dictionary<string, Bundle>();
            for (int line = 1; line <= _medClaim.Linecount; line++)
            {
                string primary = _claim.Value(366, line).StringValue;
                // Skips lines with an empty 366 and lines whose 366 matches no line number in 290;
                // position is the line number of the line being pointed to.
                if (primary == "" || !_claim.Field(290).Locate(primary, out int position, "AL"))
                {
                    continue;
                }
                if (!bundles.TryGetValue(primary, out Bundle bundle))
                {
                    bundle = new Bundle { Primary = position, IsUnbundled = _claim.Value(290, line).StringValue == primary };
                    bundle.LineNumbers.Add(position);
                    bundles.Add(primary, bundle);
                }
                bundle.LineNumbers.Add(line);
            }
            return bundles.Values.ToList();
        }

        private List<int> SelectedLines()
        {
            // Converts grid rows to 1-based line numbers in ascending order, whatever order they
            // were clicked in.
            return dgvLines.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index + 1).OrderBy(l => l).ToList();
        }

        private void CmdLineAdjustment_Click(object sender, EventArgs e)
        {
            List<int> lines = SelectedLines();
            if (lines.Count != 1)
            {
                HIPAAMessageBox.ShowWarning("Select one line to adjust", Application.ProductName);
                return;
            }
            // The adjustment form edits _claim in place; ShowClaim then shows the new totals.
            new FrmMakeAdjustment().Show_Adjustments(_claim, lines[0], _company);
            ShowClaim();
        }

        private void CmdClaimAdjustment_Click(object sender, EventArgs e)
        {
            new frmClaimLevelAdjustment().Show_Adjustments(_claim, _company);
            ShowClaim();
        }

        /// <summary>
        /// Bundles the selected lines, or edits the bundle whose first line is selected; its Undo
        /// takes the bundle back.
        /// </summary>
        private void CmdBundle_Click(object sender, EventArgs e)
        {
            List<int> lines = SelectedLines();
            // Selecting the first line of an existing bundle opens that bundle with all its lines;
            // unbundled groups are never matched here.
            Bundle bundle = _bundles.FirstOrDefault(b => !b.IsUnbundled && lines.Contains(b.Primary));
            if (bundle != null)
            {
                lines = bundle.LineNumbers;
            }
            else if (lines.Count < 2)
            {
                HIPAAMessageBox.ShowWarning("Select at least two lines to bundle", Application.ProductName);
                return;
            }

            // The last argument is true only when a new bundle is being made.
            using (var frm = new frmProcedureBundling(_claim, lines, _company, bundle == null))
            {
                frm.ShowDialog();
                if (frm.undo)
                {
                    UndoBundle(lines);
                }
            }
            ShowClaim();
        }

        /// <summary>
        /// Takes back what frmProcedureBundling saved on the sorted lines: the bundle procedure
        /// (322), status F3/526 and remark M15 on every line, CO-97 and the pointer 366 of the
        /// folded lines, OA-94 and CO-45 of the bundle line.
        /// </summary>
        private void UndoBundle(List<int> lines)
        {
            // lines[0] is the bundle line: the lowest selected line, or the first entry of an
            // existing bundle's LineNumbers.
            foreach (int line in lines)
            {
                _claim.Value(322, line).StringValue = "";
                // Finds 526 in attribute 329 and deletes that position from 328 and 329 together.
                RemoveEntry(line, 329, "526", 328, 329);
                RemoveEntry(line, 330, "M15", 330);
                foreach (string reason in line == lines[0] ? new[] { "94", "45" } : new[] { "97" })
                {
                    RemoveEntry(line, 361, reason, 360, 361, 362, 363);
                }
                // Only the folded lines lose their 366 pointer, so FindBundles no longer groups
                // them.
                if (line != lines[0])
                {
                    _claim.Value(366, line).StringValue = "";
                }
            }
        }

        /// <summary>Deletes the subvalue of the line where keyAttribute holds key, in each attribute.</summary>
        private void RemoveEntry(int line, int keyAttribute, string key, params int[] attributes)
        {
            // Only the first match is removed; when the key is absent nothing changes.
            if (!_claim.Value(keyAttribute, line).Locate(key, out int position, "AL"))
            {
                return;
            }
            foreach (int attribute in attributes)
            {
                // The same position is deleted in every attribute, which keeps their subvalues
                // aligned.
                _claim.Delete(attribute, line, position);
            }
        }

        private void CmdUnbundle_Click(object sender, EventArgs e)
        {
            List<int> lines = SelectedLines();
            if (lines.Count != 1)
            {
                HIPAAMessageBox.ShowWarning("Select one line to unbundle", Application.ProductName);
                return;
            }
            using (var frm = new FrmProcedureUnbundling(_claim, lines[0]))
            {
                frm.ShowDialog();
            }
            ShowClaim();
        }

        /// <summary>
        /// Shows the claim as the next payer gets it: this adjudication filed into the claim's
        /// other payer loops (ClsClaim.FilePayment, ClaimChanger) with the company as the other
        /// payer. The claim on screen stays as it is.
        /// </summary>
        private void CmdCOB_Click(object sender, EventArgs e)
        {
            // Built from the claim's text, so the COB edits stay off _claim.
            var cob = new DynamicArray(_claim.StringValue) { ItemID = _claim.ItemID };
            new ClsClaim { ClaimItem = cob }.FilePayment();
            ClaimChanger.UpdateOtherPayer(cob, _company);

            var print837 = new Print837 { canCreateImageIndexFile = false, firstOpenFile = true, ShowButtonNexClaim = false };
            print837.SetTypeOfPrinting("Screen", true);
            print837.Print(cob, new string[17], new string[9], new string[7]);
        }

        /// <summary>
        /// Writes the adjudication dated today, a new one or the update of the last one, and
        /// sets the claim's status in the claims table: the claim status category, F1 without one.
        /// </summary>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            // Stores today's date as the processing date in attribute 5, value 1, through the "D"
            // conversion.
            _claim.Iconv(DateTime.Today.ToString("yyyy-MM-dd"), "D", 5, 1);

            var export = new SqlExport835();
            if (!export.OpenDataConnection(false))
            {
                return;
            }
            try
            {
                // Works on a local copy, so _adjudicationID keeps its value when the write fails.
                string adjudicationID = _adjudicationID;
                if (!export.WriteAdjudicationData(_claim, _medClaim, Registry835.GetRegistryWrapper().RegistryValue("CompanyID"), ref adjudicationID, out bool isNewRow))
                {
                    HIPAAMessageBox.ShowError("The adjudication of claim " + _claimId + " is not saved.", "Adjudication");
                    return;
                }
                _adjudicationID = adjudicationID;
                // An update of the last adjudication leaves the count as it is.
                if (isNewRow)
                {
                    _adjudicationCount++;
                }
            }
            finally
            {
                export.CloseConnection();
            }

            // Attribute 6 holds the claim status category; without one the claim is marked F1.
            string status = _claim.Value(6, 1).StringValue;
            SetClaimStatus(status == "" ? "F1" : status);
            ShowClaim();
            HIPAAMessageBox.ShowInformation("The adjudication of claim " + _claimId + " is saved.");
        }

        private void CmdDelete_Click(object sender, EventArgs e)
        {
            // Deletes only the adjudication that Save would update; Delete All removes every
            // adjudication of the claim.
            DeleteAdjudication(new SqlExport835().DeleteAdjudicationByID(_adjudicationID));
        }

        private void CmdDeleteAll_Click(object sender, EventArgs e)
        {
            DeleteAdjudication(new SqlExport835().DeleteAdjudicationByClaimID(_claimId));
        }

        /// <summary>Shows the claim again after a delete; without adjudications it is unadjudicated again.</summary>
        private void DeleteAdjudication(bool deleted)
        {
            if (!deleted)
            {
                return;
            }
            // The claim is reloaded from both databases; if that fails, the form closes.
            if (!LoadClaim())
            {
                Close();
                return;
            }
            if (_adjudicationCount == 0)
            {
                // With no adjudication left, ClaimStatus becomes NULL.
                SetClaimStatus(null);
            }
        }

        /// <summary>Sets ClaimStatus of the claim in the claims table (null: not adjudicated).</summary>
        private void SetClaimStatus(string status)
        {
            var database837 = new DatabaseWrapper();
            try
            {
                database837.OpenProductionSQLConnection(false, ClaimProgram, false);
                using (DbCommand cmd = database837.provider.CreateCommand())
                {
                    // SqlClient takes named parameters and other providers take "?" placeholders
                    // by position, so the parameters are added in the order Status, then ID.
                    bool sqlServer = database837.provider is SqlClientFactory;
                    cmd.Connection = database837.CurrentConnection;
                    cmd.CommandText = "UPDATE " + database837.HeaderTable + " SET ClaimStatus = " + (sqlServer ? "@Status" : "?")
                        + " WHERE ID = " + (sqlServer ? "@ID" : "?");
                    // A null status is written as DBNull.
                    foreach (var (name, value) in new[] { ("@Status", (object)status ?? DBNull.Value), ("@ID", _claimId) })
                    {
                        DbParameter parameter = cmd.CreateParameter();
                        parameter.ParameterName = name;
                        parameter.Value = value;
                        cmd.Parameters.Add(parameter);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so Save still reports success when the status is not
                // set.
                Log835.GetLog().ErrorMessage("The status of claim " + _claimId + " is not set.\n" + ex.Message);
            }
            finally
            {
                database837.CloseConnection();
            }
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
        /// Builds the claim label, the line grid with its columns, the three total boxes and the
        /// buttons, and wires each button's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            lblClaim = new Label();
            dgvLines = new DataGridView();
            colLine = new DataGridViewTextBoxColumn();
            colProcedure = new DataGridViewTextBoxColumn();
            colCharge = new DataGridViewTextBoxColumn();
            colUnits = new DataGridViewTextBoxColumn();
            colDeduction = new DataGridViewTextBoxColumn();
            colPaid = new DataGridViewTextBoxColumn();
            label1 = new Label();
            txtCharges = new TextBox();
            label2 = new Label();
            txtDeductions = new TextBox();
            label3 = new Label();
            txtPayment = new TextBox();
            cmdLineAdjustment = new Button();
            cmdClaimAdjustment = new Button();
            cmdBundle = new Button();
            cmdUnbundle = new Button();
            cmdCOB = new Button();
            cmdSave = new Button();
            cmdDelete = new Button();
            cmdDeleteAll = new Button();
            cmdClose = new Button();
            ((ISupportInitialize)dgvLines).BeginInit();
            SuspendLayout();
            // 
            // lblClaim
            // 
            lblClaim.Location = new Point(12, 9);
            lblClaim.Name = "lblClaim";
            lblClaim.Size = new Size(656, 36);
            lblClaim.TabIndex = 0;
            // 
            // dgvLines
            // 
            dgvLines.AllowUserToAddRows = false;
            dgvLines.AllowUserToDeleteRows = false;
            dgvLines.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvLines.Columns.AddRange(new DataGridViewColumn[] { colLine, colProcedure, colCharge, colUnits, colDeduction, colPaid });
            dgvLines.Location = new Point(12, 48);
            dgvLines.MultiSelect = true;
            dgvLines.Name = "dgvLines";
            dgvLines.ReadOnly = true;
            dgvLines.RowHeadersVisible = false;
            dgvLines.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLines.Size = new Size(656, 250);
            dgvLines.TabIndex = 1;
            colLine.HeaderText = "Line";
            colLine.Name = "colLine";
            colProcedure.HeaderText = "Procedure";
            colProcedure.Name = "colProcedure";
            colCharge.HeaderText = "Charge";
            colCharge.Name = "colCharge";
            colUnits.HeaderText = "Units";
            colUnits.Name = "colUnits";
            colDeduction.HeaderText = "Adjustments";
            colDeduction.Name = "colDeduction";
            colPaid.HeaderText = "Paid";
            colPaid.Name = "colPaid";
            // 
            // label1, txtCharges, label2, txtDeductions, label3, txtPayment
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 311);
            label1.Name = "label1";
            label1.Text = "Charges";
            txtCharges.Location = new Point(80, 308);
            txtCharges.Name = "txtCharges";
            txtCharges.ReadOnly = true;
            txtCharges.Size = new Size(100, 20);
            txtCharges.TabIndex = 2;
            txtCharges.TextAlign = HorizontalAlignment.Right;
            label2.AutoSize = true;
            label2.Location = new Point(200, 311);
            label2.Name = "label2";
            label2.Text = "Adjustments";
            txtDeductions.Location = new Point(280, 308);
            txtDeductions.Name = "txtDeductions";
            txtDeductions.ReadOnly = true;
            txtDeductions.Size = new Size(100, 20);
            txtDeductions.TabIndex = 3;
            txtDeductions.TextAlign = HorizontalAlignment.Right;
            label3.AutoSize = true;
            label3.Location = new Point(400, 311);
            label3.Name = "label3";
            label3.Text = "Payment";
            txtPayment.Location = new Point(470, 308);
            txtPayment.Name = "txtPayment";
            txtPayment.ReadOnly = true;
            txtPayment.Size = new Size(100, 20);
            txtPayment.TabIndex = 4;
            txtPayment.TextAlign = HorizontalAlignment.Right;
            // 
            // cmdLineAdjustment, cmdClaimAdjustment, cmdBundle, cmdUnbundle, cmdCOB
            // 
            cmdLineAdjustment.Location = new Point(12, 342);
            cmdLineAdjustment.Name = "cmdLineAdjustment";
            cmdLineAdjustment.Size = new Size(120, 23);
            cmdLineAdjustment.TabIndex = 5;
            cmdLineAdjustment.Text = "Line Adjustments";
            cmdLineAdjustment.Click += CmdLineAdjustment_Click;
            cmdClaimAdjustment.Location = new Point(138, 342);
            cmdClaimAdjustment.Name = "cmdClaimAdjustment";
            cmdClaimAdjustment.Size = new Size(120, 23);
            cmdClaimAdjustment.TabIndex = 6;
            cmdClaimAdjustment.Text = "Claim Adjustments";
            cmdClaimAdjustment.Click += CmdClaimAdjustment_Click;
            cmdBundle.Location = new Point(264, 342);
            cmdBundle.Name = "cmdBundle";
            cmdBundle.Size = new Size(90, 23);
            cmdBundle.TabIndex = 7;
            cmdBundle.Text = "Bundle";
            cmdBundle.Click += CmdBundle_Click;
            cmdUnbundle.Location = new Point(360, 342);
            cmdUnbundle.Name = "cmdUnbundle";
            cmdUnbundle.Size = new Size(90, 23);
            cmdUnbundle.TabIndex = 8;
            cmdUnbundle.Text = "Unbundle";
            cmdUnbundle.Click += CmdUnbundle_Click;
            cmdCOB.Location = new Point(456, 342);
            cmdCOB.Name = "cmdCOB";
            cmdCOB.Size = new Size(90, 23);
            cmdCOB.TabIndex = 9;
            cmdCOB.Text = "COB Claim";
            cmdCOB.Click += CmdCOB_Click;
            // 
            // cmdSave, cmdDelete, cmdDeleteAll, cmdClose
            // 
            cmdSave.Location = new Point(12, 380);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(90, 23);
            cmdSave.TabIndex = 10;
            cmdSave.Text = "Save";
            cmdSave.Click += CmdSave_Click;
            cmdDelete.Location = new Point(108, 380);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new Size(90, 23);
            cmdDelete.TabIndex = 11;
            cmdDelete.Text = "Delete";
            cmdDelete.Click += CmdDelete_Click;
            cmdDeleteAll.Location = new Point(204, 380);
            cmdDeleteAll.Name = "cmdDeleteAll";
            cmdDeleteAll.Size = new Size(90, 23);
            cmdDeleteAll.TabIndex = 12;
            cmdDeleteAll.Text = "Delete All";
            cmdDeleteAll.Click += CmdDeleteAll_Click;
            cmdClose.Location = new Point(578, 380);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(90, 23);
            cmdClose.TabIndex = 13;
            cmdClose.Text = "Close";
            cmdClose.Click += CmdClose_Click;
            // 
            // frmAdjudicate
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(680, 415);
            Controls.AddRange(new Control[] { lblClaim, dgvLines, label1, txtCharges, label2, txtDeductions, label3, txtPayment,
                cmdLineAdjustment, cmdClaimAdjustment, cmdBundle, cmdUnbundle, cmdCOB, cmdSave, cmdDelete, cmdDeleteAll, cmdClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAdjudicate";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Adjudicate Claim";
            ((ISupportInitialize)dgvLines).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
