/*
 * Edits the claim-level adjustments, claim status codes, supplemental amounts and quantities, and
 * the crossover and priority payer of one claim held in a DynamicArray. Show_Adjustments takes the
 * claim and the company setup, copies the claim's fields into four List<string[]> fields and their
 * matching grids, fills the payer boxes, and then shows the form modally; the Load event then
 * fills the pick lists. Each Add button appends one row to a list and to its grid, and Delete on a
 * grid removes the matching entry from both, so each list and its grid hold the same rows. Save
 * clears the claim's fields, rewrites them from the lists and payer boxes, and closes the form.
 * Closing drops the claim and the lists.
 */
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Adjudication
{

	internal class frmClaimLevelAdjustment
		: Form
	{

        #region Variables

        /// <summary>
        /// Rows of the adjustment grid, as four strings: the group text, the reason text, the
        /// amount text and the quantity text, in grid column order. Fill_Adjustment_Grid always
        /// replaces this list, and CmdTransfer_Click writes it back to fields 205 to 208.
        /// </summary>
        private List<string[]> AdjustmentArray = default;
        /// <summary>
        /// Rows of the status grid, as category text then status text. Fill_Status_grid always
        /// creates it, so AssignClaimLevelCS can read its Count.
        /// </summary>
        private List<string[]> StatusArray = default;
        /// <summary>
        /// Rows of the supplemental amount grid, as type text then amount text. This list is
        /// created only when the claim already has amounts or when the first amount is added, so it
        /// can still be null at Save, which checks for that.
        /// </summary>
        private List<string[]> SuppAmountArray = default;
        /// <summary>
        /// Rows of the supplemental quantity grid, as type text then quantity text. Like
        /// SuppAmountArray, it is created lazily and may be null.
        /// </summary>
        private List<string[]> SuppQtyArray = default;

        /// <summary>
        /// The claim being edited, set by Show_Adjustments. The fill methods read it, Save writes
        /// to it in place, and the Closed handler sets it to null.
        /// </summary>
        private DynamicArray mitemClaim;
        /// <summary>
        /// Company setup whose AdditionalFields entries control the automatic PR 3 rows and the
        /// default claim status.
        /// </summary>
        private HIPAAUtilities.CompanySetup _company;

        private IContainer components;
        public ToolTip ToolTipMain;
        public Button cmdHelp;
        public TextBox txtPercent;
        public Button cmdAdd;
        public TextBox txtAmount;
        public ComboBox cmbReason;
        public ComboBox cmbReasonGroup;
        public Label Label13;
        public Label Label5;
        public Label Label3;
        public Label Label2;
        public Label Label1;
        public GroupBox Frame2;
        public Button cmdAddSuppQty;
        public TextBox txtSuppQty;
        public ComboBox cboSuppQty;
        public Label Label12;
        public Label Label11;
        public GroupBox Frame6;
        public Button cmdAddSuppAmount;
        public TextBox txtSuppAmount;
        public ComboBox cboSuppAmount;
        public Label Label10;
        public Label Label9;
        public GroupBox Frame1;
        public TextBox txtPPID;
        public ComboBox cboPPIDType;
        public ComboBox cboPPName;
        private Label _Label8_1;
        private Label _Label7_1;
        private Label _Label6_1;
        public GroupBox Frame5;
        public TextBox txtTTID;
        public ComboBox cboTTIDType;
        public ComboBox cboTTPayer;
        private Label _Label8_0;
        private Label _Label7_0;
        private Label _Label6_0;
        public GroupBox Frame3;
        public Button cmdCancel;
        public Button cmdTransfer;
        public Button cmdAddStatus;
        public ComboBox cmbStatus;
        public ComboBox cmbStatusCategory;
        public Label Label17;
        public Label Label18;
        public GroupBox Frame4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private DataGridView dgvAdjustments;
        private DataGridView dgvSuppQty;
        private DataGridView dgvSuppAmt;
        private DataGridView dgvStatus;
        private DataGridViewTextBoxColumn colCS_Category;
        private DataGridViewTextBoxColumn colCS_ClaimStatus;
        private DataGridViewTextBoxColumn colSQty_TypeQuantity;
        private DataGridViewTextBoxColumn colSQty_Quantity;
        private DataGridViewTextBoxColumn colSAmt_TypeAmount;
        private DataGridViewTextBoxColumn colSAmt;
        private DataGridViewTextBoxColumn colAdj_GroupCode;
        private DataGridViewTextBoxColumn colAdj_Reason;
        private DataGridViewTextBoxColumn colAdj_Amount;
        private DataGridViewTextBoxColumn colAdj_Quantity;

        #endregion

        #region Control Events

        private void CmdAdd_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            Add_Adjustment();
        }

        private void CmdAddStatus_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            AddStatus();
        }

        /// <summary>
        /// Appends the two status combo texts as one row and then clears both combos. With validate
        /// false, the empty-text checks are skipped, so AssignClaimLevelCS can add whatever the
        /// combos show after its defaults are applied.
        /// </summary>
        private void AddStatus(bool validate = true)
        {
            if (validate)
            {
                if (cmbStatus.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("You have to assign an Adjustment Reason Group", Application.ProductName);
                    return;
                }
                if (cmbStatusCategory.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("You have to give an Adjustment Reason", Application.ProductName);
                    return;
                }
            }

            if (StatusArray == null)
            {
                StatusArray = new List<string[]>();
            }

            // Category first, then status, to match the column order of dgvStatus; ListIndex
            // relies on that order.
            var Item = new string[2];
            Item[0] = cmbStatusCategory.Text;
            Item[1] = cmbStatus.Text;

            StatusArray.Add(Item);

            _ = dgvStatus.Rows.Add(Item);

            cmbStatusCategory.Text = "";
            cmbStatus.Text = "";
        }

        /// <summary>
        /// Adds one supplemental amount after checking for a type, a non-blank amount and a number
        /// in the current culture. Any exception is logged, not shown to the user.
        /// </summary>
        private void CmdAddSuppAmount_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                if (cboSuppAmount.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("You have to indicate the Type of Amount", Application.ProductName);
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtSuppAmount.Text))
                {
                    HIPAAMessageBox.ShowWarning("You have to give an Amount", Application.ProductName);
                    return;
                }
                if (!double.TryParse(txtSuppAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture.NumberFormat, out var result))
                {
                    HIPAAMessageBox.ShowWarning("Amounts have to be numeric", Application.ProductName);
                    return;
                }

                if (SuppAmountArray == null)
                {
                    SuppAmountArray = new List<string[]>();
                }

                var Item = new string[2];
                Item[0] = cboSuppAmount.Text;
                // The parsed value is stored re-formatted with N2, not as typed; for example,
                // "12.5" becomes "12.50" in a culture that uses a dot for decimals.
                Item[1] = result.ToString("N2");

                SuppAmountArray.Add(Item);

                _ = dgvSuppAmt.Rows.Add(Item);

                cboSuppAmount.Text = "";
                txtSuppAmount.Text = "";
            }
            catch (Exception ex)
            {
                Classes.Log835.GetLog().ErrorMessage("Error while adding supplemental amount.\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adds one supplemental quantity after the same checks as amounts. Unlike amounts, the
        /// quantity is stored exactly as it was typed.
        /// </summary>
        private void CmdAddSuppQty_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (cboSuppQty.Text == "")
            {
                HIPAAMessageBox.ShowWarning("You have to indicate the Type of Quantity", Application.ProductName);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtSuppQty.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to give a Quantity", Application.ProductName);
                return;
            }
            if (!double.TryParse(txtSuppQty.Text, NumberStyles.Number, CultureInfo.CurrentCulture.NumberFormat, out var result))
            {
                HIPAAMessageBox.ShowWarning("Quantities have to be numeric", Application.ProductName);
                return;
            }

            if (SuppQtyArray == null)
            {
                SuppQtyArray = new List<string[]>();
            }

            var Item = new string[2];
            Item[0] = cboSuppQty.Text;
            Item[1] = txtSuppQty.Text;

            SuppQtyArray.Add(Item);

            _ = dgvSuppQty.Rows.Add(Item);

            cboSuppQty.Text = "";
            txtSuppQty.Text = "";
        }

        private void CmdCancel_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            Close();
        }

        /// <summary>
        /// Saves the form back into mitemClaim. Each multi-value field is emptied first and then
        /// rebuilt from position 1, so deleted rows do not survive. Any exception is shown in a
        /// message box and the form stays open.
        /// </summary>
        private void CmdTransfer_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // Field 209 gets the current time through the "D" conversion of Iconv.
                mitemClaim.Iconv(DateTime.Now.ToString(), "D", new int[] { 209 });

                mitemClaim.Field(205).StringValue = "";
                mitemClaim.Field(206).StringValue = "";
                mitemClaim.Field(207).StringValue = "";
                mitemClaim.Field(208).StringValue = "";
                int i = 1;
                // AdjustmentArray and StatusArray are read without a null check; both are set by
                // Show_Adjustments before the form is shown.
                foreach (string[] Adjustment in AdjustmentArray)
                {
                    // Grid texts begin with a code followed by a space, so the first token is the
                    // code. For example, "PR  ..." is stored as "PR".
                    mitemClaim.Value(205, i).StringValue = Adjustment[0].Split(' ')[0];
                    mitemClaim.Value(206, i).StringValue = Adjustment[1].Split(' ')[0];
                    // The amount text goes through the MR2 input conversion into field 207, value
                    // i.
                    mitemClaim.Iconv(Adjustment[2], "MR2", new int[]
                    {
                        207,
                        i
                    });
                    mitemClaim.Value(208, i).StringValue = Adjustment[3];
                    i++;
                }

                mitemClaim.Field(6).StringValue = "";
                mitemClaim.Field(7).StringValue = "";
                i = 1;
                foreach (string[] cs in StatusArray)
                {
                    mitemClaim.Value(6, i).StringValue = cs[0].Split(' ')[0];
                    mitemClaim.Value(7, i).StringValue = cs[1].Split(' ')[0];
                    i++;
                }

                mitemClaim.Field(215).StringValue = "";
                // The crossover payer is written only when a name is chosen, and only together
                // with its ID type and ID. When a part is missing, the method returns before
                // Close, so the user can correct it; the fields rewritten above stay rewritten in
                // mitemClaim.
                if (cboTTPayer.Text != "")
                {
                    if (cboTTIDType.Text == "" || txtTTID.Text == "")
                    {
                        HIPAAMessageBox.ShowWarning("You need to have the Crossover Payer's ID and ID type. Please Correct", Application.ProductName);
                        return;
                    }
                    mitemClaim.Value(215, 1).StringValue = cboTTPayer.Text;
                    // Only the code is kept from the ID type text; for example, "AD  BCBS Code"
                    // becomes "AD".
                    mitemClaim.Value(215, 2).StringValue = cboTTIDType.Text.Split(' ')[0];
                    mitemClaim.Value(215, 3).StringValue = txtTTID.Text;
                }

                mitemClaim.Field(216).StringValue = "";
                // The priority payer follows the same rule as the crossover payer, using values 1
                // to 3 of field 216.
                if (cboPPName.Text != "")
                {
                    if (cboPPIDType.Text == "" || txtPPID.Text == "")
                    {
                        HIPAAMessageBox.ShowWarning("You need to have the Priority Payer's ID and ID type. Please Correct", Application.ProductName);
                        return;
                    }
                    mitemClaim.Value(216, 1).StringValue = cboPPName.Text;
                    mitemClaim.Value(216, 2).StringValue = cboPPIDType.Text.Split(' ')[0];
                    mitemClaim.Value(216, 3).StringValue = txtPPID.Text;
                }

                mitemClaim.Field(217).StringValue = "";
                if (SuppAmountArray != null)
                {
                    for (int i2 = 0; i2 < SuppAmountArray.Count; i2++)
                    {
                        string[] AmountItem = SuppAmountArray[i2];
                        // Each amount takes one value of field 217, with the code in subvalue 1
                        // and the converted amount in subvalue 2; i2 + 1 turns the list's 0-based
                        // index into the claim's 1-based position.
                        mitemClaim.SubValue(217, i2 + 1, 1).StringValue = AmountItem[0].Split(' ')[0];
                        mitemClaim.Iconv(AmountItem[1], "MR2", new int[3]
                        {
                            217,
                            i2 + 1,
                            2
                        });
                    }
                }

                mitemClaim.Field(218).StringValue = "";
                if (SuppQtyArray != null)
                {
                    for (int k = 0; k < SuppQtyArray.Count; k++)
                    {
                        string[] QtyItem = SuppQtyArray[k];
                        // Quantities use the same value and subvalue layout in field 218, but the
                        // quantity text is stored without conversion.
                        mitemClaim.SubValue(218, k + 1, 1).StringValue = QtyItem[0].Split(' ')[0];
                        mitemClaim.SubValue(218, k + 1, 2).StringValue = QtyItem[1];
                    }
                }

                // The form closes only when every step succeeds.
                Close();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Runs when ShowDialog first shows the form, which is after Show_Adjustments has filled
        /// the grids. It fills the reason and status combos from Dictionaries835 and adds fixed
        /// code lists to the ID type and supplemental type boxes.
        /// </summary>
        private void FrmClaimLevelAdjustment_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            Cursor = Cursors.WaitCursor;

            DictionariesMethods.FillComboBox(cmbReasonGroup, Dictionaries835.AdjustmentReasonGroup);
            DictionariesMethods.FillComboBox(cmbReason, Dictionaries835.AdjustmentReason);
            DictionariesMethods.FillComboBox(cmbStatusCategory, Dictionaries835.ClaimStatusCategoryCode);
            DictionariesMethods.FillComboBox(cmbStatus, Dictionaries835.ClaimStatusCode);

            cboTTIDType.Items.Add("AD  BCBS Code");
            cboPPIDType.Items.Add("AD  BCBS Code");
            cboTTIDType.Items.Add("FI  Fed. Tax ID");
            cboPPIDType.Items.Add("FI  Fed. Tax ID");
            cboTTIDType.Items.Add("NI  NAIC ID");
            cboPPIDType.Items.Add("NI  NAIC ID");
            cboTTIDType.Items.Add("PP Pharmacy Processor Number");
            cboPPIDType.Items.Add("PP Pharmacy Processor Number");
            cboTTIDType.Items.Add("XV  HCFA ID");
            cboPPIDType.Items.Add("XV  HCFA ID");
            // Payer names come from values 2 up to the count of field 80, so value 1 is never
            // offered. Both payer boxes get the same names.
            for (int i = 2; i <= Convert.ToInt32(mitemClaim.Field(80).count); i++)
            {
                cboTTPayer.Items.Add(mitemClaim.Value(80, i).StringValue);
                cboPPName.Items.Add(mitemClaim.Value(80, i).StringValue);
            }

            // Each item begins with its code and a space, which Save takes back with Split('
            // ')[0].
            cboSuppQty.Items.Add("CA Covered - Actual");
            cboSuppQty.Items.Add("CD Co - insured - Actual");
            cboSuppQty.Items.Add("LA Life-time Reserve - Actual");
            cboSuppQty.Items.Add("LE Life-time Reserve - Estimated");
            cboSuppQty.Items.Add("NA Number of Non-covered Days");
            cboSuppQty.Items.Add("NE Non - Covered - Estimated");
            cboSuppQty.Items.Add("NR Not Replaced Blood Units");
            cboSuppQty.Items.Add("OU Outlier Days");
            cboSuppQty.Items.Add("PS Prescription");
            cboSuppQty.Items.Add("VS Visits");
            cboSuppQty.Items.Add("ZK Medicare or Medicaid-Category 1");
            cboSuppQty.Items.Add("ZL Medicare or Medicaid-Category 2");
            cboSuppQty.Items.Add("ZM Medicare or Medicaid-Category 3");
            cboSuppQty.Items.Add("ZN Medicare or Medicaid-Category 4");
            cboSuppQty.Items.Add("ZO Medicare or Medicaid-Category 5");

            cboSuppAmount.Items.Add("AU Coverage Amount");
            cboSuppAmount.Items.Add("D8 Discount Amount");
            cboSuppAmount.Items.Add("DY Per Day Limit");
            cboSuppAmount.Items.Add("F5 Patient Amount Paid");
            cboSuppAmount.Items.Add("I Interest");
            cboSuppAmount.Items.Add("NL Negative Ledger Balance");
            cboSuppAmount.Items.Add("T Tax");
            cboSuppAmount.Items.Add("T2 Total Claim Before Taxes");
            cboSuppAmount.Items.Add("ZK Medicare or Medicaid-Category 1");
            cboSuppAmount.Items.Add("ZL Medicare or Medicaid-Category 2");
            cboSuppAmount.Items.Add("ZM Medicare or Medicaid-Category 3");
            cboSuppAmount.Items.Add("ZN Medicare or Medicaid-Category 4");
            cboSuppAmount.Items.Add("ZO Medicare or Medicaid-Category 5");
            cboSuppAmount.Items.Add("ZZ Mutually Defined");

            Cursor = Cursors.Default;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// The entry point. It stores the claim and company, fills the four grids and the payer
        /// boxes from the claim, and blocks in ShowDialog until the form closes. Because Save edits
        /// ClaimItem in place, the caller sees the changes on the same object. Cancel only closes
        /// the form, so the claim is left untouched.
        /// </summary>
        public void Show_Adjustments(DynamicArray ClaimItem, HIPAAUtilities.CompanySetup company)
        {
            mitemClaim = ClaimItem;
            _company = company;

            Fill_Adjustment_Grid();
            Fill_Status_grid();
            Fill_SupplAmt_grid();
            Fill_SupplQty_grid();

            Fill_Crossover_Priority_Payer();

            _ = ShowDialog();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Rebuilds AdjustmentArray and the grid from fields 205 to 208, showing each code with its
        /// dictionary description. When the claim has no adjustments and PM_SubtractPrevPayments is
        /// not "0", it adds automatic PR 3 rows from fields 132 and 133 instead. Errors are shown
        /// in a message box.
        /// </summary>
        private void Fill_Adjustment_Grid()
        {
            try
            {
                double TotalAmount = 0;

                int AdjCount = mitemClaim.Field(205).count;
                this.AdjustmentArray = new List<string[]>();

                if (AdjCount > 0)
                {
                    for (int i = 1; i <= AdjCount; i++)
                    {
                        var Item = new string[4];

                        string GroupRef = mitemClaim.Value(205, i).StringValue;
                        string ReasonRef = mitemClaim.Value(206, i).StringValue;

                        // Two spaces separate the code from the lookup text; Save needs only the
                        // part before the first space.
                        Item[0] = GroupRef + "  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, GroupRef);
                        Item[1] = ReasonRef + "  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, ReasonRef);

                        double.TryParse(mitemClaim.Value(207, i).StringValue, out double amount);
                        TotalAmount += amount;

                        // The displayed amount is the MR2 output conversion of field 207, value i.
                        Item[2] = mitemClaim.Oconv("MR2", new int[] { 207, i });
                        Item[3] = mitemClaim.Value(208, i).StringValue;

                        AdjustmentArray.Add(Item);
                        int rowIndex = dgvAdjustments.Rows.Add(Item);

                        // An existing PR 3 row is shaded and tagged "auto" only while
                        // PM_SubtractPrevPayments is not "0"; the tag is what keeps the row from
                        // being deleted.
                        if (GroupRef == "PR" && ReasonRef == "3" && !_company.AdditionalFields["PM_SubtractPrevPayments"].Equals("0"))
                        {
                            this.dgvAdjustments.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Gainsboro;
                            this.dgvAdjustments.Rows[rowIndex].Tag = "auto";
                        }
                    }
                } 
                else
                {
                    // A setting of "0" means no automatic rows are made when the claim has no
                    // adjustments.
                    if (_company.AdditionalFields["PM_SubtractPrevPayments"].Equals("0"))
                        return;

                    // Add Auto Copay Adjustments. If we are subtracting payments and copays are not captured

                    if (mitemClaim.Field(132).Locate("F5", out int Row, "AL") && int.TryParse(mitemClaim.Value(133, Row).StringValue, out int Copay))
                    {
                        // Row is the position where Locate found "F5" in field 132, and value Row
                        // of field 133 must parse as an int. That int is divided by 100; for
                        // example, 2500 becomes "25.00". The quantity cell is left null.
                        var Item = new string[4];
                        Item[0] = "PR  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, "PR");
                        Item[1] = "3  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, "3");
                        Item[2] = ((double)Copay / 100).ToString("N2");

                        AdjustmentArray.Add(Item);
                        int rowIndex = dgvAdjustments.Rows.Add(Item);
                        this.dgvAdjustments.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Gainsboro;
                        this.dgvAdjustments.Rows[rowIndex].Tag = "auto";
                    }

                    // Add Auto Coninsurance Adjustments. If we are subtracting payments and coinsurance are not captured

                    if (mitemClaim.Field(132).Locate("F3", out Row, "AL") && int.TryParse(mitemClaim.Value(133, Row).StringValue, out int Coninsurance))
                    {
                        // The "F3" entry adds a second PR 3 row in the same way, so a claim with
                        // both entries gets two shaded rows.
                        var Item = new string[4];
                        Item[0] = "PR  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, "PR");
                        Item[1] = "3  " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, "3");
                        Item[2] = ((double)Coninsurance / 100).ToString("N2");

                        AdjustmentArray.Add(Item);
                        int rowIndex = dgvAdjustments.Rows.Add(Item);
                        this.dgvAdjustments.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Gainsboro;
                        this.dgvAdjustments.Rows[rowIndex].Tag = "auto";
                    }
                }
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(exc.Message, exc.GetType().ToString());
            }
        }

        /// <summary>
        /// Rebuilds StatusArray and the status grid from fields 6 and 7, value by value, with a
        /// single space between each code and its description.
        /// </summary>
        private void Fill_Status_grid()
        {
            try
            {
                this.StatusArray = new List<string[]>();
                int StatusCount = mitemClaim.Field(6).count;
                if (StatusCount > 0)
                {
                    for (int i = 1; i <= StatusCount; i++)
                    {
                        var Item = new string[2];

                        Item[0] = mitemClaim.Value(6, i).StringValue + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.ClaimStatusCategoryCode, mitemClaim.Value(6, i).StringValue);
                        Item[1] = mitemClaim.Value(7, i).StringValue + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.ClaimStatusCode, mitemClaim.Value(7, i).StringValue);

                        this.StatusArray.Add(Item);
                        _ = this.dgvStatus.Rows.Add(Item);
                    }
                }
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(exc.Message, exc.GetType().ToString());
            }
        }

        /// <summary>
        /// Fills the supplemental amount grid from field 217. Subvalue 1 is the qualifier and
        /// subvalue 2 is the amount shown through MR2. Errors are logged, not shown.
        /// </summary>
        private void Fill_SupplAmt_grid()
        {
            string Qualifier = string.Empty;

            try
            {
                int AmountCount = mitemClaim.Field(217).count;
                if (AmountCount > 0)
                {
                    this.SuppAmountArray = new List<string[]>();

                    for (int i = 1; i <= AmountCount; i++)
                    {
                        var Item = new string[2];

                        Qualifier = mitemClaim.SubValue(217, i, 1).StringValue;

                        Item[0] = Qualifier + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AmountQualifier, Qualifier);
                        Item[1] = mitemClaim.Oconv("MR2", new int[3] { 217, i, 2 });

                        this.SuppAmountArray.Add(Item);
                        _ = this.dgvSuppAmt.Rows.Add(Item);
                    }
                }
            }
            catch (Exception ex)
            {
                HIPAAClaimPaymentMaster.Classes.Log835.GetLog().ErrorMessage("Error while filling supplemental amounts.\n" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the supplemental quantity grid from field 218, with subvalue 2 copied as raw text.
        /// Errors are logged.
        /// </summary>
        private void Fill_SupplQty_grid()
        {
            string Qualifier = string.Empty;

            try
            {
                int QtyCount = mitemClaim.Field(218).count;
                if (QtyCount > 0)
                {
                    this.SuppQtyArray = new List<string[]>();

                    for (int i = 1; i <= QtyCount; i++)
                    {
                        var Item = new string[2];

                        Qualifier = mitemClaim.SubValue(218, i, 1).StringValue;

                        Item[0] = Qualifier + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, Qualifier);
                        Item[1] = mitemClaim.SubValue(218, i, 2).StringValue;

                        this.SuppQtyArray.Add(Item);
                        _ = this.dgvSuppQty.Rows.Add(Item);
                    }
                }
            }
            catch (Exception ex)
            {
                HIPAAClaimPaymentMaster.Classes.Log835.GetLog().ErrorMessage("Error while filling supplemental quantity.\n" + ex.Message);
            }
        }

        /// <summary>
        /// Copies values 1 to 3 of fields 215 and 216 into the payer boxes as plain text. The ID
        /// type boxes then show the stored code alone, which Save's Split keeps unchanged.
        /// </summary>
        private void Fill_Crossover_Priority_Payer()
		{
			this.cboTTPayer.Text = this.mitemClaim.Value(215, 1).StringValue;
			this.cboTTIDType.Text = this.mitemClaim.Value(215, 2).StringValue;
			this.txtTTID.Text = this.mitemClaim.Value(215, 3).StringValue;
			this.cboPPName.Text = this.mitemClaim.Value(216, 1).StringValue;
			this.cboPPIDType.Text = this.mitemClaim.Value(216, 2).StringValue;
			this.txtPPID.Text = this.mitemClaim.Value(216, 3).StringValue;
		}

		/// <summary>
		/// Drops the claim and all four lists when the form closes. Show_Adjustments must be called
		/// again before the form can be used.
		/// </summary>
		private void FrmClaimLevelAdjustment_Closed(System.Object eventSender, System.EventArgs eventArgs)
		{
			this.AdjustmentArray = null;
			this.StatusArray = null;
			this.mitemClaim = null;
            this.SuppAmountArray = null;
            this.SuppQtyArray = null;
		}

		/// <summary>
		/// Adds one adjustment from either a dollar amount or a percentage, never both; the checks
		/// run in order and stop at the first failure. After the row is added, AssignClaimLevelCS
		/// may add a default status row.
		/// </summary>
		private void Add_Adjustment()
        {
            if (string.IsNullOrWhiteSpace(this.txtAmount.Text) && string.IsNullOrWhiteSpace(this.txtPercent.Text))
            {
                HIPAAMessageBox.ShowWarning("You have to enter an Adjustment Amount", Application.ProductName);
                return;
            }
            if (this.cmbReasonGroup.Text == "")
            {
                HIPAAMessageBox.ShowWarning("You have to assign an Adjustment Reason Group", Application.ProductName);
                return;
            }
            if (this.cmbReason.Text == "")
            {
                HIPAAMessageBox.ShowWarning("You have to give an Adjustment Reason", Application.ProductName);
                return;
            }
            if (this.txtAmount.Text != "" && this.txtPercent.Text != "")
            {
                HIPAAMessageBox.ShowWarning("You can either subract an Amount or a Percentage, but not both", Application.ProductName);
                return;
            }
            // The amount box is parsed when it has text; otherwise the percent box is parsed.
            if (!double.TryParse(this.txtAmount.Text != "" ? this.txtAmount.Text : this.txtPercent.Text, out _))
            {
                HIPAAMessageBox.ShowWarning("Amounts and percentages have to be numeric", Application.ProductName);
                return;
            }

            if (AdjustmentArray == null)
            {
                AdjustmentArray = new List<string[]>();
            }

            var Item = new string[4];
            Item[0] = this.cmbReasonGroup.Text;
            Item[1] = this.cmbReason.Text;

            if (this.txtAmount.Text != "")
            {
                Item[2] = Convert.ToDouble(this.txtAmount.Text).ToString("N2");
            }
            else if (this.txtPercent.Text != "")
            {
                // A percentage is applied to the MR2 output of field 111. For example, if field
                // 111 shows "200.00" and the percent is 15, the result is 200 * 15 / 100 =
                // "30.00".
                Item[2] = ((Convert.ToDouble(mitemClaim.Oconv("MR2", new int[] { 111 }))) * (double.Parse(this.txtPercent.Text)) / 100).ToString("N2");
            }

            AdjustmentArray.Add(Item);
            _ = this.dgvAdjustments.Rows.Add(Item);

            this.cmbReasonGroup.Text = "";
            this.cmbReason.Text = "";
            this.txtAmount.Text = "";
            this.txtPercent.Text = "";

            AssignClaimLevelCS();
        }

        /// <summary>
        /// Adds a single default status row only when there is no status yet. It uses the company's
        /// PM_ClaimStatusCategory and PM_ClaimStatus when PM_Def is "1", and otherwise "F1" and
        /// "3", passing each through StringFunc.FindIndex on its combo before AddStatus(false).
        /// </summary>
        private void AssignClaimLevelCS()
        {
            if (this.StatusArray.Count == 0)
            {
                // Default Assigment for Claim Level

                if (_company != null && _company.AdditionalFields["PM_Def"].Equals("1"))
                {
                    StringFunc.FindIndex(this.cmbStatusCategory, _company.AdditionalFields["PM_ClaimStatusCategory"]);
                    StringFunc.FindIndex(this.cmbStatus, _company.AdditionalFields["PM_ClaimStatus"]);
                }
                else
                {
                    StringFunc.FindIndex(this.cmbStatusCategory, "F1");
                    StringFunc.FindIndex(this.cmbStatus, "3");
                }

                AddStatus(false);
            }
        }

        #endregion

        #region Render Events

        /// <summary>
        /// Delete removes the selected row from the grid and its entry from AdjustmentArray. Rows
        /// whose Tag is set, which are the automatic "auto" rows, are kept.
        /// </summary>
        private void DgvAdjustments_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.dgvAdjustments.SelectedRows.Count == 0)
                {
                    return;
                }

                if (this.dgvAdjustments.SelectedRows[0].Tag != null)
                {
                    // Autogenerated rows cannot be deleted
                    return;
                }

                int index = this.dgvAdjustments.SelectedRows[0].Index;
                // A column sort reorders the grid rows but not the list, so the list entry is
                // found by the row's values.
                this.AdjustmentArray.RemoveAt(ListIndex(this.AdjustmentArray, this.dgvAdjustments.Rows[index]));
                this.dgvAdjustments.Rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// Delete removes the selected status row. No rows are protected, so every status can be
        /// removed; a later adjustment add then brings back the default status.
        /// </summary>
        private void DgvStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.dgvStatus.SelectedRows.Count == 0)
                {
                    return;
                }

                // As for adjustments, the StatusArray entry is found by the row's values.
                int index = this.dgvStatus.SelectedRows[0].Index;
                this.StatusArray.RemoveAt(ListIndex(this.StatusArray, this.dgvStatus.Rows[index]));
                this.dgvStatus.Rows.RemoveAt(index);
            }
        }

        private void DgvSuppAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.dgvSuppAmt.SelectedRows.Count == 0)
                {
                    return;
                }

                // The grid row and the SuppAmountArray entry with the row's values are removed
                // together.
                int index = this.dgvSuppAmt.SelectedRows[0].Index;
                this.SuppAmountArray.RemoveAt(ListIndex(this.SuppAmountArray, this.dgvSuppAmt.Rows[index]));
                this.dgvSuppAmt.Rows.RemoveAt(index);
            }
        }

        private void DgvSuppQty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.dgvSuppQty.SelectedRows.Count == 0)
                {
                    return;
                }

                // The grid row and the SuppQtyArray entry with the row's values are removed together.
                int index = this.dgvSuppQty.SelectedRows[0].Index;
                this.SuppQtyArray.RemoveAt(ListIndex(this.SuppQtyArray, this.dgvSuppQty.Rows[index]));
                this.dgvSuppQty.Rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// The position in list of the entry that row shows. Each row is added from its entry, so
        /// the cells hold the entry's values in order.
        /// </summary>
        private static int ListIndex(List<string[]> list, DataGridViewRow row) =>
            list.FindIndex(item => item.SequenceEqual(row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value as string)));

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls and then fills the Label6 to Label8 arrays. The arrays already exist
        /// at this point because field initializers run before the constructor body.
        /// </summary>
        public frmClaimLevelAdjustment() 
        {
            InitializeComponent();
            InitializeLabel8();
            InitializeLabel7();
            InitializeLabel6();
        }

        /// <summary>
        /// Disposes the form and the components container through Dispose(true).
        /// </summary>
        private void ReleaseResources(System.Object eventSender, System.EventArgs eventArgs) =>
            this.Dispose(true);

        /// <summary>
        /// Disposes the components container, which owns ToolTipMain, before the base form releases
        /// its controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Designer layout. It creates the controls, places them in the tabs and frames, and wires
        /// the Click, KeyDown, Load and Closed handlers that the methods above depend on. The grid
        /// column order set here must match the order of the arrays in the lists.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.ToolTipMain = new ToolTip(components);
            this.cmdHelp = new Button();
            this.Frame2 = new GroupBox();
            this.dgvAdjustments = new DataGridView();
            this.colAdj_GroupCode = new DataGridViewTextBoxColumn();
            this.colAdj_Reason = new DataGridViewTextBoxColumn();
            this.colAdj_Amount = new DataGridViewTextBoxColumn();
            this.colAdj_Quantity = new DataGridViewTextBoxColumn();
            this.txtPercent = new TextBox();
            this.cmdAdd = new Button();
            this.txtAmount = new TextBox();
            this.cmbReason = new ComboBox();
            this.cmbReasonGroup = new ComboBox();
            this.Label13 = new Label();
            this.Label5 = new Label();
            this.Label3 = new Label();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Frame6 = new GroupBox();
            this.dgvSuppQty = new DataGridView();
            this.colSQty_TypeQuantity = new DataGridViewTextBoxColumn();
            this.colSQty_Quantity = new DataGridViewTextBoxColumn();
            this.cmdAddSuppQty = new Button();
            this.txtSuppQty = new TextBox();
            this.cboSuppQty = new ComboBox();
            this.Label12 = new Label();
            this.Label11 = new Label();
            this.Frame1 = new GroupBox();
            this.dgvSuppAmt = new DataGridView();
            this.colSAmt_TypeAmount = new DataGridViewTextBoxColumn();
            this.colSAmt = new DataGridViewTextBoxColumn();
            this.cmdAddSuppAmount = new Button();
            this.txtSuppAmount = new TextBox();
            this.cboSuppAmount = new ComboBox();
            this.Label10 = new Label();
            this.Label9 = new Label();
            this.Frame5 = new GroupBox();
            this.txtPPID = new TextBox();
            this.cboPPIDType = new ComboBox();
            this.cboPPName = new ComboBox();
            this._Label8_1 = new Label();
            this._Label7_1 = new Label();
            this._Label6_1 = new Label();
            this.Frame3 = new GroupBox();
            this.txtTTID = new TextBox();
            this.cboTTIDType = new ComboBox();
            this.cboTTPayer = new ComboBox();
            this._Label8_0 = new Label();
            this._Label7_0 = new Label();
            this._Label6_0 = new Label();
            this.cmdCancel = new Button();
            this.cmdTransfer = new Button();
            this.Frame4 = new GroupBox();
            this.dgvStatus = new DataGridView();
            this.colCS_Category = new DataGridViewTextBoxColumn();
            this.colCS_ClaimStatus = new DataGridViewTextBoxColumn();
            this.cmdAddStatus = new Button();
            this.cmbStatus = new ComboBox();
            this.cmbStatusCategory = new ComboBox();
            this.Label17 = new Label();
            this.Label18 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.Frame2.SuspendLayout();
            ((ISupportInitialize)this.dgvAdjustments).BeginInit();
            this.Frame6.SuspendLayout();
            ((ISupportInitialize)this.dgvSuppQty).BeginInit();
            this.Frame1.SuspendLayout();
            ((ISupportInitialize)this.dgvSuppAmt).BeginInit();
            this.Frame5.SuspendLayout();
            this.Frame3.SuspendLayout();
            this.Frame4.SuspendLayout();
            ((ISupportInitialize)this.dgvStatus).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            this.cmdHelp.BackColor = SystemColors.Control;
            this.cmdHelp.Cursor = Cursors.Default;
            this.cmdHelp.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdHelp.ForeColor = SystemColors.ControlText;
            this.cmdHelp.Location = new Point(320, 568);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.RightToLeft = RightToLeft.No;
            this.cmdHelp.Size = new Size(57, 25);
            this.cmdHelp.TabIndex = 51;
            this.cmdHelp.Text = "&Help";
            this.cmdHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdHelp.UseVisualStyleBackColor = false;
            // 
            // Frame2
            // 
            this.Frame2.BackColor = SystemColors.Control;
            this.Frame2.Controls.Add(this.dgvAdjustments);
            this.Frame2.Controls.Add(this.txtPercent);
            this.Frame2.Controls.Add(this.cmdAdd);
            this.Frame2.Controls.Add(this.txtAmount);
            this.Frame2.Controls.Add(this.cmbReason);
            this.Frame2.Controls.Add(this.cmbReasonGroup);
            this.Frame2.Controls.Add(this.Label13);
            this.Frame2.Controls.Add(this.Label5);
            this.Frame2.Controls.Add(this.Label3);
            this.Frame2.Controls.Add(this.Label2);
            this.Frame2.Controls.Add(this.Label1);
            this.Frame2.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame2.ForeColor = SystemColors.ControlText;
            this.Frame2.Location = new Point(5, -5);
            this.Frame2.Name = "Frame2";
            this.Frame2.RightToLeft = RightToLeft.No;
            this.Frame2.Size = new Size(705, 257);
            this.Frame2.TabIndex = 2;
            this.Frame2.TabStop = false;
            // 
            // dgvAdjustments
            // 
            this.dgvAdjustments.AllowUserToAddRows = false;
            this.dgvAdjustments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdjustments.Columns.AddRange(new DataGridViewColumn[] {
            this.colAdj_GroupCode,
            this.colAdj_Reason,
            this.colAdj_Amount,
            this.colAdj_Quantity});
            this.dgvAdjustments.Location = new Point(0, 116);
            this.dgvAdjustments.Name = "dgvAdjustments";
            this.dgvAdjustments.ReadOnly = true;
            this.dgvAdjustments.RowHeadersVisible = false;
            this.dgvAdjustments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAdjustments.Size = new Size(705, 141);
            this.dgvAdjustments.TabIndex = 51;
            this.dgvAdjustments.KeyDown += DgvAdjustments_KeyDown;
            // 
            // colAdj_GroupCode
            // 
            this.colAdj_GroupCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colAdj_GroupCode.HeaderText = "Adj. Group Code";
            this.colAdj_GroupCode.Name = "colAdj_GroupCode";
            this.colAdj_GroupCode.ReadOnly = true;
            // 
            // colAdj_Reason
            // 
            this.colAdj_Reason.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colAdj_Reason.HeaderText = "Adj. Reason";
            this.colAdj_Reason.Name = "colAdj_Reason";
            this.colAdj_Reason.ReadOnly = true;
            // 
            // colAdj_Amount
            // 
            this.colAdj_Amount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N2";
            this.colAdj_Amount.DefaultCellStyle = dataGridViewCellStyle1;
            this.colAdj_Amount.HeaderText = "Adj. Amount";
            this.colAdj_Amount.Name = "colAdj_Amount";
            this.colAdj_Amount.ReadOnly = true;
            this.colAdj_Amount.Width = 102;
            // 
            // colAdj_Quantity
            // 
            this.colAdj_Quantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.colAdj_Quantity.HeaderText = "Adj. Qty";
            this.colAdj_Quantity.Name = "colAdj_Quantity";
            this.colAdj_Quantity.ReadOnly = true;
            this.colAdj_Quantity.Width = 58;
            // 
            // txtPercent
            // 
            this.txtPercent.AcceptsReturn = true;
            this.txtPercent.BackColor = SystemColors.Window;
            this.txtPercent.Cursor = Cursors.IBeam;
            this.txtPercent.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.txtPercent.ForeColor = SystemColors.WindowText;
            this.txtPercent.Location = new Point(448, 32);
            this.txtPercent.MaxLength = 0;
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.RightToLeft = RightToLeft.No;
            this.txtPercent.Size = new Size(41, 26);
            this.txtPercent.TabIndex = 6;
            // 
            // cmdAdd
            // 
            this.cmdAdd.BackColor = SystemColors.Control;
            this.cmdAdd.Cursor = Cursors.Default;
            this.cmdAdd.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdAdd.ForeColor = SystemColors.ControlText;
            this.cmdAdd.Location = new Point(632, 72);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.RightToLeft = RightToLeft.No;
            this.cmdAdd.Size = new Size(57, 33);
            this.cmdAdd.TabIndex = 7;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAdd.UseVisualStyleBackColor = false;
            this.cmdAdd.Click += CmdAdd_Click;
            // 
            // txtAmount
            // 
            this.txtAmount.AcceptsReturn = true;
            this.txtAmount.BackColor = SystemColors.Window;
            this.txtAmount.Cursor = Cursors.IBeam;
            this.txtAmount.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.txtAmount.ForeColor = SystemColors.WindowText;
            this.txtAmount.Location = new Point(352, 32);
            this.txtAmount.MaxLength = 0;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.RightToLeft = RightToLeft.No;
            this.txtAmount.Size = new Size(57, 26);
            this.txtAmount.TabIndex = 5;
            this.txtAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // cmbReason
            // 
            this.cmbReason.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbReason.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbReason.BackColor = SystemColors.Window;
            this.cmbReason.Cursor = Cursors.Default;
            this.cmbReason.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cmbReason.ForeColor = SystemColors.WindowText;
            this.cmbReason.Location = new Point(2, 81);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.RightToLeft = RightToLeft.No;
            this.cmbReason.Size = new Size(577, 24);
            this.cmbReason.TabIndex = 4;
            // 
            // cmbReasonGroup
            // 
            this.cmbReasonGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbReasonGroup.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbReasonGroup.BackColor = SystemColors.Window;
            this.cmbReasonGroup.Cursor = Cursors.Default;
            this.cmbReasonGroup.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cmbReasonGroup.ForeColor = SystemColors.WindowText;
            this.cmbReasonGroup.Location = new Point(0, 32);
            this.cmbReasonGroup.Name = "cmbReasonGroup";
            this.cmbReasonGroup.RightToLeft = RightToLeft.No;
            this.cmbReasonGroup.Size = new Size(305, 24);
            this.cmbReasonGroup.TabIndex = 3;
            // 
            // Label13
            // 
            this.Label13.BackColor = SystemColors.Control;
            this.Label13.Cursor = Cursors.Default;
            this.Label13.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Label13.ForeColor = SystemColors.ControlText;
            this.Label13.Location = new Point(336, 32);
            this.Label13.Name = "Label13";
            this.Label13.RightToLeft = RightToLeft.No;
            this.Label13.Size = new Size(9, 25);
            this.Label13.TabIndex = 49;
            this.Label13.Text = "$";
            // 
            // Label5
            // 
            this.Label5.BackColor = SystemColors.Control;
            this.Label5.Cursor = Cursors.Default;
            this.Label5.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Label5.ForeColor = SystemColors.ControlText;
            this.Label5.Location = new Point(496, 32);
            this.Label5.Name = "Label5";
            this.Label5.RightToLeft = RightToLeft.No;
            this.Label5.Size = new Size(25, 25);
            this.Label5.TabIndex = 20;
            this.Label5.Text = "%";
            // 
            // Label3
            // 
            this.Label3.BackColor = SystemColors.Control;
            this.Label3.Cursor = Cursors.Default;
            this.Label3.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label3.ForeColor = SystemColors.ControlText;
            this.Label3.Location = new Point(336, 16);
            this.Label3.Name = "Label3";
            this.Label3.RightToLeft = RightToLeft.No;
            this.Label3.Size = new Size(193, 25);
            this.Label3.TabIndex = 19;
            this.Label3.Text = "Deduct Amount or Percentage";
            // 
            // Label2
            // 
            this.Label2.BackColor = SystemColors.Control;
            this.Label2.Cursor = Cursors.Default;
            this.Label2.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label2.ForeColor = SystemColors.ControlText;
            this.Label2.Location = new Point(-1, 59);
            this.Label2.Name = "Label2";
            this.Label2.RightToLeft = RightToLeft.No;
            this.Label2.Size = new Size(193, 25);
            this.Label2.TabIndex = 18;
            this.Label2.Text = "Adjustment Reason";
            // 
            // Label1
            // 
            this.Label1.BackColor = SystemColors.Control;
            this.Label1.Cursor = Cursors.Default;
            this.Label1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label1.ForeColor = SystemColors.ControlText;
            this.Label1.Location = new Point(-1, 16);
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = RightToLeft.No;
            this.Label1.Size = new Size(177, 25);
            this.Label1.TabIndex = 17;
            this.Label1.Text = "Adjustment Reason Group";
            // 
            // Frame6
            // 
            this.Frame6.BackColor = SystemColors.Control;
            this.Frame6.Controls.Add(this.dgvSuppQty);
            this.Frame6.Controls.Add(this.cmdAddSuppQty);
            this.Frame6.Controls.Add(this.txtSuppQty);
            this.Frame6.Controls.Add(this.cboSuppQty);
            this.Frame6.Controls.Add(this.Label12);
            this.Frame6.Controls.Add(this.Label11);
            this.Frame6.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame6.ForeColor = SystemColors.ControlText;
            this.Frame6.Location = new Point(368, 0);
            this.Frame6.Name = "Frame6";
            this.Frame6.RightToLeft = RightToLeft.No;
            this.Frame6.Size = new Size(353, 254);
            this.Frame6.TabIndex = 37;
            this.Frame6.TabStop = false;
            this.Frame6.Text = "Supplemental Quantity Information";
            // 
            // dgvSuppQty
            // 
            this.dgvSuppQty.AllowUserToAddRows = false;
            this.dgvSuppQty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuppQty.Columns.AddRange(new DataGridViewColumn[] {
            this.colSQty_TypeQuantity,
            this.colSQty_Quantity});
            this.dgvSuppQty.Location = new Point(6, 101);
            this.dgvSuppQty.Name = "dgvSuppQty";
            this.dgvSuppQty.ReadOnly = true;
            this.dgvSuppQty.RowHeadersVisible = false;
            this.dgvSuppQty.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuppQty.Size = new Size(337, 150);
            this.dgvSuppQty.TabIndex = 49;
            this.dgvSuppQty.KeyDown += DgvSuppQty_KeyDown;
            // 
            // colSQty_TypeQuantity
            // 
            this.colSQty_TypeQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colSQty_TypeQuantity.HeaderText = "Type of Quantity";
            this.colSQty_TypeQuantity.Name = "colSQty_TypeQuantity";
            this.colSQty_TypeQuantity.ReadOnly = true;
            // 
            // colSQty_Quantity
            // 
            this.colSQty_Quantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colSQty_Quantity.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSQty_Quantity.HeaderText = "Quantity";
            this.colSQty_Quantity.Name = "colSQty_Quantity";
            this.colSQty_Quantity.ReadOnly = true;
            this.colSQty_Quantity.Width = 77;
            // 
            // cmdAddSuppQty
            // 
            this.cmdAddSuppQty.BackColor = SystemColors.Control;
            this.cmdAddSuppQty.Cursor = Cursors.Default;
            this.cmdAddSuppQty.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdAddSuppQty.ForeColor = SystemColors.ControlText;
            this.cmdAddSuppQty.Location = new Point(291, 76);
            this.cmdAddSuppQty.Name = "cmdAddSuppQty";
            this.cmdAddSuppQty.RightToLeft = RightToLeft.No;
            this.cmdAddSuppQty.Size = new Size(49, 25);
            this.cmdAddSuppQty.TabIndex = 43;
            this.cmdAddSuppQty.Text = "Add";
            this.cmdAddSuppQty.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAddSuppQty.UseVisualStyleBackColor = false;
            this.cmdAddSuppQty.Click += CmdAddSuppQty_Click;
            // 
            // txtSuppQty
            // 
            this.txtSuppQty.AcceptsReturn = true;
            this.txtSuppQty.BackColor = SystemColors.Window;
            this.txtSuppQty.Cursor = Cursors.IBeam;
            this.txtSuppQty.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.txtSuppQty.ForeColor = SystemColors.WindowText;
            this.txtSuppQty.Location = new Point(288, 48);
            this.txtSuppQty.MaxLength = 0;
            this.txtSuppQty.Name = "txtSuppQty";
            this.txtSuppQty.RightToLeft = RightToLeft.No;
            this.txtSuppQty.Size = new Size(49, 22);
            this.txtSuppQty.TabIndex = 42;
            // 
            // cboSuppQty
            // 
            this.cboSuppQty.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboSuppQty.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboSuppQty.BackColor = SystemColors.Window;
            this.cboSuppQty.Cursor = Cursors.Default;
            this.cboSuppQty.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboSuppQty.ForeColor = SystemColors.WindowText;
            this.cboSuppQty.Location = new Point(8, 48);
            this.cboSuppQty.Name = "cboSuppQty";
            this.cboSuppQty.RightToLeft = RightToLeft.No;
            this.cboSuppQty.Size = new Size(265, 24);
            this.cboSuppQty.TabIndex = 41;
            // 
            // Label12
            // 
            this.Label12.BackColor = SystemColors.Control;
            this.Label12.Cursor = Cursors.Default;
            this.Label12.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label12.ForeColor = SystemColors.ControlText;
            this.Label12.Location = new Point(289, 28);
            this.Label12.Name = "Label12";
            this.Label12.RightToLeft = RightToLeft.No;
            this.Label12.Size = new Size(49, 17);
            this.Label12.TabIndex = 48;
            this.Label12.Text = "Qty";
            // 
            // Label11
            // 
            this.Label11.BackColor = SystemColors.Control;
            this.Label11.Cursor = Cursors.Default;
            this.Label11.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label11.ForeColor = SystemColors.ControlText;
            this.Label11.Location = new Point(6, 28);
            this.Label11.Name = "Label11";
            this.Label11.RightToLeft = RightToLeft.No;
            this.Label11.Size = new Size(257, 25);
            this.Label11.TabIndex = 47;
            this.Label11.Text = "Type of Quantity";
            // 
            // Frame1
            // 
            this.Frame1.BackColor = SystemColors.Control;
            this.Frame1.Controls.Add(this.dgvSuppAmt);
            this.Frame1.Controls.Add(this.cmdAddSuppAmount);
            this.Frame1.Controls.Add(this.txtSuppAmount);
            this.Frame1.Controls.Add(this.cboSuppAmount);
            this.Frame1.Controls.Add(this.Label10);
            this.Frame1.Controls.Add(this.Label9);
            this.Frame1.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame1.ForeColor = SystemColors.ControlText;
            this.Frame1.Location = new Point(8, 0);
            this.Frame1.Name = "Frame1";
            this.Frame1.RightToLeft = RightToLeft.No;
            this.Frame1.Size = new Size(353, 254);
            this.Frame1.TabIndex = 21;
            this.Frame1.TabStop = false;
            this.Frame1.Text = "Supplemental Amounts";
            // 
            // dgvSuppAmt
            // 
            this.dgvSuppAmt.AllowUserToAddRows = false;
            this.dgvSuppAmt.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuppAmt.Columns.AddRange(new DataGridViewColumn[] {
            this.colSAmt_TypeAmount,
            this.colSAmt});
            this.dgvSuppAmt.Location = new Point(6, 101);
            this.dgvSuppAmt.Name = "dgvSuppAmt";
            this.dgvSuppAmt.ReadOnly = true;
            this.dgvSuppAmt.RowHeadersVisible = false;
            this.dgvSuppAmt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSuppAmt.Size = new Size(341, 150);
            this.dgvSuppAmt.TabIndex = 49;
            this.dgvSuppAmt.KeyDown += DgvSuppAmt_KeyDown;
            // 
            // colSAmt_TypeAmount
            // 
            this.colSAmt_TypeAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colSAmt_TypeAmount.HeaderText = "Type of Amount";
            this.colSAmt_TypeAmount.Name = "colSAmt_TypeAmount";
            this.colSAmt_TypeAmount.ReadOnly = true;
            // 
            // colSAmt
            // 
            this.colSAmt.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.colSAmt.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSAmt.HeaderText = "Amount";
            this.colSAmt.Name = "colSAmt";
            this.colSAmt.ReadOnly = true;
            this.colSAmt.Width = 76;
            // 
            // cmdAddSuppAmount
            // 
            this.cmdAddSuppAmount.BackColor = SystemColors.Control;
            this.cmdAddSuppAmount.Cursor = Cursors.Default;
            this.cmdAddSuppAmount.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdAddSuppAmount.ForeColor = SystemColors.ControlText;
            this.cmdAddSuppAmount.Location = new Point(296, 76);
            this.cmdAddSuppAmount.Name = "cmdAddSuppAmount";
            this.cmdAddSuppAmount.RightToLeft = RightToLeft.No;
            this.cmdAddSuppAmount.Size = new Size(49, 25);
            this.cmdAddSuppAmount.TabIndex = 40;
            this.cmdAddSuppAmount.Text = "Add";
            this.cmdAddSuppAmount.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAddSuppAmount.UseVisualStyleBackColor = false;
            this.cmdAddSuppAmount.Click += CmdAddSuppAmount_Click;
            // 
            // txtSuppAmount
            // 
            this.txtSuppAmount.AcceptsReturn = true;
            this.txtSuppAmount.BackColor = SystemColors.Window;
            this.txtSuppAmount.Cursor = Cursors.IBeam;
            this.txtSuppAmount.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.txtSuppAmount.ForeColor = SystemColors.WindowText;
            this.txtSuppAmount.Location = new Point(296, 48);
            this.txtSuppAmount.MaxLength = 0;
            this.txtSuppAmount.Name = "txtSuppAmount";
            this.txtSuppAmount.RightToLeft = RightToLeft.No;
            this.txtSuppAmount.Size = new Size(49, 22);
            this.txtSuppAmount.TabIndex = 39;
            // 
            // cboSuppAmount
            // 
            this.cboSuppAmount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cboSuppAmount.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cboSuppAmount.BackColor = SystemColors.Window;
            this.cboSuppAmount.Cursor = Cursors.Default;
            this.cboSuppAmount.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboSuppAmount.ForeColor = SystemColors.WindowText;
            this.cboSuppAmount.Location = new Point(6, 48);
            this.cboSuppAmount.Name = "cboSuppAmount";
            this.cboSuppAmount.RightToLeft = RightToLeft.No;
            this.cboSuppAmount.Size = new Size(281, 24);
            this.cboSuppAmount.TabIndex = 30;
            // 
            // Label10
            // 
            this.Label10.BackColor = SystemColors.Control;
            this.Label10.Cursor = Cursors.Default;
            this.Label10.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label10.ForeColor = SystemColors.ControlText;
            this.Label10.Location = new Point(293, 28);
            this.Label10.Name = "Label10";
            this.Label10.RightToLeft = RightToLeft.No;
            this.Label10.Size = new Size(54, 17);
            this.Label10.TabIndex = 46;
            this.Label10.Text = "Amount";
            // 
            // Label9
            // 
            this.Label9.BackColor = SystemColors.Control;
            this.Label9.Cursor = Cursors.Default;
            this.Label9.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label9.ForeColor = SystemColors.ControlText;
            this.Label9.Location = new Point(4, 28);
            this.Label9.Name = "Label9";
            this.Label9.RightToLeft = RightToLeft.No;
            this.Label9.Size = new Size(249, 17);
            this.Label9.TabIndex = 45;
            this.Label9.Text = "Type of Amount";
            // 
            // Frame5
            // 
            this.Frame5.BackColor = SystemColors.Control;
            this.Frame5.Controls.Add(this.txtPPID);
            this.Frame5.Controls.Add(this.cboPPIDType);
            this.Frame5.Controls.Add(this.cboPPName);
            this.Frame5.Controls.Add(this._Label8_1);
            this.Frame5.Controls.Add(this._Label7_1);
            this.Frame5.Controls.Add(this._Label6_1);
            this.Frame5.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame5.ForeColor = SystemColors.ControlText;
            this.Frame5.Location = new Point(8, 144);
            this.Frame5.Name = "Frame5";
            this.Frame5.RightToLeft = RightToLeft.No;
            this.Frame5.Size = new Size(705, 137);
            this.Frame5.TabIndex = 26;
            this.Frame5.TabStop = false;
            this.Frame5.Text = "Priority Provider is:";
            // 
            // txtPPID
            // 
            this.txtPPID.AcceptsReturn = true;
            this.txtPPID.BackColor = SystemColors.Window;
            this.txtPPID.Cursor = Cursors.IBeam;
            this.txtPPID.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.txtPPID.ForeColor = SystemColors.WindowText;
            this.txtPPID.Location = new Point(520, 32);
            this.txtPPID.MaxLength = 0;
            this.txtPPID.Name = "txtPPID";
            this.txtPPID.RightToLeft = RightToLeft.No;
            this.txtPPID.Size = new Size(177, 22);
            this.txtPPID.TabIndex = 29;
            // 
            // cboPPIDType
            // 
            this.cboPPIDType.BackColor = SystemColors.Window;
            this.cboPPIDType.Cursor = Cursors.Default;
            this.cboPPIDType.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboPPIDType.ForeColor = SystemColors.WindowText;
            this.cboPPIDType.Location = new Point(344, 32);
            this.cboPPIDType.Name = "cboPPIDType";
            this.cboPPIDType.RightToLeft = RightToLeft.No;
            this.cboPPIDType.Size = new Size(169, 24);
            this.cboPPIDType.TabIndex = 28;
            // 
            // cboPPName
            // 
            this.cboPPName.BackColor = SystemColors.Window;
            this.cboPPName.Cursor = Cursors.Default;
            this.cboPPName.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboPPName.ForeColor = SystemColors.WindowText;
            this.cboPPName.Location = new Point(8, 32);
            this.cboPPName.Name = "cboPPName";
            this.cboPPName.RightToLeft = RightToLeft.No;
            this.cboPPName.Size = new Size(329, 24);
            this.cboPPName.TabIndex = 27;
            // 
            // _Label8_1
            // 
            this._Label8_1.BackColor = SystemColors.Control;
            this._Label8_1.Cursor = Cursors.Default;
            this._Label8_1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label8_1.ForeColor = SystemColors.ControlText;
            this._Label8_1.Location = new Point(520, 16);
            this._Label8_1.Name = "_Label8_1";
            this._Label8_1.RightToLeft = RightToLeft.No;
            this._Label8_1.Size = new Size(97, 17);
            this._Label8_1.TabIndex = 36;
            this._Label8_1.Text = "Payer's ID";
            // 
            // _Label7_1
            // 
            this._Label7_1.BackColor = SystemColors.Control;
            this._Label7_1.Cursor = Cursors.Default;
            this._Label7_1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label7_1.ForeColor = SystemColors.ControlText;
            this._Label7_1.Location = new Point(344, 16);
            this._Label7_1.Name = "_Label7_1";
            this._Label7_1.RightToLeft = RightToLeft.No;
            this._Label7_1.Size = new Size(121, 17);
            this._Label7_1.TabIndex = 35;
            this._Label7_1.Text = "Payer's ID Type";
            // 
            // _Label6_1
            // 
            this._Label6_1.BackColor = SystemColors.Control;
            this._Label6_1.Cursor = Cursors.Default;
            this._Label6_1.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label6_1.ForeColor = SystemColors.ControlText;
            this._Label6_1.Location = new Point(8, 16);
            this._Label6_1.Name = "_Label6_1";
            this._Label6_1.RightToLeft = RightToLeft.No;
            this._Label6_1.Size = new Size(265, 25);
            this._Label6_1.TabIndex = 34;
            this._Label6_1.Text = "Payer's Name";
            // 
            // Frame3
            // 
            this.Frame3.BackColor = SystemColors.Control;
            this.Frame3.Controls.Add(this.txtTTID);
            this.Frame3.Controls.Add(this.cboTTIDType);
            this.Frame3.Controls.Add(this.cboTTPayer);
            this.Frame3.Controls.Add(this._Label8_0);
            this.Frame3.Controls.Add(this._Label7_0);
            this.Frame3.Controls.Add(this._Label6_0);
            this.Frame3.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame3.ForeColor = SystemColors.ControlText;
            this.Frame3.Location = new Point(8, 24);
            this.Frame3.Name = "Frame3";
            this.Frame3.RightToLeft = RightToLeft.No;
            this.Frame3.Size = new Size(705, 121);
            this.Frame3.TabIndex = 22;
            this.Frame3.TabStop = false;
            this.Frame3.Text = "Transfer Claim To:";
            // 
            // txtTTID
            // 
            this.txtTTID.AcceptsReturn = true;
            this.txtTTID.BackColor = SystemColors.Window;
            this.txtTTID.Cursor = Cursors.IBeam;
            this.txtTTID.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.txtTTID.ForeColor = SystemColors.WindowText;
            this.txtTTID.Location = new Point(520, 32);
            this.txtTTID.MaxLength = 0;
            this.txtTTID.Name = "txtTTID";
            this.txtTTID.RightToLeft = RightToLeft.No;
            this.txtTTID.Size = new Size(177, 22);
            this.txtTTID.TabIndex = 25;
            // 
            // cboTTIDType
            // 
            this.cboTTIDType.BackColor = SystemColors.Window;
            this.cboTTIDType.Cursor = Cursors.Default;
            this.cboTTIDType.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboTTIDType.ForeColor = SystemColors.WindowText;
            this.cboTTIDType.Location = new Point(344, 32);
            this.cboTTIDType.Name = "cboTTIDType";
            this.cboTTIDType.RightToLeft = RightToLeft.No;
            this.cboTTIDType.Size = new Size(169, 24);
            this.cboTTIDType.TabIndex = 24;
            // 
            // cboTTPayer
            // 
            this.cboTTPayer.BackColor = SystemColors.Window;
            this.cboTTPayer.Cursor = Cursors.Default;
            this.cboTTPayer.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cboTTPayer.ForeColor = SystemColors.WindowText;
            this.cboTTPayer.Location = new Point(8, 32);
            this.cboTTPayer.Name = "cboTTPayer";
            this.cboTTPayer.RightToLeft = RightToLeft.No;
            this.cboTTPayer.Size = new Size(329, 24);
            this.cboTTPayer.TabIndex = 23;
            // 
            // _Label8_0
            // 
            this._Label8_0.BackColor = SystemColors.Control;
            this._Label8_0.Cursor = Cursors.Default;
            this._Label8_0.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label8_0.ForeColor = SystemColors.ControlText;
            this._Label8_0.Location = new Point(520, 16);
            this._Label8_0.Name = "_Label8_0";
            this._Label8_0.RightToLeft = RightToLeft.No;
            this._Label8_0.Size = new Size(97, 17);
            this._Label8_0.TabIndex = 33;
            this._Label8_0.Text = "Payer's ID";
            // 
            // _Label7_0
            // 
            this._Label7_0.BackColor = SystemColors.Control;
            this._Label7_0.Cursor = Cursors.Default;
            this._Label7_0.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label7_0.ForeColor = SystemColors.ControlText;
            this._Label7_0.Location = new Point(344, 16);
            this._Label7_0.Name = "_Label7_0";
            this._Label7_0.RightToLeft = RightToLeft.No;
            this._Label7_0.Size = new Size(121, 17);
            this._Label7_0.TabIndex = 32;
            this._Label7_0.Text = "Payer's ID Type";
            // 
            // _Label6_0
            // 
            this._Label6_0.BackColor = SystemColors.Control;
            this._Label6_0.Cursor = Cursors.Default;
            this._Label6_0.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._Label6_0.ForeColor = SystemColors.ControlText;
            this._Label6_0.Location = new Point(8, 16);
            this._Label6_0.Name = "_Label6_0";
            this._Label6_0.RightToLeft = RightToLeft.No;
            this._Label6_0.Size = new Size(265, 25);
            this._Label6_0.TabIndex = 31;
            this._Label6_0.Text = "Payer's Name";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = SystemColors.Control;
            this.cmdCancel.Cursor = Cursors.Default;
            this.cmdCancel.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdCancel.ForeColor = SystemColors.ControlText;
            this.cmdCancel.Location = new Point(660, 568);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = RightToLeft.No;
            this.cmdCancel.Size = new Size(61, 25);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += CmdCancel_Click;
            // 
            // cmdTransfer
            // 
            this.cmdTransfer.BackColor = SystemColors.Control;
            this.cmdTransfer.Cursor = Cursors.Default;
            this.cmdTransfer.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdTransfer.ForeColor = SystemColors.ControlText;
            this.cmdTransfer.Location = new Point(8, 568);
            this.cmdTransfer.Name = "cmdTransfer";
            this.cmdTransfer.RightToLeft = RightToLeft.No;
            this.cmdTransfer.Size = new Size(49, 25);
            this.cmdTransfer.TabIndex = 11;
            this.cmdTransfer.Text = "Save";
            this.cmdTransfer.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdTransfer.UseVisualStyleBackColor = false;
            this.cmdTransfer.Click += CmdTransfer_Click;
            // 
            // Frame4
            // 
            this.Frame4.BackColor = SystemColors.Control;
            this.Frame4.Controls.Add(this.dgvStatus);
            this.Frame4.Controls.Add(this.cmdAddStatus);
            this.Frame4.Controls.Add(this.cmbStatus);
            this.Frame4.Controls.Add(this.cmbStatusCategory);
            this.Frame4.Controls.Add(this.Label17);
            this.Frame4.Controls.Add(this.Label18);
            this.Frame4.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.Frame4.ForeColor = SystemColors.ControlText;
            this.Frame4.Location = new Point(0, 296);
            this.Frame4.Name = "Frame4";
            this.Frame4.RightToLeft = RightToLeft.No;
            this.Frame4.Size = new Size(725, 265);
            this.Frame4.TabIndex = 0;
            this.Frame4.TabStop = false;
            this.Frame4.Text = "Claim Level Status";
            // 
            // dgvStatus
            // 
            this.dgvStatus.AllowUserToAddRows = false;
            this.dgvStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStatus.Columns.AddRange(new DataGridViewColumn[] {
            this.colCS_Category,
            this.colCS_ClaimStatus});
            this.dgvStatus.Location = new Point(6, 107);
            this.dgvStatus.Name = "dgvStatus";
            this.dgvStatus.ReadOnly = true;
            this.dgvStatus.RowHeadersVisible = false;
            this.dgvStatus.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvStatus.Size = new Size(713, 150);
            this.dgvStatus.TabIndex = 15;
            this.dgvStatus.KeyDown += DgvStatus_KeyDown;
            // 
            // colCS_Category
            // 
            this.colCS_Category.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCS_Category.HeaderText = "Claim Status Category";
            this.colCS_Category.Name = "colCS_Category";
            this.colCS_Category.ReadOnly = true;
            // 
            // colCS_ClaimStatus
            // 
            this.colCS_ClaimStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCS_ClaimStatus.HeaderText = "Claim Status";
            this.colCS_ClaimStatus.Name = "colCS_ClaimStatus";
            this.colCS_ClaimStatus.ReadOnly = true;
            // 
            // cmdAddStatus
            // 
            this.cmdAddStatus.BackColor = SystemColors.Control;
            this.cmdAddStatus.Cursor = Cursors.Default;
            this.cmdAddStatus.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.cmdAddStatus.ForeColor = SystemColors.ControlText;
            this.cmdAddStatus.Location = new Point(544, 40);
            this.cmdAddStatus.Name = "cmdAddStatus";
            this.cmdAddStatus.RightToLeft = RightToLeft.No;
            this.cmdAddStatus.Size = new Size(57, 33);
            this.cmdAddStatus.TabIndex = 10;
            this.cmdAddStatus.Text = "Add";
            this.cmdAddStatus.TextImageRelation = TextImageRelation.ImageAboveText;
            this.cmdAddStatus.UseVisualStyleBackColor = false;
            this.cmdAddStatus.Click += CmdAddStatus_Click;
            // 
            // cmbStatus
            // 
            this.cmbStatus.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbStatus.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbStatus.BackColor = SystemColors.Window;
            this.cmbStatus.Cursor = Cursors.Default;
            this.cmbStatus.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbStatus.ForeColor = SystemColors.WindowText;
            this.cmbStatus.Location = new Point(8, 80);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.RightToLeft = RightToLeft.No;
            this.cmbStatus.Size = new Size(497, 21);
            this.cmbStatus.TabIndex = 9;
            // 
            // cmbStatusCategory
            // 
            this.cmbStatusCategory.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbStatusCategory.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbStatusCategory.BackColor = SystemColors.Window;
            this.cmbStatusCategory.Cursor = Cursors.Default;
            this.cmbStatusCategory.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbStatusCategory.ForeColor = SystemColors.WindowText;
            this.cmbStatusCategory.Location = new Point(8, 40);
            this.cmbStatusCategory.Name = "cmbStatusCategory";
            this.cmbStatusCategory.RightToLeft = RightToLeft.No;
            this.cmbStatusCategory.Size = new Size(497, 21);
            this.cmbStatusCategory.TabIndex = 8;
            // 
            // Label17
            // 
            this.Label17.BackColor = SystemColors.Control;
            this.Label17.Cursor = Cursors.Default;
            this.Label17.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label17.ForeColor = SystemColors.ControlText;
            this.Label17.Location = new Point(8, 64);
            this.Label17.Name = "Label17";
            this.Label17.RightToLeft = RightToLeft.No;
            this.Label17.Size = new Size(185, 25);
            this.Label17.TabIndex = 14;
            this.Label17.Text = "Claim Status for Inquiry (276)";
            // 
            // Label18
            // 
            this.Label18.BackColor = SystemColors.Control;
            this.Label18.Cursor = Cursors.Default;
            this.Label18.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Label18.ForeColor = SystemColors.ControlText;
            this.Label18.Location = new Point(8, 24);
            this.Label18.Name = "Label18";
            this.Label18.RightToLeft = RightToLeft.No;
            this.Label18.Size = new Size(257, 17);
            this.Label18.TabIndex = 13;
            this.Label18.Text = "Claim Status Category for Inquiry (276)";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(0, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(721, 283);
            this.tabControl1.TabIndex = 52;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.Frame2);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(713, 257);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Claim Level Adjustments";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.Frame6);
            this.tabPage2.Controls.Add(this.Frame1);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(713, 257);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Supplemental Information";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.Frame5);
            this.tabPage3.Controls.Add(this.Frame3);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(713, 257);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Crossover and Priority Payer";
            // 
            // frmClaimLevelAdjustment
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(727, 600);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdTransfer);
            this.Controls.Add(this.Frame4);
            this.Cursor = Cursors.Default;
            this.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Location = new Point(4, 23);
            this.Name = "frmClaimLevelAdjustment";
            this.RightToLeft = RightToLeft.No;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Claim Level Adjudication";
            this.Closed += FrmClaimLevelAdjustment_Closed;
            this.Load += FrmClaimLevelAdjustment_Load;
            this.Frame2.ResumeLayout(false);
            this.Frame2.PerformLayout();
            ((ISupportInitialize)this.dgvAdjustments).EndInit();
            this.Frame6.ResumeLayout(false);
            this.Frame6.PerformLayout();
            ((ISupportInitialize)(this.dgvSuppQty)).EndInit();
            this.Frame1.ResumeLayout(false);
            this.Frame1.PerformLayout();
            ((ISupportInitialize)(this.dgvSuppAmt)).EndInit();
            this.Frame5.ResumeLayout(false);
            this.Frame5.PerformLayout();
            this.Frame3.ResumeLayout(false);
            this.Frame3.PerformLayout();
            this.Frame4.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvStatus)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Index 1 holds the priority payer frame's label and index 0 holds the transfer frame's
		/// label; InitializeLabel7 and InitializeLabel6 follow the same order.
		/// </summary>
		private void InitializeLabel8() 
        {
			Label8[1] = _Label8_1;
			Label8[0] = _Label8_0;
		}

		private void InitializeLabel7()
        {
			Label7[1] = _Label7_1;
			Label7[0] = _Label7_0;
		}

		private void InitializeLabel6()
        {
			Label6[1] = _Label6_1;
			Label6[0] = _Label6_0;
		}

        #endregion

        /// <summary>
        /// Arrays of two labels each, indexed 0 for the transfer frame and 1 for the priority
        /// frame, and filled by the constructor.
        /// </summary>
        public Label[] Label6 = new Label[2];
		public Label[] Label7 = new Label[2];
		public Label[] Label8 = new Label[2];
	}
}
