/*
 * A dialog that bundles several claim service lines into one: the lowest line number carries the
 * new procedure code and paid amount, and every other line is adjusted to zero and pointed at it.
 * The constructor sorts the line list, shows a summary with the lines' total charge and, for an
 * existing bundle, loads the current values through FillFields and reveals the Undo and Edit
 * buttons. Only BtnSave_Click writes to the shared claim record, adding the remark and adjustment
 * entries to each line. Undo and Edit only close the form or hand off to another form, leaving
 * results in DialogResult or the public undo flag for the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    public class frmProcedureBundling : Form
    {
        /// <summary>
        /// Sorted ascending in the constructor, so index 0 is the bundle line that the other lines
        /// fold into.
        /// </summary>
        readonly List<int> _lineNumbers;
        readonly DynamicArray _claimItem;
        readonly CompanySetup _company;
        /// <summary>
        /// Set only by the Undo button, so the caller can tell an undo request apart from a save
        /// (DialogResult OK) or a plain close.
        /// </summary>
        public bool undo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtSV202_7;
        private System.Windows.Forms.TextBox txtSV202_2Xref;
        private System.Windows.Forms.ComboBox cmbSV202_1;
        private System.Windows.Forms.TextBox txtSV202_2;
        private System.Windows.Forms.TextBox txtSV202_3;
        private System.Windows.Forms.TextBox txtSV202_6;
        private System.Windows.Forms.TextBox txtSV202_5;
        private System.Windows.Forms.TextBox txtSV202_4;
        private System.Windows.Forms.Label lblSV202_7;
        private System.Windows.Forms.Label lblSV202_1;
        private System.Windows.Forms.Label lblSV202_2;
        private System.Windows.Forms.Label lblSV202mod;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.Button btnEdit;

        /// <summary>
        /// The caller's list is sorted in place, so the caller sees the new order too.
        /// FillProcedureQual runs before any field is filled, so FillFields can set the combo text
        /// once the items exist.
        /// </summary>
        public frmProcedureBundling(DynamicArray ClaimItem, List<int> LineNumbers, CompanySetup company, bool isNew = true)
        {
            InitializeComponent();
            FillProcedureQual();

            _claimItem = ClaimItem;
            _lineNumbers = LineNumbers;
            _lineNumbers.Sort();
            _company = company;

            lblSummary.Text = "Bundling lines ";
            double newCharge = 0;

            foreach (int lineNum in _lineNumbers)
            {
                if (lineNum != _lineNumbers[_lineNumbers.Count - 1])
                {
                    lblSummary.Text += lineNum + ", ";
                }
                else if (lineNum == _lineNumbers[_lineNumbers.Count - 1])
                {
                    lblSummary.Text = lblSummary.Text.TrimEnd(new[] { ',', ' ' });
                    lblSummary.Text += " and " + lineNum + ".";
                }

                double thisCharge;
                // The Oconv "MR2" text is parsed as a decimal amount, and an unparsable value
                // counts as 0.
                double.TryParse(ClaimItem.Oconv("MR2", 299, lineNum), out thisCharge);
                newCharge += thisCharge;
            }

            lblSummary.Text = lblSummary.Text.TrimEnd(new[] { ' ', ',' });
            lblSummary.Text += "\nTheir total charge amount is " + newCharge.ToString("C2") + ".";

            if (!isNew)
            {
                FillFields();
                ShowEditButtons();
            }
        }

        /// <summary>
        /// Replaces the summary from the constructor and loads the procedure fields and paid amount
        /// from the bundle line alone, since Save writes the same procedure values to every line.
        /// </summary>
        private void FillFields()
        {
            lblSummary.Text = "Editing bundled lines ";
            double newCharge = 0;

            foreach (int lineNum in _lineNumbers)
            {
                if (lineNum != _lineNumbers[_lineNumbers.Count - 1])
                {
                    lblSummary.Text += lineNum + ", ";
                }
                else if (lineNum == _lineNumbers[_lineNumbers.Count - 1])
                {
                    lblSummary.Text = lblSummary.Text.TrimEnd(new[] { ',', ' ' });
                    lblSummary.Text += " and " + lineNum + ".";
                }

                double thisCharge;
                double.TryParse(_claimItem.Oconv("MR2", 299, lineNum), out thisCharge);
                newCharge += thisCharge;
            }

            lblSummary.Text = lblSummary.Text.TrimEnd(new[] { ' ', ',' });
            lblSummary.Text += "\nTheir original total charge amount is " + newCharge.ToString("C2") + ".";

            int lnNmbr = _lineNumbers[0];
            cmbSV202_1.Text = (string)_claimItem.SubValue(322, lnNmbr, 1);
            txtSV202_2.Text = (string)_claimItem.SubValue(322, lnNmbr, 2);
            txtSV202_2Xref.Text = "";
            txtSV202_3.Text = (string)_claimItem.SubValue(322, lnNmbr, 3);
            txtSV202_4.Text = (string)_claimItem.SubValue(322, lnNmbr, 4);
            txtSV202_5.Text = (string)_claimItem.SubValue(322, lnNmbr, 5);
            txtSV202_6.Text = (string)_claimItem.SubValue(322, lnNmbr, 6);
            txtSV202_7.Text = (string)_claimItem.SubValue(322, lnNmbr, 7);

            float amtPaid;
            float.TryParse(_claimItem.Oconv("MR2", 364, lnNmbr), out amtPaid);
            txtAmt.Text = amtPaid.ToString("N2");
        }

        private void ShowEditButtons()
        {
            Text = "Edit Procedure Bundle";
            btnUndo.Visible = true;
            btnEdit.Visible = true;
        }

        /// <summary>
        /// Save keeps only the first two characters of the chosen text, such as "HC", as the stored
        /// qualifier.
        /// </summary>
        private void FillProcedureQual()
        {
            cmbSV202_1.Items.Add("AD - American Dental Association Codes");
            cmbSV202_1.Items.Add("ER - Jurisdiction Specific Codes");
            cmbSV202_1.Items.Add("HC - HFCA Common");
            cmbSV202_1.Items.Add("HP - HIPPS Skilled Nursing Facility Rate");
            cmbSV202_1.Items.Add("IV - HIEC Service Code");
            cmbSV202_1.Items.Add("N4 - Drug code in 5-4-2 format");
            cmbSV202_1.Items.Add("NU - NUBC UB92 Code");
            cmbSV202_1.Items.Add("WK - ABC Code");
        }

        /// <summary>
        /// Everything here changes the shared claim record in place, and Cancel leaves it as it was
        /// only because no other handler writes to it.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            float bundleCharge = 0f;
            int bundleline = _lineNumbers[0];

            foreach (int lineNmbr in _lineNumbers)
            {
                _claimItem.SubValue(322, lineNmbr, 1).StringValue = cmbSV202_1.Text.Length >= 2 ? cmbSV202_1.Text.Substring(0, 2) : cmbSV202_1.Text;
                _claimItem.SubValue(322, lineNmbr, 2).StringValue = txtSV202_2.Text.Trim();
                _claimItem.SubValue(322, lineNmbr, 3).StringValue = txtSV202_3.Text;
                _claimItem.SubValue(322, lineNmbr, 4).StringValue = txtSV202_4.Text;
                _claimItem.SubValue(322, lineNmbr, 5).StringValue = txtSV202_5.Text;
                _claimItem.SubValue(322, lineNmbr, 6).StringValue = txtSV202_6.Text;
                _claimItem.SubValue(322, lineNmbr, 7).StringValue = txtSV202_7.Text;

                if (!_claimItem.Value(329, lineNmbr).StringValue.Contains("526"))
                {
                    int respCount = _claimItem.Value(328, lineNmbr).count;
                    // F3 and 526 go in at the same index, the current count of field 328, so the
                    // two fields stay aligned entry for entry.
                    _claimItem.Insert("F3", 328, lineNmbr, respCount);
                    _claimItem.Insert("526", 329, lineNmbr, respCount);
                }

                if (!_claimItem.Value(330, lineNmbr).StringValue.Contains("M15"))
                {
                    _claimItem.Insert("M15", 330, lineNmbr, _claimItem.Value(330, lineNmbr).count);
                }

                // Only the folded lines get the CO 97 adjustment. The bundle line keeps its charge
                // and gets the OA 94 and CO 45 entries after the loop.
                if(lineNmbr != bundleline)
                {
                    int iCAS;
                    // An existing 97 entry is reused so that saving again overwrites it. Otherwise
                    // the new entry goes one past the last entry of field 360.
                    if (!_claimItem.Value(361, lineNmbr).Locate("97", out iCAS, "AL")) iCAS = _claimItem.Value(360, lineNmbr).count + 1;

                    _claimItem.SubValue(360, lineNmbr, iCAS).StringValue = "CO";
                    _claimItem.SubValue(361, lineNmbr, iCAS).StringValue = "97";

                    float ThisCharge;
                    // Reads the raw field 299 value, not the Oconv form, so bundleCharge is in the
                    // same units as the stored amounts.
                    float.TryParse(_claimItem.Value(299, lineNmbr).StringValue, out ThisCharge);

                    bundleCharge += ThisCharge;

                    _claimItem.SubValue(362, lineNmbr, iCAS).StringValue = _claimItem.Value(299, lineNmbr).StringValue;

                    // Each folded line records the bundle line number and a paid amount of zero.
                    _claimItem.Value(366, lineNmbr).StringValue = _lineNumbers[0].ToString();
                    _claimItem.Value(364, lineNmbr).StringValue = "0";
                }
            }

            int iCAS1;
            // The negative OA 94 moves the folded charges onto the bundle line. For example,
            // folded lines of 3000 and 2000 give -5000.
            if (!_claimItem.Value(361, bundleline).Locate("94", out iCAS1, "AL"))
            {
                iCAS1 = _claimItem.Value(360, bundleline).count + 1;
            }
            _claimItem.SubValue(360, bundleline, iCAS1).StringValue = "OA";
            _claimItem.SubValue(361, bundleline, iCAS1).StringValue = "94";                 
            _claimItem.SubValue(362, bundleline, iCAS1).StringValue = (-bundleCharge).ToString("0");

            float resultAmt;
            float amtPaid;
            float.TryParse(_claimItem.Value(299, bundleline).StringValue, out resultAmt);  
            float.TryParse(txtAmt.Text, out amtPaid);  
            // The entered amount is stored times 100. An entry of 80.00 is stored as "8000".
            _claimItem.Value(364, bundleline).StringValue = (amtPaid * 100).ToString("0");
            // The amount still owed goes to CO 45. For example, a bundle line charge of 10000 plus
            // folded charges of 5000, less an entered payment of 80.00 (8000), gives 7000.
            int bundleAmt = (int)(resultAmt + bundleCharge - (amtPaid * 100));

            bool blnBundleAmt = true;
            int iCAS2;
            if (!_claimItem.Value(361, _lineNumbers[0]).Locate("45", out iCAS2, "AL"))
            {
                blnBundleAmt = false;
                iCAS2 = _claimItem.Value(360, _lineNumbers[0]).count + 1;
            }

            // A positive remainder writes or overwrites CO 45. Zero or less removes an existing 45
            // entry, and with none present nothing is added.
            if (bundleAmt > 0)
            {
                _claimItem.SubValue(360, _lineNumbers[0], iCAS2).StringValue = "CO";
                _claimItem.SubValue(361, _lineNumbers[0], iCAS2).StringValue = "45";
                _claimItem.SubValue(362, _lineNumbers[0], iCAS2).StringValue = bundleAmt.ToString();
            }
            else if (blnBundleAmt)
            {
                _claimItem.SubValue(360, _lineNumbers[0], iCAS2).Del();
                _claimItem.SubValue(361, _lineNumbers[0], iCAS2).Del();
                _claimItem.SubValue(362, _lineNumbers[0], iCAS2).Del();
            }


           
            // Setting DialogResult OK is how the caller learns the bundle was saved, since Close
            // alone leaves it unset.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnUndo_Click(object sender, EventArgs e)
        {
            undo = true;
            Close();
        }

        /// <summary>
        /// The adjustment form works on the bundle line. Its DialogResult is checked right after
        /// Show_Adjustments returns, and this form closes only if it reports OK.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            var frm = new FrmMakeAdjustment();
            frm.Show_Adjustments(_claimItem, _lineNumbers[0], _company);
            if (frm.DialogResult == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Frees the designer's component container before the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Undo and Edit buttons start hidden until ShowEditButtons runs, and
        /// the cross-reference box is hidden and read-only. The summary label holds placeholder
        /// text that the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtSV202_7 = new System.Windows.Forms.TextBox();
            this.txtSV202_2Xref = new System.Windows.Forms.TextBox();
            this.cmbSV202_1 = new System.Windows.Forms.ComboBox();
            this.txtSV202_2 = new System.Windows.Forms.TextBox();
            this.txtSV202_3 = new System.Windows.Forms.TextBox();
            this.txtSV202_6 = new System.Windows.Forms.TextBox();
            this.txtSV202_5 = new System.Windows.Forms.TextBox();
            this.txtSV202_4 = new System.Windows.Forms.TextBox();
            this.lblSV202_7 = new System.Windows.Forms.Label();
            this.lblSV202_1 = new System.Windows.Forms.Label();
            this.lblSV202_2 = new System.Windows.Forms.Label();
            this.lblSV202mod = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtSV202_7
            // 
            this.txtSV202_7.AcceptsReturn = true;
            this.txtSV202_7.BackColor = System.Drawing.SystemColors.Window;
            this.txtSV202_7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_7.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_7.Location = new System.Drawing.Point(180, 136);
            this.txtSV202_7.MaxLength = 80;
            this.txtSV202_7.Name = "txtSV202_7";
            this.txtSV202_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_7.Size = new System.Drawing.Size(344, 22);
            this.txtSV202_7.TabIndex = 41;
            // 
            // txtSV202_2Xref
            // 
            this.txtSV202_2Xref.AcceptsReturn = true;
            this.txtSV202_2Xref.BackColor = System.Drawing.SystemColors.Window;
            this.txtSV202_2Xref.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_2Xref.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_2Xref.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_2Xref.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_2Xref.Location = new System.Drawing.Point(275, 80);
            this.txtSV202_2Xref.MaxLength = 0;
            this.txtSV202_2Xref.Name = "txtSV202_2Xref";
            this.txtSV202_2Xref.ReadOnly = true;
            this.txtSV202_2Xref.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_2Xref.Size = new System.Drawing.Size(337, 22);
            this.txtSV202_2Xref.TabIndex = 32;
            this.txtSV202_2Xref.Visible = false;
            // 
            // cmbSV202_1
            // 
            this.cmbSV202_1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbSV202_1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSV202_1.BackColor = System.Drawing.Color.White;
            this.cmbSV202_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbSV202_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cmbSV202_1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSV202_1.Location = new System.Drawing.Point(180, 50);
            this.cmbSV202_1.Name = "cmbSV202_1";
            this.cmbSV202_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbSV202_1.Size = new System.Drawing.Size(225, 24);
            this.cmbSV202_1.TabIndex = 34;
            // 
            // txtSV202_2
            // 
            this.txtSV202_2.AcceptsReturn = true;
            this.txtSV202_2.BackColor = System.Drawing.Color.White;
            this.txtSV202_2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_2.Location = new System.Drawing.Point(180, 80);
            this.txtSV202_2.MaxLength = 48;
            this.txtSV202_2.Name = "txtSV202_2";
            this.txtSV202_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_2.Size = new System.Drawing.Size(89, 22);
            this.txtSV202_2.TabIndex = 31;
            // 
            // txtSV202_3
            // 
            this.txtSV202_3.AcceptsReturn = true;
            this.txtSV202_3.BackColor = System.Drawing.Color.White;
            this.txtSV202_3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_3.Location = new System.Drawing.Point(180, 108);
            this.txtSV202_3.MaxLength = 2;
            this.txtSV202_3.Name = "txtSV202_3";
            this.txtSV202_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_3.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_3.TabIndex = 36;
            // 
            // txtSV202_6
            // 
            this.txtSV202_6.AcceptsReturn = true;
            this.txtSV202_6.BackColor = System.Drawing.Color.White;
            this.txtSV202_6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_6.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_6.Location = new System.Drawing.Point(288, 108);
            this.txtSV202_6.MaxLength = 2;
            this.txtSV202_6.Name = "txtSV202_6";
            this.txtSV202_6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_6.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_6.TabIndex = 39;
            // 
            // txtSV202_5
            // 
            this.txtSV202_5.AcceptsReturn = true;
            this.txtSV202_5.BackColor = System.Drawing.Color.White;
            this.txtSV202_5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_5.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_5.Location = new System.Drawing.Point(252, 108);
            this.txtSV202_5.MaxLength = 2;
            this.txtSV202_5.Name = "txtSV202_5";
            this.txtSV202_5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_5.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_5.TabIndex = 38;
            // 
            // txtSV202_4
            // 
            this.txtSV202_4.AcceptsReturn = true;
            this.txtSV202_4.BackColor = System.Drawing.Color.White;
            this.txtSV202_4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_4.Location = new System.Drawing.Point(216, 108);
            this.txtSV202_4.MaxLength = 2;
            this.txtSV202_4.Name = "txtSV202_4";
            this.txtSV202_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_4.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_4.TabIndex = 37;
            // 
            // lblSV202_7
            // 
            this.lblSV202_7.AutoSize = true;
            this.lblSV202_7.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_7.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSV202_7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_7.Location = new System.Drawing.Point(42, 139);
            this.lblSV202_7.Name = "lblSV202_7";
            this.lblSV202_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_7.Size = new System.Drawing.Size(132, 16);
            this.lblSV202_7.TabIndex = 40;
            this.lblSV202_7.Text = "Optional Description:";
            // 
            // lblSV202_1
            // 
            this.lblSV202_1.AutoSize = true;
            this.lblSV202_1.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblSV202_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_1.Location = new System.Drawing.Point(87, 53);
            this.lblSV202_1.Name = "lblSV202_1";
            this.lblSV202_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_1.Size = new System.Drawing.Size(79, 16);
            this.lblSV202_1.TabIndex = 33;
            this.lblSV202_1.Text = "Code Type:";
            // 
            // lblSV202_2
            // 
            this.lblSV202_2.AutoSize = true;
            this.lblSV202_2.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSV202_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_2.Location = new System.Drawing.Point(34, 83);
            this.lblSV202_2.Name = "lblSV202_2";
            this.lblSV202_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_2.Size = new System.Drawing.Size(140, 16);
            this.lblSV202_2.TabIndex = 30;
            this.lblSV202_2.Text = "New Procedure Code:";
            this.lblSV202_2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSV202mod
            // 
            this.lblSV202mod.AutoSize = true;
            this.lblSV202mod.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202mod.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202mod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSV202mod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202mod.Location = new System.Drawing.Point(6, 111);
            this.lblSV202mod.Name = "lblSV202mod";
            this.lblSV202mod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202mod.Size = new System.Drawing.Size(168, 16);
            this.lblSV202mod.TabIndex = 35;
            this.lblSV202mod.Text = "Procedure Code Modifiers:";
            this.lblSV202mod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(13, 209);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(537, 209);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // txtAmt
            // 
            this.txtAmt.AcceptsReturn = true;
            this.txtAmt.BackColor = System.Drawing.Color.White;
            this.txtAmt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAmt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAmt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAmt.Location = new System.Drawing.Point(180, 164);
            this.txtAmt.MaxLength = 48;
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAmt.Size = new System.Drawing.Size(89, 22);
            this.txtAmt.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(87, 167);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(87, 16);
            this.label1.TabIndex = 44;
            this.label1.Text = "Paid Amount:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummary.Location = new System.Drawing.Point(42, 9);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(19, 16);
            this.lblSummary.TabIndex = 46;
            this.lblSummary.Text = " X";
            // 
            // btnUndo
            // 
            this.btnUndo.Location = new System.Drawing.Point(94, 209);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(75, 23);
            this.btnUndo.TabIndex = 47;
            this.btnUndo.Text = "Undo Bundling";
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Visible = false;
            this.btnUndo.Click += new System.EventHandler(this.BtnUndo_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(175, 209);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 48;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // frmProcedureBundling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 244);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtSV202_7);
            this.Controls.Add(this.txtSV202_2Xref);
            this.Controls.Add(this.cmbSV202_1);
            this.Controls.Add(this.txtSV202_2);
            this.Controls.Add(this.txtSV202_3);
            this.Controls.Add(this.txtSV202_6);
            this.Controls.Add(this.txtSV202_5);
            this.Controls.Add(this.txtSV202_4);
            this.Controls.Add(this.lblSV202_7);
            this.Controls.Add(this.lblSV202_1);
            this.Controls.Add(this.lblSV202_2);
            this.Controls.Add(this.lblSV202mod);
            this.Name = "frmProcedureBundling";
            this.Text = "New Procedure Bundle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
