/*
 * Edits one line of a claim held in a DynamicArray inside a modal dialog: the line's adjustments,
 * claim statuses, supplemental amounts and quantities, remarks and policy references.
 * Show_Adjustments stores the claim, the line number and the company setup, fills each grid and
 * its backing list from the claim's fields, and then blocks in ShowDialog. The Add handlers and
 * the Delete key change a grid row and the matching list entry together, so a row index points at
 * the same entry in both. Calculate_Line re-sums the deductions after each adjustment change. Save
 * empties each of the line's fields and writes the lists back in order with one-based positions,
 * then closes with OK; Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DynamicArrayNamespace;

using HIPAABase.Messages;

using HIPAAClaimPaymentMaster.Classes;

using HIPAAUtilities;

using static HIPAAUtilities.DictionariesMethods;
using static HIPAAUtilities.StringFunc;

namespace HIPAAClaimPaymentMaster.Adjudication
{
	/// <summary>
	/// Adjustment list rows hold group, reason, amount and quantity; the other lists hold pairs of
	/// a type and a value. A code column shows the code followed by its description, and Save keeps
	/// only the text before the first space.
	/// </summary>
	internal class FrmMakeAdjustment : Form
	{
		//  Adjustment Detail
		private List<string[]> AdjustmentArray;

		//  Accumulation of string array for the claim status of a particular line
		private List<string[]> StatusArray;

		//  Accumulation of string array for the supplemental amount of a particular line
		private List<string[]> SuppAmountArray;

		//  Accumulation of string array for the supplemental quantity of a particular line
		private List<string[]> SuppQtyArray;

		//  Accumulation of string array for the supplemental reference of a particular line
		private List<string[]> SuppRefArray;

		/// <summary>
		/// Claim set by Show_Adjustments and changed in place by Save. Its fields are addressed by
		/// field number, then by mintLine, then by entry and text positions.
		/// </summary>
		private DynamicArray mitemClaim;
		/// <summary>
		/// Line of the claim being edited; every read and write below uses it as the value index.
		/// </summary>
		private int mintLine;
		/// <summary>
		/// Setup whose AdditionalFields control whether Fill_Grid adds automatic adjustments and
		/// which default status AssignLineLevelCS picks.
		/// </summary>
		private CompanySetup _company;

		// Selected Adjustment Detail Index
		private int selectindexCAS = -1;

		/// <summary>
		/// Shared instance handed out by DefInstance; ReleaseResources sets it back to null when
		/// that form closes.
		/// </summary>
		private static FrmMakeAdjustment m_vb6FormDefInstance;
		/// <summary>
		/// Set to true only while DefInstance is constructing a new form.
		/// </summary>
		private static bool m_InitializingDefInstance;
		private IContainer components;

		public ToolTip ToolTipMain;
		public Button cmdHelp;
		public ComboBox cmbReasonGroup;
		public ComboBox cmbReason;
		public TextBox txtAmount;
		public TextBox txtQty;
		public Button cmdAdd;
		public TextBox txtPercentage;
		public Label Label1;
		public Label Label2;
		public Label Label3;
		public Label Label10;
		public Label Label11;
		public GroupBox Frame2;
		public ComboBox cboSuppQty;
		public TextBox txtSuppQty;
		public Button cmdAddSuppQty;
		public Label Label6;
		public Label Label12;
		public GroupBox FrameSuppQty;
		public ComboBox cboSuppAmount;
		public TextBox txtSuppAmount;
		public Button cmdAddSuppAmount;
		public Label Label13;
		public Label Label9;
		public GroupBox FrameSuppAmt;
		public ListBox lstRemarks;
		public Button cmdAddRemark;
		public ComboBox cboRemarks;
		public GroupBox Frame5;
		public Button cmdAddRef;
		public TextBox txtRefCode;
		public ComboBox cmbRefType;
		public Label Label20;
		public Label Label19;
		public GroupBox Frame7;
		public TabControl SSTab1;
		public TextBox txtCharge;
		public TextBox txtLineRate;
		public TextBox txtLineQty;
		public TextBox txtLineUnit;
		public TextBox txtOpenAmount;
		public TextBox txtDeduction;
		public Label Label4;
		public Label Label16;
		public Label Label15;
		public Label Label14;
		public Label Label5;
		public Label Label7;
		public GroupBox Frame3;
		public Button cmdCancel;
		public Button cmdTransfer;
		public Button cmdAddStatus;
		public ComboBox cmbStatusCategory;
		public ComboBox cmbStatus;
		public Label Label18;
		public Label Label17;
		public GroupBox Frame4;
		private TabPage tabPage01;
		private TabPage tabPage02;
		private TabPage tabPage03;
		private TabPage tabPage04;
		private DataGridView dgvClaimLineAdjustment;
		private DataGridView dgvClaimLineStatus;
		private DataGridView dgvSuppQuantity;
		private DataGridView dgvSuppAmounts;
		private DataGridView dgvPolicy;
		private DataGridViewTextBoxColumn colSI_TypeQuantity;
		private DataGridViewTextBoxColumn colSI_Quantity;
		private DataGridViewTextBoxColumn colPol_Type;
		private DataGridViewTextBoxColumn colPol_Code;
		private DataGridViewTextBoxColumn colCLS_ClaimStatusCategory;
		private DataGridViewTextBoxColumn colCLS_ClaimStatus;
		private DataGridViewTextBoxColumn colCLA_AdjGroupCode;
		private DataGridViewTextBoxColumn colCLA_AdjReason;
		private DataGridViewTextBoxColumn colCLA_AdjAmount;
		private DataGridViewTextBoxColumn colCLA_AdjQuantity;
		private DataGridViewTextBoxColumn colSA_TypeOfAmount;
		private DataGridViewTextBoxColumn colSA_Amount;
		public Button btnClear;

		/// <summary>
		/// Hands out one shared form and builds a new one when none exists or the last one was
		/// disposed.
		/// </summary>
		public static FrmMakeAdjustment DefInstance
		{
			get
			{
				if ((m_vb6FormDefInstance is null) || m_vb6FormDefInstance.IsDisposed)
				{
					m_InitializingDefInstance = true;
					m_vb6FormDefInstance = new FrmMakeAdjustment();
					// This handler is attached after the constructor has wired
					// FrmMakeAdjustment_Closed, so the lists are dropped first and the form is
					// then disposed and uncached.
					m_vb6FormDefInstance.Closed += m_vb6FormDefInstance.ReleaseResources;
					m_InitializingDefInstance = false;
				}

				return m_vb6FormDefInstance;
			}
			// A form assigned here does not get the Closed hook that the getter adds.
			set => m_vb6FormDefInstance = value;
		}

		/// <summary>
		/// Only builds the controls. Load fills the combo lists on first show, and Show_Adjustments
		/// fills the grids before that.
		/// </summary>
		public FrmMakeAdjustment() => InitializeComponent();

		private void ReleaseResources(object eventSender, EventArgs eventArgs)
		{
			// Disposing inside Closed means the next DefInstance get builds a fresh form instead
			// of returning this one.
			Dispose(true);
			m_vb6FormDefInstance = null;
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(Disposing);
		}

		/// <summary>
		/// The same path either appends a row or replaces the row chosen by double-click, depending
		/// on selectindexCAS.
		/// </summary>
		private void CmdAdd_Click(object eventSender, EventArgs eventArgs) => Add_Adjustment();

		/// <summary>
		/// Warns and returns when the type or the code is empty; otherwise it clears both inputs.
		/// </summary>
		private void CmdAddRef_Click(object eventSender, EventArgs eventArgs)
		{
			if (cmbRefType.Text == "")
			{
				_ = HIPAAMessageBox.ShowWarning("You have to indicate the Type", Application.ProductName);
				return;
			}

			if (txtRefCode.Text == "")
			{
				_ = HIPAAMessageBox.ShowWarning("You have to give a Code", Application.ProductName);
				return;
			}

			cmbRefType.Text = "";
			txtRefCode.Text = "";
		}

		/// <summary>
		/// The combo text is added unchanged. Save writes only the part before the first space, so
		/// a code followed by its description is stored as the code alone.
		/// </summary>
		private void CmdAddRemark_Click(object eventSender, EventArgs eventArgs) => lstRemarks.Items.Add(cboRemarks.Text);

		private void CmdAddStatus_Click(object eventSender, EventArgs eventArgs) => AddStatus(true);

		/// <summary>
		/// Passing false lets AssignLineLevelCS add its default status without the empty-field
		/// warnings.
		/// </summary>
		private void AddStatus(bool validate)
		{
			if (validate)
			{
				if (cmbStatus.Text == "")
				{
					_ = HIPAAMessageBox.ShowWarning("You have to assign an Adjustment Reason Group", Application.ProductName);
					return;
				}

				if (cmbStatusCategory.Text == "")
				{
					_ = HIPAAMessageBox.ShowWarning("You have to give an Adjustment Reason", Application.ProductName);
					return;
				}
			}

			if (StatusArray is null)
			{
				StatusArray = new List<string[]>();
			}

			// Category comes first and status second, matching the grid columns and the order in
			// which Save writes fields 328 and 329.
			var arrTmp = new string[]
			{
				cmbStatusCategory.Text,
				cmbStatus.Text
			};

			StatusArray.Add(arrTmp);

			// The list entry and the grid row are added together so that Delete can remove both by
			// the same index.
			_ = dgvClaimLineStatus.Rows.Add(arrTmp);

			cmbStatusCategory.Text = "";
			cmbStatus.Text = "";
		}

		private void CmdAddSuppAmount_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				if (cboSuppAmount.Text == "")
				{
					_ = HIPAAMessageBox.ShowWarning("You have to indicate the Type of Amount", Application.ProductName);
					return;
				}

				if (string.IsNullOrWhiteSpace(txtSuppAmount.Text))
				{
					_ = HIPAAMessageBox.ShowWarning("You have to give an Amount", Application.ProductName);
					return;
				}

				// Parsed with the current culture's number rules. Under comma grouping, "1,234.5"
				// becomes 1234.5 and is stored as "1,234.50" through N2; Save later passes that
				// text to Iconv.
				if (!double.TryParse(txtSuppAmount.Text, NumberStyles.Number, CultureInfo.CurrentCulture.NumberFormat, out double amount))
				{
					_ = HIPAAMessageBox.ShowWarning("Amounts have to be numeric", Application.ProductName);
					return;
				}

				if (SuppAmountArray is null)
				{
					SuppAmountArray = new List<string[]>();
				}


				var arrTmp = new string[]
				{
					cboSuppAmount.Text,
					amount.ToString("N2")
				};

				SuppAmountArray.Add(arrTmp);

				_ = dgvSuppAmounts.Rows.Add(arrTmp);

				cboSuppAmount.Text = "";
				txtSuppAmount.Text = "";
			}
			catch (Exception ex)
			{
				// Failures are only logged, and the form stays open with the inputs unchanged.
				Log835.GetLog().ErrorMessage("Error while adding supplemental amount.\n" + ex.Message);
			}
		}

		private void CmdAddSuppQty_Click(object eventSender, EventArgs eventArgs)
		{
			if (cboSuppQty.Text == "")
			{
				_ = HIPAAMessageBox.ShowWarning("You have to indicate the Type of Quantity", Application.ProductName);
				return;
			}

			if (string.IsNullOrWhiteSpace(txtSuppQty.Text))
			{
				_ = HIPAAMessageBox.ShowWarning("You have to give a Quantity", Application.ProductName);
				return;
			}

			// Parsed the same way as amounts but stored with plain ToString. Under comma grouping,
			// "1,000" is kept as "1000" and "2.50" as "2.5".
			if (!double.TryParse(txtSuppQty.Text, NumberStyles.Number, CultureInfo.CurrentCulture.NumberFormat, out double tmp))
			{
				_ = HIPAAMessageBox.ShowWarning("Quantities have to be numeric", Application.ProductName);
				return;
			}

			if (SuppQtyArray is null)
			{
				SuppQtyArray = new List<string[]>();
			}

			var arrTmp = new string[]
			{
				cboSuppQty.Text,
				tmp.ToString()
			};

			SuppQtyArray.Add(arrTmp);

			_ = dgvSuppQuantity.Rows.Add(arrTmp);

			cboSuppQty.Text = "";
			txtSuppQty.Text = "";
		}

		private void CmdCancel_Click(object eventSender, EventArgs eventArgs)
		{
			// Nothing is written back, because only Save touches mitemClaim.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Save: each field group is emptied for the line and then refilled entry by entry from
		/// position 1. Rows deleted in the dialog therefore leave nothing behind in the claim.
		/// </summary>
		private void CmdTransfer_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// Adjustments
				// 328
			// Claim Status Code Category Code
				// 329
			// Claim Status Code
				// 360
			// Adjustment Reason Group
				// 361
			// Adjustment Reason
				// 362
			// Amount
				// 363
			// Quatity
				// 330
			// Remarks
				// 331
			// Supplemental Amount
				// 332
			// Supplemental Quantity
				// 325
			// Claim Health Care Policy ID
				mitemClaim.Value(360, mintLine).StringValue = "";
				// Together with field 360 just above, all four adjustment fields are emptied so
				// that no old entries beyond the new count remain.
				mitemClaim.Value(361, mintLine).StringValue = "";
				mitemClaim.Value(362, mintLine).StringValue = "";
				mitemClaim.Value(363, mintLine).StringValue = "";
				int ind = 1;

				// Fill_Grid creates this list before anything else, and if filling fails it
				// disables Save, so the list exists whenever this code runs.
				foreach (string[] arrTmp in AdjustmentArray)
				{
					// Split(' ')[0] keeps only the code; "CO - Contractual Obligations" is stored
					// as "CO".
					mitemClaim.SubValue(360, mintLine, ind).StringValue = arrTmp[0].Split(' ')[0];
					mitemClaim.SubValue(361, mintLine, ind).StringValue = arrTmp[1].Split(' ')[0];
					// The amount text goes through Iconv with the same MR2 code that Fill_Grid
					// uses with Oconv to read it.
					mitemClaim.Iconv(arrTmp[2], "MR2", new int[] { 362, mintLine, ind });
					mitemClaim.SubValue(363, mintLine, ind).StringValue = arrTmp[3];
					ind += 1;
				}

				mitemClaim.Value(328, mintLine).StringValue = "";
				mitemClaim.Value(329, mintLine).StringValue = "";
				ind = 1;

				// Status, supplemental and reference entries go through the same empty-then-refill
				// pattern. A null list just leaves its field empty.
				if (StatusArray != null)
				{
					foreach (string[] arrTmp in StatusArray)
					{
						mitemClaim.SubValue(328, mintLine, ind).StringValue = arrTmp[0].Split(' ')[0];
						mitemClaim.SubValue(329, mintLine, ind).StringValue = arrTmp[1].Split(' ')[0];
						ind += 1;
					}
				}

				mitemClaim.Value(331, mintLine).StringValue = "";
				ind = 1;

				if (SuppAmountArray != null)
				{
					foreach (string[] arrTmp in SuppAmountArray)
					{
						// Text 1 of each supplemental amount entry holds the type code, and text 2
						// holds the amount converted through Iconv.
						mitemClaim.TextValue(331, mintLine, ind, 1).StringValue = arrTmp[0].Split(' ')[0];
						mitemClaim.Iconv(arrTmp[1], "MR2", new int[] { 331, mintLine, ind, 2 });
						ind += 1;
					}
				}

				mitemClaim.Value(332, mintLine).StringValue = "";
				ind = 1;

				if (SuppQtyArray != null)
				{
					foreach (string[] arrTmp in SuppQtyArray)
					{
						mitemClaim.TextValue(332, mintLine, ind, 1).StringValue = arrTmp[0].Split(' ')[0];
						// The quantity is written as it was stored in the list, without
						// conversion.
						mitemClaim.TextValue(332, mintLine, ind, 2).StringValue = arrTmp[1];
						ind += 1;
					}
				}

				mitemClaim.Value(330, mintLine).StringValue = "";

				// Remark positions run from 1 to the item count, and each item is cut at its first
				// space, so "N1 description" is stored as "N1".
				if (lstRemarks.Items.Count > 0)
				{
					ind = 1;
					for (; ind <= lstRemarks.Items.Count; ind++)
					{
						mitemClaim.SubValue(330, mintLine, ind).StringValue = lstRemarks.Items[ind - 1].ToString().Split(' ')[0];
					}
				}

				mitemClaim.Value(325, mintLine).StringValue = "";

				ind = 1;
				if (SuppRefArray != null)
				{
					foreach (string[] arrTmp in SuppRefArray)
					{
						// The type code without its description goes to the first subvalue and the
						// code to the second, with ind as the text position.
						mitemClaim.TextValue(325, mintLine, 1, ind).StringValue = arrTmp[0].Split(' ')[0];
						mitemClaim.TextValue(325, mintLine, 2, ind).StringValue = arrTmp[1];
						ind += 1;
					}
				}

				// OK is set only after every field has been written. If any write throws, the
				// error is logged and the form stays open without an OK result.
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while saving.\n" + ex.Message);
			}
		}

		/// <summary>
		/// Runs when ShowDialog first shows the form, which is after Show_Adjustments has filled
		/// the grids. The fixed entries use "code - description" text so that Save's split on the
		/// first space yields the code.
		/// </summary>
		private void FrmMakeAdjustment_Load(object eventSender, EventArgs eventArgs)
		{
			Cursor = Cursors.WaitCursor;

			_ = cmbReasonGroup.Items.Add("CO - Contractual Obligations");
			_ = cmbReasonGroup.Items.Add("OA - Other Adjustments");
			_ = cmbReasonGroup.Items.Add("PI - Payor Initiated Deductions");
			_ = cmbReasonGroup.Items.Add("PR - Patient Responsibility");

			FillComboBox(cmbReason, Dictionaries835.AdjustmentReason);
			FillComboBox(cmbStatusCategory, Dictionaries835.ClaimStatusCategoryCode);
			FillComboBox(cmbStatus, Dictionaries835.ClaimStatusCode);
			FillComboBox(cboRemarks, Dictionaries835.RemarkCodes);

			_ = cboSuppQty.Items.Add("ZK - Medicare or Medicaid-Category 1");
			_ = cboSuppQty.Items.Add("ZL - Medicare or Medicaid-Category 2");
			_ = cboSuppQty.Items.Add("ZM - Medicare or Medicaid-Category 3");
			_ = cboSuppQty.Items.Add("ZN - Medicare or Medicaid-Category 4");
			_ = cboSuppQty.Items.Add("ZO - Medicare or Medicaid-Category 5");

			_ = cboSuppAmount.Items.Add("B6 - Allowed - Actual");
			_ = cboSuppAmount.Items.Add("KH - Deduction Amount");
			_ = cboSuppAmount.Items.Add("T - Tax");
			_ = cboSuppAmount.Items.Add("T2 - Total Claim Before Taxes");
			_ = cboSuppAmount.Items.Add("ZK - Medicare or Medicaid-Category 1");
			_ = cboSuppAmount.Items.Add("ZL - Medicare or Medicaid-Category 2");
			_ = cboSuppAmount.Items.Add("ZM - Medicare or Medicaid-Category 3");
			_ = cboSuppAmount.Items.Add("ZN - Medicare or Medicaid-Category 4");
			_ = cboSuppAmount.Items.Add("ZO - Medicare or Medicaid-Category 5");
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Fields must be set before the fill calls because each fill reads mitemClaim, mintLine or
		/// _company. ShowDialog blocks until Save or Cancel closes the form.
		/// </summary>
		public void Show_Adjustments(DynamicArray ClaimItem, int LineNumber, CompanySetup company)
		{
			mitemClaim = ClaimItem;
			mintLine = LineNumber;
			_company = company;

			Fill_Grid();
			Fill_Status_grid();
			Fill_SupplAmt_grid();
			Fill_SupplQty_grid();
			Fill_SupplRef_grid();
			Load_Remarks();

			_ = ShowDialog();
		}

		/// <summary>
		/// Builds the adjustment list and grid from fields 360 to 363 and adds up to two automatic
		/// rows built from other fields of the line. It also fills the charge, quantity, unit and
		/// rate boxes.
		/// </summary>
		private void Fill_Grid()
		{
			try
			{
				// Adjustments
				// 328
			// Claim Status Code Category Code
				// 329
			// Claim Status Code
				// 360
			// Adjustment Reason Group
				// 361
			// Adjustment Reason
				// 362
			// Amount
				// 363
			// Quatity
				// 330
			// Remarks
				// 331
			// Supplemental Amount
				// 332
			// Supplemental Quantity
				float deduction = 0;
				// The list starts empty here, and every row below is added to both the list and
				// the grid.
				AdjustmentArray = new List<string[]>();

				int counter = mitemClaim.Value(360, mintLine).count;

				string[] addtLine = null;
				// When field 312 has content and the company setting is not "0", an automatic OA
				// 23 row is prepared from the sum of its two parts. For example, 40.00 and 10.00
				// give an amount of "50.00".
				if (!string.IsNullOrEmpty(mitemClaim.Value(312, mintLine).StringValue) && !_company.AdditionalFields["PM_SubtractPrevPayments"].Equals("0"))
				{
					_ = double.TryParse(mitemClaim.Oconv("MR2", new int[] { 312, mintLine, 1 }), out double val1);
					_ = double.TryParse(mitemClaim.Oconv("MR2", new int[] { 312, mintLine, 2 }), out double val2);
					if (val1 + val2 > 0.0)
					{
						addtLine = new string[]
						{
							"OA - Other adjustments",
							"23 - Payment adjusted because charges have been paid by another payer.",
							(val1 + val2).ToString("N2"),
							""
						};
					}
				}

				string[] addPLine = null;
				// The same setting, applied to field 303, prepares an automatic OA 96 row from
				// that single amount.
				if (!string.IsNullOrEmpty(mitemClaim.Value(303, mintLine).StringValue) && !_company.AdditionalFields["PM_SubtractPrevPayments"].Equals("0"))
				{
					_ = double.TryParse(mitemClaim.Oconv("MR2", new int[] { 303, mintLine }), out double val);
					if (val > 0.0)
					{
						addPLine = new string[]
						{
							"OA - Other adjustments",
							"96 - Non-covered charge(s).",
							val.ToString("N2"),
							""
						};
					}
				}

				// Each automatic row can claim at most one stored row.
				var bAddtAdj = false;
				var bAddPAdj = false;

				if (counter > 0)
				{
					for (var i = 1; i <= counter; i++)
					{
						var arrTmp = new string[]
						{
							"",
							"",
							"",
							""
						};

						string grpCode = mitemClaim.SubValue(360, mintLine, i).StringValue;
						string reason = mitemClaim.SubValue(361, mintLine, i).StringValue;
						// The match below compares exact text. A stored row counts as automatic
						// only if its dictionary descriptions and its N2 amount equal the
						// hard-coded strings exactly.
						arrTmp[0] = grpCode + " - " + RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, grpCode);
						arrTmp[1] = reason + " - " + RefLookUpInDict(Dictionaries835.AdjustmentReason, reason);
						arrTmp[2] = mitemClaim.Oconv("MR2", new int[] { 362, mintLine, i });
						arrTmp[3] = mitemClaim.SubValue(363, mintLine, i).StringValue;

						// Parsed with the current culture; text that does not parse adds 0.
						_ = float.TryParse(arrTmp[2], out float res);

						deduction += res;

						AdjustmentArray.Add(arrTmp);
						int rowInd = dgvClaimLineAdjustment.Rows.Add(arrTmp);

						if (!bAddtAdj && addtLine != null && arrTmp[0] == addtLine[0] && arrTmp[1] == addtLine[1] && addtLine[2] == arrTmp[2])
						{
							// Grey rows tagged "auto" cannot be deleted with the Delete key or
							// edited by double-click.
							dgvClaimLineAdjustment.Rows[rowInd].DefaultCellStyle.BackColor = Color.Gainsboro;
							dgvClaimLineAdjustment.Rows[rowInd].Tag = "auto";
							bAddtAdj = true;
						}

						if (!bAddPAdj && addPLine != null && arrTmp[0] == addPLine[0] && arrTmp[1] == addPLine[1] && addPLine[2] == arrTmp[2])
						{
							dgvClaimLineAdjustment.Rows[rowInd].DefaultCellStyle.BackColor = Color.Gainsboro;
							dgvClaimLineAdjustment.Rows[rowInd].Tag = "auto";
							bAddPAdj = true;
						}
					}
				}

				// An automatic row with no stored match is inserted at the top. The 23 row goes to
				// index 0 and the 96 row after it, or to index 0 when there is no 23 row.
				int skip = 0;

				if (!bAddtAdj && addtLine != null)
				{
					AdjustmentArray.Insert(skip, addtLine);
					dgvClaimLineAdjustment.Rows.Insert(skip, addtLine);
					dgvClaimLineAdjustment.Rows[skip].DefaultCellStyle.BackColor = Color.Gainsboro;
					dgvClaimLineAdjustment.Rows[skip].Tag = "auto";
					skip++;
				}

				if (!bAddPAdj && addPLine != null)
				{
					AdjustmentArray.Insert(skip, addPLine);
					dgvClaimLineAdjustment.Rows.Insert(skip, addPLine);
					dgvClaimLineAdjustment.Rows[skip].DefaultCellStyle.BackColor = Color.Gainsboro;
					dgvClaimLineAdjustment.Rows[skip].Tag = "auto";
				}

				txtCharge.Text = mitemClaim.Oconv("MR2", new int[] { 299, mintLine });
				// This total covers stored rows only. Calculate_Line below replaces it with the
				// sum of the whole list, inserted rows included.
				txtDeduction.Text = deduction.ToString("N2");

				txtLineQty.Text = mitemClaim.Value(301, mintLine).StringValue;
				txtLineUnit.Text = mitemClaim.Value(300, mintLine).StringValue;
				// Field 302 is used when present. Otherwise the rate is raw field 299 divided by
				// the quantity and then by 100, so 5000 with a quantity of 4 gives 12.5.
				if (mitemClaim.Value(302, mintLine).StringValue != "")
				{
					txtLineRate.Text = mitemClaim.Oconv("MR2", new int[] { 302, mintLine });
				}
				else if (double.TryParse(mitemClaim.Value(301, mintLine).StringValue, out double _) && double.TryParse(mitemClaim.Value(299, mintLine).StringValue, out double _))
				{
					txtLineRate.Text = (Convert.ToDouble(mitemClaim.Value(299, mintLine).StringValue) / Convert.ToDouble(mitemClaim.Value(301, mintLine).StringValue) / 100).ToString();
				}

				Calculate_Line();
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while filling line grid.\n" + ex.Message);
				// Save is disabled so that a partly loaded list cannot overwrite the claim.
				cmdTransfer.Enabled = false;
			}
		}

		/// <summary>
		/// Rebuilds the status grid and list from fields 328 and 329. Each cell joins the code and
		/// its description with one space, so Save's split still recovers the code.
		/// </summary>
		private void Fill_Status_grid()
		{
			try
			{
				StatusArray = new List<string[]>();
				dgvClaimLineStatus.Rows.Clear();

				int LineStatusCounter = mitemClaim.Value(328, mintLine).count;

				if (LineStatusCounter > 0)
				{
					for (var I = 1; I <= LineStatusCounter; I++)
					{
						string[] arrTmp = new string[2];
						arrTmp[0] = mitemClaim.SubValue(328, mintLine, I).StringValue + " " + RefLookUpInDict(Dictionaries835.ClaimStatusCategoryCode, mitemClaim.SubValue(328, mintLine, I).StringValue);
						arrTmp[1] = mitemClaim.SubValue(329, mintLine, I).StringValue + " " + RefLookUpInDict(Dictionaries835.ClaimStatusCode, mitemClaim.SubValue(329, mintLine, I).StringValue);
						StatusArray.Add(arrTmp);
						_ = dgvClaimLineStatus.Rows.Add(arrTmp);
					}
				}
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while filling status.\n" + ex.Message);
			}
		}

		/// <summary>
		/// Entries with an empty subvalue are skipped, so Save renumbers the rest. Stored entries 1
		/// and 3, for example, are written back as 1 and 2.
		/// </summary>
		private void Fill_SupplAmt_grid()
		{
			SuppAmountArray = new List<string[]>();
			dgvSuppAmounts.Rows.Clear();

			try
			{
				// Supplemental Amounts
				// 331
				int l = mitemClaim.Value(331, mintLine).count;
				for (var i = 1; i <= l; i++)
				{
					if (!string.IsNullOrEmpty(mitemClaim.SubValue(331, mintLine, i).StringValue))
					{
						var arrTmp = new string[] { "", "" };

						arrTmp[0] = mitemClaim.TextValue(331, mintLine, i, 1).StringValue + " " + RefLookUpInDict(Dictionaries835.AmountQualifier, (string)mitemClaim.TextValue(331, mintLine, i, 1));
						arrTmp[1] = mitemClaim.Oconv("MR2", new int[] { 331, mintLine, i, 2 });

						SuppAmountArray.Add(arrTmp);

						_ = dgvSuppAmounts.Rows.Add(arrTmp);
					}
				}
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while filling line supplemental amounts.\n" + ex.Message);
			}
		}

		private void Fill_SupplQty_grid()
		{
			SuppQtyArray = new List<string[]>();
			dgvSuppQuantity.Rows.Clear();

			try
			{
				// Supplemental Quantities
				// 332
				int l = mitemClaim.Value(332, mintLine).count;
				for (var i = 1; i <= l; i++)
				{
					if (!string.IsNullOrEmpty(mitemClaim.SubValue(332, mintLine, i).StringValue))
					{
						var arrTmp = new string[]
						{
							"",
							""
						};

						arrTmp[0] = mitemClaim.TextValue(332, mintLine, i, 1).StringValue + " " + RefLookUpInDict(Dictionaries835.QuantityQualifier, mitemClaim.TextValue(332, mintLine, i, 1).StringValue);
						arrTmp[1] = mitemClaim.TextValue(332, mintLine, i, 2).StringValue;

						SuppQtyArray.Add(arrTmp);

						_ = dgvSuppQuantity.Rows.Add(arrTmp);
					}
				}
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while filling line supplemental quantities.\n" + ex.Message);
			}
		}

		private void Fill_SupplRef_grid()
		{
			string sCode = string.Empty;
			SuppRefArray = new List<string[]>();

			try
			{
				// The number of entries is the number of texts in the first subvalue, which holds
				// the types.
				int i = mitemClaim.SubValue(325, mintLine, 1).count;
				if (i > 0)
				{
					// The type of entry I is text I of the first subvalue and its code is text I of
					// the second, as Save writes them.
					for (var I = 1; I <= i; I++)
					{
						var arrTmp = new string[]
						{
							"",
							""
						};

						sCode = mitemClaim.TextValue(325, mintLine, 1, I).StringValue;
						arrTmp[0] = sCode + " " + RefLookUpInDict(Dictionaries835.QuantityQualifier, sCode);
						arrTmp[1] = mitemClaim.TextValue(325, mintLine, 2, I).StringValue;

						SuppRefArray.Add(arrTmp);

						_ = dgvPolicy.Rows.Add(arrTmp);
					}
				}
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while filling supplemental references.\n" + ex.Message);
			}
		}

		/// <summary>
		/// For each value of field 330, reads up to five texts and stops at the first empty one.
		/// Each list item is subtext 1 of that text followed by its description. With no try/catch
		/// here, an exception escapes Show_Adjustments before the dialog opens.
		/// </summary>
		private void Load_Remarks()
		{
			string sCode = string.Empty;

			// Remarks
			// 330
			int i = mitemClaim.Value(330, mintLine).count;
			for (var I = 1; I <= i; I++)
			{
				for (var J = 1; J <= 5; J++)
				{
					if (string.IsNullOrEmpty(mitemClaim.TextValue(330, mintLine, I, J).StringValue))
					{
						break;
					}
					sCode = mitemClaim.SubTextValue(330, mintLine, I, J, 1).StringValue;
					_ = lstRemarks.Items.Add(sCode + " " + RefLookUpInDict(Dictionaries835.RemarkCodes, sCode));
				}
			}
		}

		/// <summary>
		/// Drops the lists when the form closes; the next Show_Adjustments builds them again.
		/// </summary>
		private void FrmMakeAdjustment_Closed(object eventSender, EventArgs eventArgs)
		{
			AdjustmentArray = null;
			StatusArray = null;
			SuppAmountArray = null;
			SuppQtyArray = null;
		}

		/// <summary>
		/// Enter (13) adds or saves the adjustment; the key is then passed on unchanged. The same
		/// pattern is used for the percentage and quantity boxes.
		/// </summary>
		private void TxtAmount_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			int KeyAscii = Convert.ToInt32(eventArgs.KeyChar);
			if (KeyAscii == 13)
			{
				Add_Adjustment();
			}

			if (KeyAscii == 0)
			{
				eventArgs.Handled = true;
			}

			eventArgs.KeyChar = Convert.ToChar(KeyAscii);
		}

		/// <summary>
		/// Takes exactly one deduction method (amount, percentage or quantity) plus a group and a
		/// reason. It computes an amount and then appends a row, or replaces the row at
		/// selectindexCAS.
		/// </summary>
		private void Add_Adjustment()
		{
			if (string.IsNullOrWhiteSpace(txtAmount.Text) && string.IsNullOrWhiteSpace(txtPercentage.Text) && string.IsNullOrWhiteSpace(txtQty.Text))
			{
				_ = HIPAAMessageBox.ShowWarning("You have to enter an Amount or a Percentage or a Quantity", Application.ProductName);
				return;
			}

			// True when any two of the three inputs are filled. Text made only of spaces counts as
			// empty in the check above but as filled here.
			if ((txtAmount.Text != "" && txtPercentage.Text != "" && txtQty.Text != "") || (txtAmount.Text != "" && txtPercentage.Text != "") || (txtPercentage.Text != "" && txtQty.Text != "") || (txtAmount.Text != "" && txtQty.Text != ""))
			{
				_ = HIPAAMessageBox.ShowWarning("You can choose only one method of deduction", Application.ProductName);
				return;
			}

			if (cmbReasonGroup.Text == "")
			{
				_ = HIPAAMessageBox.ShowWarning("You have to assign an Adjustment Reason Group", Application.ProductName);
				return;
			}

			if (cmbReason.Text == "")
			{
				_ = HIPAAMessageBox.ShowWarning("You have to give an Adjustment Reason", Application.ProductName);
				return;
			}

			if (AdjustmentArray is null)
			{
				AdjustmentArray = new List<string[]>();
			}

			try
			{
				var arrTmp = new string[]
				{
					cmbReasonGroup.Text,
					cmbReason.Text,
					"",
					""
				};

				if (txtAmount.Text != "")
				{
					// A non-numeric amount makes the conversion throw; the catch below shows the
					// error and the row is not added.
					arrTmp[2] = Convert.ToSingle(txtAmount.Text).ToString("N2");
				}
				else if (txtPercentage.Text != "")
				{
					// Percentage of the line charge; a 200.00 charge with 15 gives "30.00".
					arrTmp[2] = (Convert.ToDouble(mitemClaim.Oconv("MR2", new int[] { 299, mintLine })) * (Convert.ToDouble(txtPercentage.Text) / 100)).ToString("N2");
				}
				else if (txtQty.Text != "")
				{
					// The per-unit rate from Fill_Grid's formula times the quantity entered. Raw
					// 5000 over a line quantity of 4 gives 12.5, and a quantity of 2 then gives
					// "25.00".
					arrTmp[2] = (Convert.ToDouble(mitemClaim.Value(299, mintLine).StringValue) / Convert.ToDouble(mitemClaim.Value(301, mintLine).StringValue) / 100 * Convert.ToDouble(txtQty.Text)).ToString("N2");
				}

				// The quantity text is stored whichever method was used, so amount and percentage
				// rows keep an empty quantity.
				arrTmp[3] = txtQty.Text;

				if (selectindexCAS == -1)
				{
					AdjustmentArray.Add(arrTmp);
					_ = dgvClaimLineAdjustment.Rows.Add(arrTmp);
				}
				else
				{
					// Editing keeps the row at the same index in both the list and the grid, so
					// later deletes and Save order stay in step.
					AdjustmentArray[selectindexCAS] = arrTmp;
					dgvClaimLineAdjustment.Rows.RemoveAt(selectindexCAS);
					dgvClaimLineAdjustment.Rows.Insert(selectindexCAS, arrTmp);
					dgvClaimLineAdjustment.ClearSelection();
					dgvClaimLineAdjustment.Rows[selectindexCAS].Selected = true;
				}

				cmbReasonGroup.Text = "";
				cmbReason.Text = "";
				txtAmount.Text = "";
				txtQty.Text = "";
				txtPercentage.Text = "";

				Calculate_Line();
				cmdAdd.Text = "Add";
				selectindexCAS = -1;

				// Called only after a successful add or edit, so the default status appears as
				// soon as the first adjustment exists.
				AssignLineLevelCS();
			}
			catch (Exception ex)
			{
				// Conversion errors end up here, before any row is added and with the inputs kept.
				HIPAAUtilities.LogUtil.MessageBoxWithException(ex);
			}
		}

		/// <summary>
		/// Adds a status only when the line has none. With the company default setting at "1" it
		/// uses the company's codes; otherwise it uses "F1" and "3". The codes are passed to
		/// FindIndex for the two combos, and AddStatus(false) then adds whatever text the combos
		/// hold.
		/// </summary>
		private void AssignLineLevelCS()
		{
			if (StatusArray.Count == 0)
			{
				if (_company != null && _company.AdditionalFields["PM_Default"].Equals("1"))
				{
					_ = FindIndex(cmbStatusCategory, _company.AdditionalFields["PM_DefCStatusCat"]);
					_ = FindIndex(cmbStatus, _company.AdditionalFields["PM_DefCStatus"]);
				}
				else
				{
					_ = FindIndex(cmbStatusCategory, "F1");
					_ = FindIndex(cmbStatus, "3");
				}

				AddStatus(false);
			}
		}

		private void TxtPercentage_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			int KeyAscii = Convert.ToInt32(eventArgs.KeyChar);
			if (KeyAscii == 13)
			{
				Add_Adjustment();
			}

			if (KeyAscii == 0)
			{
				eventArgs.Handled = true;
			}

			eventArgs.KeyChar = Convert.ToChar(KeyAscii);
		}

		private void TxtQty_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			int KeyAscii = Convert.ToInt32(eventArgs.KeyChar);
			if (KeyAscii == 13)
			{
				Add_Adjustment();
			}

			if (KeyAscii == 0)
			{
				eventArgs.Handled = true;
			}

			eventArgs.KeyChar = Convert.ToChar(KeyAscii);
		}

		/// <summary>
		/// Sums the adjustment amounts and shows the open amount as charge minus deductions. Rows
		/// of 30 and 20.50 against a 100.00 charge give a deduction of 50.50 and an open amount of
		/// 49.50.
		/// </summary>
		private void Calculate_Line()
		{
			float deduction = 0;

			try
			{
				if (AdjustmentArray != null)
				{
					foreach (string[] arrTmp in AdjustmentArray)
					{
						_ = float.TryParse(arrTmp[2], out float res);
						deduction += res;
					}
				}

				txtDeduction.Text = deduction.ToString("N2");
				_ = float.TryParse(txtCharge.Text, out float charge);
				txtOpenAmount.Text = (charge - deduction).ToString("N2");
			}
			catch (Exception ex)
			{
				Log835.GetLog().ErrorMessage("Error while calculating line.\n" + ex.Message);
			}
		}

		/// <summary>
		/// Rows tagged "auto" are kept; any other row is removed from the grid and from the list at
		/// the same index, and the totals are recomputed.
		/// </summary>
		private void DgvClaimLineAdjustment_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && dgvClaimLineAdjustment.SelectedRows.Count > 0)
			{
				int rowIndex = dgvClaimLineAdjustment.SelectedRows[0].Index;
				if (dgvClaimLineAdjustment.SelectedRows[0].Tag != null)
				{
					return;
				}

				dgvClaimLineAdjustment.Rows.RemoveAt(rowIndex);
				AdjustmentArray.RemoveAt(rowIndex);
				Calculate_Line();
			}
		}

		/// <summary>
		/// Status, amount and quantity deletes remove the same index from the grid and its list;
		/// totals do not depend on these rows.
		/// </summary>
		private void DgvClaimLineStatus_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && dgvClaimLineStatus.SelectedRows.Count > 0)
			{
				int rowIndex = dgvClaimLineStatus.SelectedRows[0].Index;
				dgvClaimLineStatus.Rows.RemoveAt(rowIndex);
				StatusArray.RemoveAt(rowIndex);
			}
		}

		private void DgvSuppAmounts_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && dgvSuppAmounts.SelectedRows.Count > 0)
			{
				int rowIndex = dgvSuppAmounts.SelectedRows[0].Index;
				dgvSuppAmounts.Rows.RemoveAt(rowIndex);
				SuppAmountArray.RemoveAt(rowIndex);
			}
		}

		private void DgvSuppQuantity_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && dgvSuppQuantity.SelectedRows.Count > 0)
			{
				int rowIndex = dgvSuppQuantity.SelectedRows[0].Index;
				dgvSuppQuantity.Rows.RemoveAt(rowIndex);
				SuppQtyArray.RemoveAt(rowIndex);
			}
		}

		/// <summary>
		/// Remarks live only in the list box, which Save reads directly.
		/// </summary>
		private void LstRemarks_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && lstRemarks.SelectedIndex >= 0)
			{
				int rowIndex = lstRemarks.SelectedIndex;
				lstRemarks.Items.RemoveAt(rowIndex);
			}
		}

		/// <summary>
		/// Empties the grids and lists, automatic rows included. txtDeduction and txtOpenAmount
		/// keep their values until the next Calculate_Line.
		/// </summary>
		private void BtnClear_Click(object sender, EventArgs e)
		{
			dgvClaimLineAdjustment.Rows.Clear();
			dgvClaimLineStatus.Rows.Clear();
			dgvSuppAmounts.Rows.Clear();
			dgvSuppQuantity.Rows.Clear();
			lstRemarks.Items.Clear();

			AdjustmentArray.Clear();
			StatusArray.Clear();
			SuppAmountArray.Clear();
			SuppQtyArray.Clear();
			SuppRefArray.Clear();

			selectindexCAS = -1;
		}

		/// <summary>
		/// Loads the chosen row into the inputs and switches the button caption to "Save", so the
		/// next Add_Adjustment replaces this row. The percentage is cleared because a row stores
		/// only the resulting amount.
		/// </summary>
		private void DgvClaimLineAdjustment_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || dgvClaimLineAdjustment.Rows[e.RowIndex].Tag != null)
			{
				return;
			}

			selectindexCAS = e.RowIndex;

			string[] arrTmp = AdjustmentArray[selectindexCAS];

			cmbReasonGroup.Text = arrTmp[0];
			cmbReason.Text = arrTmp[1];

			if (arrTmp.Length > 2)
			{
				txtAmount.Text = arrTmp[2];
			}

			if (arrTmp.Length > 3)
			{
				txtQty.Text = arrTmp[3];
			}

			txtPercentage.Text = "";
			cmdAdd.Text = "Save";
		}

		/// <summary>
		/// Creates and places the controls, and wires the click, key, double-click, Load and Closed
		/// handlers that the methods above depend on.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			var dataGridViewCellStyle1 = new DataGridViewCellStyle();
			var dataGridViewCellStyle2 = new DataGridViewCellStyle();
			ToolTipMain = new ToolTip(components);
			cmdHelp = new Button();
			SSTab1 = new TabControl();
			tabPage01 = new TabPage();
			Frame2 = new GroupBox();
			dgvClaimLineAdjustment = new DataGridView();
			colCLA_AdjGroupCode = new DataGridViewTextBoxColumn();
			colCLA_AdjReason = new DataGridViewTextBoxColumn();
			colCLA_AdjAmount = new DataGridViewTextBoxColumn();
			colCLA_AdjQuantity = new DataGridViewTextBoxColumn();
			cmbReasonGroup = new ComboBox();
			cmbReason = new ComboBox();
			txtAmount = new TextBox();
			txtQty = new TextBox();
			cmdAdd = new Button();
			txtPercentage = new TextBox();
			Label1 = new Label();
			Label2 = new Label();
			Label3 = new Label();
			Label10 = new Label();
			Label11 = new Label();
			tabPage02 = new TabPage();
			FrameSuppQty = new GroupBox();
			dgvSuppQuantity = new DataGridView();
			colSI_TypeQuantity = new DataGridViewTextBoxColumn();
			colSI_Quantity = new DataGridViewTextBoxColumn();
			cboSuppQty = new ComboBox();
			txtSuppQty = new TextBox();
			cmdAddSuppQty = new Button();
			Label6 = new Label();
			Label12 = new Label();
			FrameSuppAmt = new GroupBox();
			dgvSuppAmounts = new DataGridView();
			colSA_TypeOfAmount = new DataGridViewTextBoxColumn();
			colSA_Amount = new DataGridViewTextBoxColumn();
			cboSuppAmount = new ComboBox();
			txtSuppAmount = new TextBox();
			cmdAddSuppAmount = new Button();
			Label13 = new Label();
			Label9 = new Label();
			tabPage03 = new TabPage();
			Frame5 = new GroupBox();
			lstRemarks = new ListBox();
			cmdAddRemark = new Button();
			cboRemarks = new ComboBox();
			tabPage04 = new TabPage();
			Frame7 = new GroupBox();
			dgvPolicy = new DataGridView();
			colPol_Type = new DataGridViewTextBoxColumn();
			colPol_Code = new DataGridViewTextBoxColumn();
			cmdAddRef = new Button();
			txtRefCode = new TextBox();
			cmbRefType = new ComboBox();
			Label20 = new Label();
			Label19 = new Label();
			Frame3 = new GroupBox();
			txtCharge = new TextBox();
			txtLineRate = new TextBox();
			txtLineQty = new TextBox();
			txtLineUnit = new TextBox();
			txtOpenAmount = new TextBox();
			txtDeduction = new TextBox();
			Label4 = new Label();
			Label16 = new Label();
			Label15 = new Label();
			Label14 = new Label();
			Label5 = new Label();
			Label7 = new Label();
			cmdCancel = new Button();
			cmdTransfer = new Button();
			Frame4 = new GroupBox();
			dgvClaimLineStatus = new DataGridView();
			colCLS_ClaimStatusCategory = new DataGridViewTextBoxColumn();
			colCLS_ClaimStatus = new DataGridViewTextBoxColumn();
			cmdAddStatus = new Button();
			cmbStatusCategory = new ComboBox();
			cmbStatus = new ComboBox();
			Label18 = new Label();
			Label17 = new Label();
			btnClear = new Button();
			SSTab1.SuspendLayout();
			tabPage01.SuspendLayout();
			Frame2.SuspendLayout();
			((ISupportInitialize)dgvClaimLineAdjustment).BeginInit();
			tabPage02.SuspendLayout();
			FrameSuppQty.SuspendLayout();
			((ISupportInitialize)dgvSuppQuantity).BeginInit();
			FrameSuppAmt.SuspendLayout();
			((ISupportInitialize)dgvSuppAmounts).BeginInit();
			tabPage03.SuspendLayout();
			Frame5.SuspendLayout();
			tabPage04.SuspendLayout();
			Frame7.SuspendLayout();
			((ISupportInitialize)dgvPolicy).BeginInit();
			Frame3.SuspendLayout();
			Frame4.SuspendLayout();
			((ISupportInitialize)dgvClaimLineStatus).BeginInit();
			SuspendLayout();
			// 
			// cmdHelp
			// 
			cmdHelp.BackColor = SystemColors.Control;
			cmdHelp.Cursor = Cursors.Default;
			cmdHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdHelp.ForeColor = SystemColors.ControlText;
			cmdHelp.Location = new Point(320, 648);
			cmdHelp.Name = "cmdHelp";
			cmdHelp.RightToLeft = RightToLeft.No;
			cmdHelp.Size = new Size(57, 25);
			cmdHelp.TabIndex = 55;
			cmdHelp.Text = "&Help";
			cmdHelp.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdHelp.UseVisualStyleBackColor = false;
			// 
			// SSTab1
			// 
			SSTab1.Controls.Add(tabPage01);
			SSTab1.Controls.Add(tabPage02);
			SSTab1.Controls.Add(tabPage03);
			SSTab1.Location = new Point(8, 80);
			SSTab1.Name = "SSTab1";
			SSTab1.SelectedIndex = 0;
			SSTab1.Size = new Size(723, 305);
			SSTab1.TabIndex = 1;
			// 
			// tabPage01
			// 
			tabPage01.Controls.Add(Frame2);
			tabPage01.Location = new Point(4, 22);
			tabPage01.Name = "tabPage01";
			tabPage01.Size = new Size(715, 279);
			tabPage01.TabIndex = 0;
			tabPage01.Text = "Claim Line Adjustment";
			// 
			// Frame2
			// 
			Frame2.BackColor = SystemColors.Control;
			Frame2.Controls.Add(dgvClaimLineAdjustment);
			Frame2.Controls.Add(cmbReasonGroup);
			Frame2.Controls.Add(cmbReason);
			Frame2.Controls.Add(txtAmount);
			Frame2.Controls.Add(txtQty);
			Frame2.Controls.Add(cmdAdd);
			Frame2.Controls.Add(txtPercentage);
			Frame2.Controls.Add(Label1);
			Frame2.Controls.Add(Label2);
			Frame2.Controls.Add(Label3);
			Frame2.Controls.Add(Label10);
			Frame2.Controls.Add(Label11);
			Frame2.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Frame2.ForeColor = SystemColors.ControlText;
			Frame2.Location = new Point(5, -4);
			Frame2.Name = "Frame2";
			Frame2.RightToLeft = RightToLeft.No;
			Frame2.Size = new Size(705, 273);
			Frame2.TabIndex = 27;
			Frame2.TabStop = false;
			// 
			// dgvClaimLineAdjustment
			// 
			dgvClaimLineAdjustment.AllowUserToAddRows = false;
			dgvClaimLineAdjustment.AllowUserToDeleteRows = false;
			dgvClaimLineAdjustment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvClaimLineAdjustment.Columns.AddRange(new DataGridViewColumn[] { colCLA_AdjGroupCode, colCLA_AdjReason, colCLA_AdjAmount, colCLA_AdjQuantity });
			dgvClaimLineAdjustment.Location = new Point(2, 116);
			dgvClaimLineAdjustment.Name = "dgvClaimLineAdjustment";
			dgvClaimLineAdjustment.ReadOnly = true;
			dgvClaimLineAdjustment.RowHeadersVisible = false;
			dgvClaimLineAdjustment.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvClaimLineAdjustment.Size = new Size(703, 157);
			dgvClaimLineAdjustment.TabIndex = 55;
			dgvClaimLineAdjustment.CellDoubleClick += DgvClaimLineAdjustment_CellDoubleClick;
			dgvClaimLineAdjustment.KeyDown += DgvClaimLineAdjustment_KeyDown;
			// 
			// colCLA_AdjGroupCode
			// 
			colCLA_AdjGroupCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCLA_AdjGroupCode.HeaderText = "Adj. Group Code";
			colCLA_AdjGroupCode.Name = "colCLA_AdjGroupCode";
			colCLA_AdjGroupCode.ReadOnly = true;
			// 
			// colCLA_AdjReason
			// 
			colCLA_AdjReason.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCLA_AdjReason.HeaderText = "Adj. Reason";
			colCLA_AdjReason.Name = "colCLA_AdjReason";
			colCLA_AdjReason.ReadOnly = true;
			// 
			// colCLA_AdjAmount
			// 
			colCLA_AdjAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle1.Format = "N2";
			dataGridViewCellStyle1.NullValue = null;
			colCLA_AdjAmount.DefaultCellStyle = dataGridViewCellStyle1;
			colCLA_AdjAmount.HeaderText = "Adj. Amount";
			colCLA_AdjAmount.Name = "colCLA_AdjAmount";
			colCLA_AdjAmount.ReadOnly = true;
			colCLA_AdjAmount.Width = 102;
			// 
			// colCLA_AdjQuantity
			// 
			colCLA_AdjQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			colCLA_AdjQuantity.HeaderText = "Adj. Quantity";
			colCLA_AdjQuantity.Name = "colCLA_AdjQuantity";
			colCLA_AdjQuantity.ReadOnly = true;
			colCLA_AdjQuantity.Width = 105;
			// 
			// cmbReasonGroup
			// 
			cmbReasonGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cmbReasonGroup.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmbReasonGroup.BackColor = SystemColors.Window;
			cmbReasonGroup.Cursor = Cursors.Default;
			cmbReasonGroup.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			cmbReasonGroup.ForeColor = SystemColors.WindowText;
			cmbReasonGroup.Location = new Point(8, 32);
			cmbReasonGroup.Name = "cmbReasonGroup";
			cmbReasonGroup.RightToLeft = RightToLeft.No;
			cmbReasonGroup.Size = new Size(362, 24);
			cmbReasonGroup.TabIndex = 3;
			// 
			// cmbReason
			// 
			cmbReason.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cmbReason.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmbReason.BackColor = SystemColors.Window;
			cmbReason.Cursor = Cursors.Default;
			cmbReason.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			cmbReason.ForeColor = SystemColors.WindowText;
			cmbReason.Location = new Point(6, 86);
			cmbReason.Name = "cmbReason";
			cmbReason.RightToLeft = RightToLeft.No;
			cmbReason.Size = new Size(577, 24);
			cmbReason.TabIndex = 4;
			// 
			// txtAmount
			// 
			txtAmount.AcceptsReturn = true;
			txtAmount.BackColor = SystemColors.Window;
			txtAmount.Cursor = Cursors.IBeam;
			txtAmount.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			txtAmount.ForeColor = SystemColors.WindowText;
			txtAmount.Location = new Point(384, 32);
			txtAmount.MaxLength = 0;
			txtAmount.Name = "txtAmount";
			txtAmount.RightToLeft = RightToLeft.No;
			txtAmount.Size = new Size(76, 26);
			txtAmount.TabIndex = 5;
			txtAmount.TextAlign = HorizontalAlignment.Right;
			txtAmount.KeyPress += TxtAmount_KeyPress;
			// 
			// txtQty
			// 
			txtQty.AcceptsReturn = true;
			txtQty.BackColor = SystemColors.Window;
			txtQty.Cursor = Cursors.IBeam;
			txtQty.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			txtQty.ForeColor = SystemColors.WindowText;
			txtQty.Location = new Point(616, 32);
			txtQty.MaxLength = 0;
			txtQty.Name = "txtQty";
			txtQty.RightToLeft = RightToLeft.No;
			txtQty.Size = new Size(64, 26);
			txtQty.TabIndex = 7;
			txtQty.TextAlign = HorizontalAlignment.Right;
			txtQty.KeyPress += TxtQty_KeyPress;
			// 
			// cmdAdd
			// 
			cmdAdd.BackColor = SystemColors.Control;
			cmdAdd.Cursor = Cursors.Default;
			cmdAdd.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAdd.ForeColor = SystemColors.ControlText;
			cmdAdd.Location = new Point(592, 86);
			cmdAdd.Name = "cmdAdd";
			cmdAdd.RightToLeft = RightToLeft.No;
			cmdAdd.Size = new Size(57, 24);
			cmdAdd.TabIndex = 8;
			cmdAdd.Text = "Add";
			cmdAdd.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAdd.UseVisualStyleBackColor = false;
			cmdAdd.Click += CmdAdd_Click;
			// 
			// txtPercentage
			// 
			txtPercentage.AcceptsReturn = true;
			txtPercentage.BackColor = SystemColors.Window;
			txtPercentage.Cursor = Cursors.IBeam;
			txtPercentage.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			txtPercentage.ForeColor = SystemColors.WindowText;
			txtPercentage.Location = new Point(480, 32);
			txtPercentage.MaxLength = 0;
			txtPercentage.Name = "txtPercentage";
			txtPercentage.RightToLeft = RightToLeft.No;
			txtPercentage.Size = new Size(72, 26);
			txtPercentage.TabIndex = 6;
			txtPercentage.KeyPress += TxtPercentage_KeyPress;
			// 
			// Label1
			// 
			Label1.BackColor = SystemColors.Control;
			Label1.Cursor = Cursors.Default;
			Label1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label1.ForeColor = SystemColors.ControlText;
			Label1.Location = new Point(8, 16);
			Label1.Name = "Label1";
			Label1.RightToLeft = RightToLeft.No;
			Label1.Size = new Size(177, 25);
			Label1.TabIndex = 33;
			Label1.Text = "Adjustment Reason Group";
			// 
			// Label2
			// 
			Label2.BackColor = SystemColors.Control;
			Label2.Cursor = Cursors.Default;
			Label2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label2.ForeColor = SystemColors.ControlText;
			Label2.Location = new Point(5, 58);
			Label2.Name = "Label2";
			Label2.RightToLeft = RightToLeft.No;
			Label2.Size = new Size(193, 25);
			Label2.TabIndex = 32;
			Label2.Text = "Adjustment Reason";
			// 
			// Label3
			// 
			Label3.BackColor = SystemColors.Control;
			Label3.Cursor = Cursors.Default;
			Label3.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label3.ForeColor = SystemColors.ControlText;
			Label3.Location = new Point(376, 16);
			Label3.Name = "Label3";
			Label3.RightToLeft = RightToLeft.No;
			Label3.Size = new Size(313, 17);
			Label3.TabIndex = 31;
			Label3.Text = "Deduct Amount or Percentage or reduce Quantity by";
			// 
			// Label10
			// 
			Label10.BackColor = SystemColors.Control;
			Label10.Cursor = Cursors.Default;
			Label10.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Label10.ForeColor = SystemColors.ControlText;
			Label10.Location = new Point(568, 33);
			Label10.Name = "Label10";
			Label10.RightToLeft = RightToLeft.No;
			Label10.Size = new Size(26, 25);
			Label10.TabIndex = 30;
			Label10.Text = "%";
			// 
			// Label11
			// 
			Label11.BackColor = SystemColors.Control;
			Label11.Cursor = Cursors.Default;
			Label11.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Label11.ForeColor = SystemColors.ControlText;
			Label11.Location = new Point(368, 32);
			Label11.Name = "Label11";
			Label11.RightToLeft = RightToLeft.No;
			Label11.Size = new Size(9, 25);
			Label11.TabIndex = 29;
			Label11.Text = "$";
			// 
			// tabPage02
			// 
			tabPage02.Controls.Add(FrameSuppQty);
			tabPage02.Controls.Add(FrameSuppAmt);
			tabPage02.Location = new Point(4, 22);
			tabPage02.Name = "tabPage02";
			tabPage02.Size = new Size(715, 279);
			tabPage02.TabIndex = 0;
			tabPage02.Text = "Supplemental Information";
			// 
			// FrameSuppQty
			// 
			FrameSuppQty.BackColor = SystemColors.Control;
			FrameSuppQty.Controls.Add(dgvSuppQuantity);
			FrameSuppQty.Controls.Add(cboSuppQty);
			FrameSuppQty.Controls.Add(txtSuppQty);
			FrameSuppQty.Controls.Add(cmdAddSuppQty);
			FrameSuppQty.Controls.Add(Label6);
			FrameSuppQty.Controls.Add(Label12);
			FrameSuppQty.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			FrameSuppQty.ForeColor = SystemColors.ControlText;
			FrameSuppQty.Location = new Point(368, 3);
			FrameSuppQty.Name = "FrameSuppQty";
			FrameSuppQty.RightToLeft = RightToLeft.No;
			FrameSuppQty.Size = new Size(345, 273);
			FrameSuppQty.TabIndex = 34;
			FrameSuppQty.TabStop = false;
			FrameSuppQty.Text = "Supplemental Quantity Information";
			// 
			// dgvSuppQuantity
			// 
			dgvSuppQuantity.AllowUserToAddRows = false;
			dgvSuppQuantity.AllowUserToDeleteRows = false;
			dgvSuppQuantity.ColumnHeadersHeight = 22;
			dgvSuppQuantity.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgvSuppQuantity.Columns.AddRange(new DataGridViewColumn[] { colSI_TypeQuantity, colSI_Quantity });
			dgvSuppQuantity.Location = new Point(6, 91);
			dgvSuppQuantity.Name = "dgvSuppQuantity";
			dgvSuppQuantity.ReadOnly = true;
			dgvSuppQuantity.RowHeadersVisible = false;
			dgvSuppQuantity.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvSuppQuantity.Size = new Size(333, 176);
			dgvSuppQuantity.TabIndex = 39;
			dgvSuppQuantity.KeyDown += DgvSuppQuantity_KeyDown;
			// 
			// colSI_TypeQuantity
			// 
			colSI_TypeQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colSI_TypeQuantity.HeaderText = "Type of Quantity";
			colSI_TypeQuantity.Name = "colSI_TypeQuantity";
			colSI_TypeQuantity.ReadOnly = true;
			// 
			// colSI_Quantity
			// 
			colSI_Quantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			colSI_Quantity.HeaderText = "Quantity";
			colSI_Quantity.Name = "colSI_Quantity";
			colSI_Quantity.ReadOnly = true;
			colSI_Quantity.Width = 77;
			// 
			// cboSuppQty
			// 
			cboSuppQty.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cboSuppQty.AutoCompleteSource = AutoCompleteSource.ListItems;
			cboSuppQty.BackColor = SystemColors.Window;
			cboSuppQty.Cursor = Cursors.Default;
			cboSuppQty.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			cboSuppQty.ForeColor = SystemColors.WindowText;
			cboSuppQty.Location = new Point(6, 32);
			cboSuppQty.Name = "cboSuppQty";
			cboSuppQty.RightToLeft = RightToLeft.No;
			cboSuppQty.Size = new Size(265, 24);
			cboSuppQty.TabIndex = 16;
			// 
			// txtSuppQty
			// 
			txtSuppQty.AcceptsReturn = true;
			txtSuppQty.BackColor = SystemColors.Window;
			txtSuppQty.Cursor = Cursors.IBeam;
			txtSuppQty.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtSuppQty.ForeColor = SystemColors.WindowText;
			txtSuppQty.Location = new Point(286, 32);
			txtSuppQty.MaxLength = 0;
			txtSuppQty.Name = "txtSuppQty";
			txtSuppQty.RightToLeft = RightToLeft.No;
			txtSuppQty.Size = new Size(49, 22);
			txtSuppQty.TabIndex = 17;
			// 
			// cmdAddSuppQty
			// 
			cmdAddSuppQty.BackColor = SystemColors.Control;
			cmdAddSuppQty.Cursor = Cursors.Default;
			cmdAddSuppQty.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAddSuppQty.ForeColor = SystemColors.ControlText;
			cmdAddSuppQty.Location = new Point(286, 60);
			cmdAddSuppQty.Name = "cmdAddSuppQty";
			cmdAddSuppQty.RightToLeft = RightToLeft.No;
			cmdAddSuppQty.Size = new Size(49, 25);
			cmdAddSuppQty.TabIndex = 36;
			cmdAddSuppQty.Text = "Add";
			cmdAddSuppQty.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAddSuppQty.UseVisualStyleBackColor = false;
			cmdAddSuppQty.Click += CmdAddSuppQty_Click;
			// 
			// Label6
			// 
			Label6.BackColor = SystemColors.Control;
			Label6.Cursor = Cursors.Default;
			Label6.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label6.ForeColor = SystemColors.ControlText;
			Label6.Location = new Point(6, 16);
			Label6.Name = "Label6";
			Label6.RightToLeft = RightToLeft.No;
			Label6.Size = new Size(257, 25);
			Label6.TabIndex = 38;
			Label6.Text = "Type of Quantity";
			// 
			// Label12
			// 
			Label12.BackColor = SystemColors.Control;
			Label12.Cursor = Cursors.Default;
			Label12.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label12.ForeColor = SystemColors.ControlText;
			Label12.Location = new Point(286, 16);
			Label12.Name = "Label12";
			Label12.RightToLeft = RightToLeft.No;
			Label12.Size = new Size(49, 17);
			Label12.TabIndex = 37;
			Label12.Text = "Qty";
			// 
			// FrameSuppAmt
			// 
			FrameSuppAmt.BackColor = SystemColors.Control;
			FrameSuppAmt.Controls.Add(dgvSuppAmounts);
			FrameSuppAmt.Controls.Add(cboSuppAmount);
			FrameSuppAmt.Controls.Add(txtSuppAmount);
			FrameSuppAmt.Controls.Add(cmdAddSuppAmount);
			FrameSuppAmt.Controls.Add(Label13);
			FrameSuppAmt.Controls.Add(Label9);
			FrameSuppAmt.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			FrameSuppAmt.ForeColor = SystemColors.ControlText;
			FrameSuppAmt.Location = new Point(8, 3);
			FrameSuppAmt.Name = "FrameSuppAmt";
			FrameSuppAmt.RightToLeft = RightToLeft.No;
			FrameSuppAmt.Size = new Size(353, 273);
			FrameSuppAmt.TabIndex = 39;
			FrameSuppAmt.TabStop = false;
			FrameSuppAmt.Text = "Supplemental Amounts";
			// 
			// dgvSuppAmounts
			// 
			dgvSuppAmounts.AllowUserToAddRows = false;
			dgvSuppAmounts.AllowUserToDeleteRows = false;
			dgvSuppAmounts.ColumnHeadersHeight = 22;
			dgvSuppAmounts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgvSuppAmounts.Columns.AddRange(new DataGridViewColumn[] { colSA_TypeOfAmount, colSA_Amount });
			dgvSuppAmounts.Location = new Point(6, 91);
			dgvSuppAmounts.Name = "dgvSuppAmounts";
			dgvSuppAmounts.ReadOnly = true;
			dgvSuppAmounts.RowHeadersVisible = false;
			dgvSuppAmounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvSuppAmounts.Size = new Size(339, 176);
			dgvSuppAmounts.TabIndex = 40;
			dgvSuppAmounts.KeyDown += DgvSuppAmounts_KeyDown;
			// 
			// colSA_TypeOfAmount
			// 
			colSA_TypeOfAmount.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colSA_TypeOfAmount.HeaderText = "Type of Amount";
			colSA_TypeOfAmount.Name = "colSA_TypeOfAmount";
			colSA_TypeOfAmount.ReadOnly = true;
			// 
			// colSA_Amount
			// 
			colSA_Amount.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			colSA_Amount.DefaultCellStyle = dataGridViewCellStyle2;
			colSA_Amount.HeaderText = "Amount";
			colSA_Amount.Name = "colSA_Amount";
			colSA_Amount.ReadOnly = true;
			colSA_Amount.Width = 76;
			// 
			// cboSuppAmount
			// 
			cboSuppAmount.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cboSuppAmount.AutoCompleteSource = AutoCompleteSource.ListItems;
			cboSuppAmount.BackColor = SystemColors.Window;
			cboSuppAmount.Cursor = Cursors.Default;
			cboSuppAmount.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			cboSuppAmount.ForeColor = SystemColors.WindowText;
			cboSuppAmount.Location = new Point(6, 32);
			cboSuppAmount.Name = "cboSuppAmount";
			cboSuppAmount.RightToLeft = RightToLeft.No;
			cboSuppAmount.Size = new Size(281, 24);
			cboSuppAmount.TabIndex = 14;
			// 
			// txtSuppAmount
			// 
			txtSuppAmount.AcceptsReturn = true;
			txtSuppAmount.BackColor = SystemColors.Window;
			txtSuppAmount.Cursor = Cursors.IBeam;
			txtSuppAmount.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtSuppAmount.ForeColor = SystemColors.WindowText;
			txtSuppAmount.Location = new Point(294, 32);
			txtSuppAmount.MaxLength = 0;
			txtSuppAmount.Name = "txtSuppAmount";
			txtSuppAmount.RightToLeft = RightToLeft.No;
			txtSuppAmount.Size = new Size(53, 22);
			txtSuppAmount.TabIndex = 15;
			// 
			// cmdAddSuppAmount
			// 
			cmdAddSuppAmount.BackColor = SystemColors.Control;
			cmdAddSuppAmount.Cursor = Cursors.Default;
			cmdAddSuppAmount.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAddSuppAmount.ForeColor = SystemColors.ControlText;
			cmdAddSuppAmount.Location = new Point(298, 60);
			cmdAddSuppAmount.Name = "cmdAddSuppAmount";
			cmdAddSuppAmount.RightToLeft = RightToLeft.No;
			cmdAddSuppAmount.Size = new Size(49, 25);
			cmdAddSuppAmount.TabIndex = 40;
			cmdAddSuppAmount.Text = "Add";
			cmdAddSuppAmount.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAddSuppAmount.UseVisualStyleBackColor = false;
			cmdAddSuppAmount.Click += CmdAddSuppAmount_Click;
			// 
			// Label13
			// 
			Label13.BackColor = SystemColors.Control;
			Label13.Cursor = Cursors.Default;
			Label13.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label13.ForeColor = SystemColors.ControlText;
			Label13.Location = new Point(6, 16);
			Label13.Name = "Label13";
			Label13.RightToLeft = RightToLeft.No;
			Label13.Size = new Size(249, 17);
			Label13.TabIndex = 43;
			Label13.Text = "Type of Amount";
			// 
			// Label9
			// 
			Label9.BackColor = SystemColors.Control;
			Label9.Cursor = Cursors.Default;
			Label9.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label9.ForeColor = SystemColors.ControlText;
			Label9.Location = new Point(295, 16);
			Label9.Name = "Label9";
			Label9.RightToLeft = RightToLeft.No;
			Label9.Size = new Size(56, 17);
			Label9.TabIndex = 42;
			Label9.Text = "Amount";
			// 
			// tabPage03
			// 
			tabPage03.Controls.Add(Frame5);
			tabPage03.Location = new Point(4, 22);
			tabPage03.Name = "tabPage03";
			tabPage03.Size = new Size(715, 279);
			tabPage03.TabIndex = 0;
			tabPage03.Text = "Remarks";
			// 
			// Frame5
			// 
			Frame5.BackColor = SystemColors.Control;
			Frame5.Controls.Add(lstRemarks);
			Frame5.Controls.Add(cmdAddRemark);
			Frame5.Controls.Add(cboRemarks);
			Frame5.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			Frame5.ForeColor = SystemColors.ControlText;
			Frame5.Location = new Point(5, 3);
			Frame5.Name = "Frame5";
			Frame5.RightToLeft = RightToLeft.No;
			Frame5.Size = new Size(705, 273);
			Frame5.TabIndex = 44;
			Frame5.TabStop = false;
			// 
			// lstRemarks
			// 
			lstRemarks.BackColor = SystemColors.Window;
			lstRemarks.Cursor = Cursors.Default;
			lstRemarks.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			lstRemarks.ForeColor = SystemColors.WindowText;
			lstRemarks.Location = new Point(10, 79);
			lstRemarks.Name = "lstRemarks";
			lstRemarks.RightToLeft = RightToLeft.No;
			lstRemarks.Size = new Size(689, 173);
			lstRemarks.TabIndex = 47;
			lstRemarks.KeyDown += LstRemarks_KeyDown;
			// 
			// cmdAddRemark
			// 
			cmdAddRemark.BackColor = SystemColors.Control;
			cmdAddRemark.Cursor = Cursors.Default;
			cmdAddRemark.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAddRemark.ForeColor = SystemColors.ControlText;
			cmdAddRemark.Location = new Point(636, 46);
			cmdAddRemark.Name = "cmdAddRemark";
			cmdAddRemark.RightToLeft = RightToLeft.No;
			cmdAddRemark.Size = new Size(57, 25);
			cmdAddRemark.TabIndex = 46;
			cmdAddRemark.Text = "Add";
			cmdAddRemark.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAddRemark.UseVisualStyleBackColor = false;
			cmdAddRemark.Click += CmdAddRemark_Click;
			// 
			// cboRemarks
			// 
			cboRemarks.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cboRemarks.AutoCompleteSource = AutoCompleteSource.ListItems;
			cboRemarks.BackColor = SystemColors.Window;
			cboRemarks.Cursor = Cursors.Default;
			cboRemarks.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			cboRemarks.ForeColor = SystemColors.WindowText;
			cboRemarks.Location = new Point(12, 19);
			cboRemarks.Name = "cboRemarks";
			cboRemarks.RightToLeft = RightToLeft.No;
			cboRemarks.Size = new Size(681, 21);
			cboRemarks.TabIndex = 45;
			// 
			// tabPage04
			// 
			tabPage04.Controls.Add(Frame7);
			tabPage04.Location = new Point(4, 22);
			tabPage04.Name = "tabPage04";
			tabPage04.Size = new Size(715, 279);
			tabPage04.TabIndex = 0;
			tabPage04.Text = "HealthCare Policy ID";
			// 
			// Frame7
			// 
			Frame7.BackColor = SystemColors.Control;
			Frame7.Controls.Add(dgvPolicy);
			Frame7.Controls.Add(cmdAddRef);
			Frame7.Controls.Add(txtRefCode);
			Frame7.Controls.Add(cmbRefType);
			Frame7.Controls.Add(Label20);
			Frame7.Controls.Add(Label19);
			Frame7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Frame7.ForeColor = SystemColors.ControlText;
			Frame7.Location = new Point(12, 8);
			Frame7.Name = "Frame7";
			Frame7.RightToLeft = RightToLeft.No;
			Frame7.Size = new Size(689, 262);
			Frame7.TabIndex = 58;
			Frame7.TabStop = false;
			Frame7.Text = "HealthCare Policy Identification";
			// 
			// dgvPolicy
			// 
			dgvPolicy.AllowUserToAddRows = false;
			dgvPolicy.AllowUserToDeleteRows = false;
			dgvPolicy.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvPolicy.Columns.AddRange(new DataGridViewColumn[] { colPol_Type, colPol_Code });
			dgvPolicy.Location = new Point(9, 70);
			dgvPolicy.Name = "dgvPolicy";
			dgvPolicy.Size = new Size(674, 186);
			dgvPolicy.TabIndex = 65;
			// 
			// colPol_Type
			// 
			colPol_Type.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colPol_Type.HeaderText = "Type";
			colPol_Type.Name = "colPol_Type";
			// 
			// colPol_Code
			// 
			colPol_Code.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			colPol_Code.HeaderText = "Code";
			colPol_Code.Name = "colPol_Code";
			// 
			// cmdAddRef
			// 
			cmdAddRef.BackColor = SystemColors.Control;
			cmdAddRef.Cursor = Cursors.Default;
			cmdAddRef.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAddRef.ForeColor = SystemColors.ControlText;
			cmdAddRef.Location = new Point(592, 40);
			cmdAddRef.Name = "cmdAddRef";
			cmdAddRef.RightToLeft = RightToLeft.No;
			cmdAddRef.Size = new Size(73, 25);
			cmdAddRef.TabIndex = 61;
			cmdAddRef.Text = "Add";
			cmdAddRef.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAddRef.UseVisualStyleBackColor = false;
			cmdAddRef.Click += CmdAddRef_Click;
			// 
			// txtRefCode
			// 
			txtRefCode.AcceptsReturn = true;
			txtRefCode.BackColor = SystemColors.Window;
			txtRefCode.Cursor = Cursors.IBeam;
			txtRefCode.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtRefCode.ForeColor = SystemColors.WindowText;
			txtRefCode.Location = new Point(288, 40);
			txtRefCode.MaxLength = 0;
			txtRefCode.Name = "txtRefCode";
			txtRefCode.RightToLeft = RightToLeft.No;
			txtRefCode.Size = new Size(241, 22);
			txtRefCode.TabIndex = 60;
			// 
			// cmbRefType
			// 
			cmbRefType.BackColor = SystemColors.Window;
			cmbRefType.Cursor = Cursors.Default;
			cmbRefType.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			cmbRefType.ForeColor = SystemColors.WindowText;
			cmbRefType.Location = new Point(16, 40);
			cmbRefType.Name = "cmbRefType";
			cmbRefType.RightToLeft = RightToLeft.No;
			cmbRefType.Size = new Size(265, 24);
			cmbRefType.TabIndex = 59;
			// 
			// Label20
			// 
			Label20.BackColor = SystemColors.Control;
			Label20.Cursor = Cursors.Default;
			Label20.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label20.ForeColor = SystemColors.ControlText;
			Label20.Location = new Point(288, 24);
			Label20.Name = "Label20";
			Label20.RightToLeft = RightToLeft.No;
			Label20.Size = new Size(49, 17);
			Label20.TabIndex = 64;
			Label20.Text = "Code";
			// 
			// Label19
			// 
			Label19.BackColor = SystemColors.Control;
			Label19.Cursor = Cursors.Default;
			Label19.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label19.ForeColor = SystemColors.ControlText;
			Label19.Location = new Point(16, 24);
			Label19.Name = "Label19";
			Label19.RightToLeft = RightToLeft.No;
			Label19.Size = new Size(257, 25);
			Label19.TabIndex = 63;
			Label19.Text = "Type";
			// 
			// Frame3
			// 
			Frame3.BackColor = SystemColors.Control;
			Frame3.Controls.Add(txtCharge);
			Frame3.Controls.Add(txtLineRate);
			Frame3.Controls.Add(txtLineQty);
			Frame3.Controls.Add(txtLineUnit);
			Frame3.Controls.Add(txtOpenAmount);
			Frame3.Controls.Add(txtDeduction);
			Frame3.Controls.Add(Label4);
			Frame3.Controls.Add(Label16);
			Frame3.Controls.Add(Label15);
			Frame3.Controls.Add(Label14);
			Frame3.Controls.Add(Label5);
			Frame3.Controls.Add(Label7);
			Frame3.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Frame3.ForeColor = SystemColors.ControlText;
			Frame3.Location = new Point(8, 8);
			Frame3.Name = "Frame3";
			Frame3.RightToLeft = RightToLeft.No;
			Frame3.Size = new Size(721, 65);
			Frame3.TabIndex = 19;
			Frame3.TabStop = false;
			Frame3.Text = "Line Charges";
			// 
			// txtCharge
			// 
			txtCharge.AcceptsReturn = true;
			txtCharge.BackColor = SystemColors.Window;
			txtCharge.Cursor = Cursors.IBeam;
			txtCharge.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtCharge.ForeColor = SystemColors.WindowText;
			txtCharge.Location = new Point(224, 32);
			txtCharge.MaxLength = 0;
			txtCharge.Name = "txtCharge";
			txtCharge.RightToLeft = RightToLeft.No;
			txtCharge.Size = new Size(81, 22);
			txtCharge.TabIndex = 56;
			// 
			// txtLineRate
			// 
			txtLineRate.AcceptsReturn = true;
			txtLineRate.BackColor = SystemColors.Window;
			txtLineRate.Cursor = Cursors.IBeam;
			txtLineRate.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtLineRate.ForeColor = SystemColors.WindowText;
			txtLineRate.Location = new Point(144, 32);
			txtLineRate.MaxLength = 0;
			txtLineRate.Name = "txtLineRate";
			txtLineRate.RightToLeft = RightToLeft.No;
			txtLineRate.Size = new Size(57, 22);
			txtLineRate.TabIndex = 53;
			// 
			// txtLineQty
			// 
			txtLineQty.AcceptsReturn = true;
			txtLineQty.BackColor = SystemColors.Window;
			txtLineQty.Cursor = Cursors.IBeam;
			txtLineQty.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtLineQty.ForeColor = SystemColors.WindowText;
			txtLineQty.Location = new Point(16, 32);
			txtLineQty.MaxLength = 0;
			txtLineQty.Name = "txtLineQty";
			txtLineQty.RightToLeft = RightToLeft.No;
			txtLineQty.Size = new Size(57, 22);
			txtLineQty.TabIndex = 51;
			// 
			// txtLineUnit
			// 
			txtLineUnit.AcceptsReturn = true;
			txtLineUnit.BackColor = SystemColors.Window;
			txtLineUnit.Cursor = Cursors.IBeam;
			txtLineUnit.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			txtLineUnit.ForeColor = SystemColors.WindowText;
			txtLineUnit.Location = new Point(88, 32);
			txtLineUnit.MaxLength = 0;
			txtLineUnit.Name = "txtLineUnit";
			txtLineUnit.RightToLeft = RightToLeft.No;
			txtLineUnit.Size = new Size(41, 22);
			txtLineUnit.TabIndex = 49;
			// 
			// txtOpenAmount
			// 
			txtOpenAmount.AcceptsReturn = true;
			txtOpenAmount.BackColor = SystemColors.Window;
			txtOpenAmount.Cursor = Cursors.IBeam;
			txtOpenAmount.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			txtOpenAmount.ForeColor = Color.Red;
			txtOpenAmount.Location = new Point(567, 32);
			txtOpenAmount.MaxLength = 0;
			txtOpenAmount.Name = "txtOpenAmount";
			txtOpenAmount.RightToLeft = RightToLeft.No;
			txtOpenAmount.Size = new Size(73, 22);
			txtOpenAmount.TabIndex = 22;
			txtOpenAmount.TextAlign = HorizontalAlignment.Right;
			// 
			// txtDeduction
			// 
			txtDeduction.AcceptsReturn = true;
			txtDeduction.BackColor = SystemColors.Window;
			txtDeduction.Cursor = Cursors.IBeam;
			txtDeduction.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			txtDeduction.ForeColor = Color.Red;
			txtDeduction.Location = new Point(448, 32);
			txtDeduction.MaxLength = 0;
			txtDeduction.Name = "txtDeduction";
			txtDeduction.RightToLeft = RightToLeft.No;
			txtDeduction.Size = new Size(81, 22);
			txtDeduction.TabIndex = 21;
			txtDeduction.TextAlign = HorizontalAlignment.Right;
			// 
			// Label4
			// 
			Label4.BackColor = SystemColors.Control;
			Label4.Cursor = Cursors.Default;
			Label4.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label4.ForeColor = SystemColors.ControlText;
			Label4.Location = new Point(567, 16);
			Label4.Name = "Label4";
			Label4.RightToLeft = RightToLeft.No;
			Label4.Size = new Size(97, 17);
			Label4.TabIndex = 57;
			Label4.Text = "Open Amount";
			// 
			// Label16
			// 
			Label16.BackColor = SystemColors.Control;
			Label16.Cursor = Cursors.Default;
			Label16.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label16.ForeColor = SystemColors.ControlText;
			Label16.Location = new Point(144, 16);
			Label16.Name = "Label16";
			Label16.RightToLeft = RightToLeft.No;
			Label16.Size = new Size(41, 17);
			Label16.TabIndex = 52;
			Label16.Text = "Rate";
			// 
			// Label15
			// 
			Label15.BackColor = SystemColors.Control;
			Label15.Cursor = Cursors.Default;
			Label15.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label15.ForeColor = SystemColors.ControlText;
			Label15.Location = new Point(16, 16);
			Label15.Name = "Label15";
			Label15.RightToLeft = RightToLeft.No;
			Label15.Size = new Size(65, 17);
			Label15.TabIndex = 50;
			Label15.Text = "Qty";
			// 
			// Label14
			// 
			Label14.BackColor = SystemColors.Control;
			Label14.Cursor = Cursors.Default;
			Label14.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label14.ForeColor = SystemColors.ControlText;
			Label14.Location = new Point(88, 16);
			Label14.Name = "Label14";
			Label14.RightToLeft = RightToLeft.No;
			Label14.Size = new Size(41, 17);
			Label14.TabIndex = 48;
			Label14.Text = "Unit";
			// 
			// Label5
			// 
			Label5.BackColor = SystemColors.Control;
			Label5.Cursor = Cursors.Default;
			Label5.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label5.ForeColor = SystemColors.ControlText;
			Label5.Location = new Point(224, 16);
			Label5.Name = "Label5";
			Label5.RightToLeft = RightToLeft.No;
			Label5.Size = new Size(89, 25);
			Label5.TabIndex = 25;
			Label5.Text = "Charge";
			// 
			// Label7
			// 
			Label7.BackColor = SystemColors.Control;
			Label7.Cursor = Cursors.Default;
			Label7.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label7.ForeColor = SystemColors.ControlText;
			Label7.Location = new Point(448, 16);
			Label7.Name = "Label7";
			Label7.RightToLeft = RightToLeft.No;
			Label7.Size = new Size(113, 25);
			Label7.TabIndex = 24;
			Label7.Text = "Total Deductions";
			// 
			// cmdCancel
			// 
			cmdCancel.BackColor = SystemColors.Control;
			cmdCancel.Cursor = Cursors.Default;
			cmdCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdCancel.ForeColor = SystemColors.ControlText;
			cmdCancel.Location = new Point(640, 648);
			cmdCancel.Name = "cmdCancel";
			cmdCancel.RightToLeft = RightToLeft.No;
			cmdCancel.Size = new Size(73, 25);
			cmdCancel.TabIndex = 9;
			cmdCancel.Text = "Cancel";
			cmdCancel.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdCancel.UseVisualStyleBackColor = false;
			cmdCancel.Click += CmdCancel_Click;
			// 
			// cmdTransfer
			// 
			cmdTransfer.BackColor = SystemColors.Control;
			cmdTransfer.Cursor = Cursors.Default;
			cmdTransfer.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdTransfer.ForeColor = SystemColors.ControlText;
			cmdTransfer.Location = new Point(16, 648);
			cmdTransfer.Name = "cmdTransfer";
			cmdTransfer.RightToLeft = RightToLeft.No;
			cmdTransfer.Size = new Size(73, 25);
			cmdTransfer.TabIndex = 2;
			cmdTransfer.Text = "Save";
			cmdTransfer.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdTransfer.UseVisualStyleBackColor = false;
			cmdTransfer.Click += CmdTransfer_Click;
			// 
			// Frame4
			// 
			Frame4.BackColor = SystemColors.Control;
			Frame4.Controls.Add(dgvClaimLineStatus);
			Frame4.Controls.Add(cmdAddStatus);
			Frame4.Controls.Add(cmbStatusCategory);
			Frame4.Controls.Add(cmbStatus);
			Frame4.Controls.Add(Label18);
			Frame4.Controls.Add(Label17);
			Frame4.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			Frame4.ForeColor = SystemColors.ControlText;
			Frame4.Location = new Point(8, 392);
			Frame4.Name = "Frame4";
			Frame4.RightToLeft = RightToLeft.No;
			Frame4.Size = new Size(721, 249);
			Frame4.TabIndex = 0;
			Frame4.TabStop = false;
			Frame4.Text = "Claim Line Status";
			// 
			// dgvClaimLineStatus
			// 
			dgvClaimLineStatus.AllowUserToAddRows = false;
			dgvClaimLineStatus.AllowUserToDeleteRows = false;
			dgvClaimLineStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvClaimLineStatus.Columns.AddRange(new DataGridViewColumn[] { colCLS_ClaimStatusCategory, colCLS_ClaimStatus });
			dgvClaimLineStatus.Location = new Point(8, 100);
			dgvClaimLineStatus.Name = "dgvClaimLineStatus";
			dgvClaimLineStatus.ReadOnly = true;
			dgvClaimLineStatus.RowHeadersVisible = false;
			dgvClaimLineStatus.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgvClaimLineStatus.Size = new Size(707, 143);
			dgvClaimLineStatus.TabIndex = 19;
			dgvClaimLineStatus.KeyDown += DgvClaimLineStatus_KeyDown;
			// 
			// colCLS_ClaimStatusCategory
			// 
			colCLS_ClaimStatusCategory.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCLS_ClaimStatusCategory.HeaderText = "Claim Status Category";
			colCLS_ClaimStatusCategory.Name = "colCLS_ClaimStatusCategory";
			colCLS_ClaimStatusCategory.ReadOnly = true;
			// 
			// colCLS_ClaimStatus
			// 
			colCLS_ClaimStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colCLS_ClaimStatus.HeaderText = "Claim Status";
			colCLS_ClaimStatus.Name = "colCLS_ClaimStatus";
			colCLS_ClaimStatus.ReadOnly = true;
			// 
			// cmdAddStatus
			// 
			cmdAddStatus.BackColor = SystemColors.Control;
			cmdAddStatus.Cursor = Cursors.Default;
			cmdAddStatus.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			cmdAddStatus.ForeColor = SystemColors.ControlText;
			cmdAddStatus.Location = new Point(549, 48);
			cmdAddStatus.Name = "cmdAddStatus";
			cmdAddStatus.RightToLeft = RightToLeft.No;
			cmdAddStatus.Size = new Size(57, 33);
			cmdAddStatus.TabIndex = 12;
			cmdAddStatus.Text = "Add";
			cmdAddStatus.TextImageRelation = TextImageRelation.ImageAboveText;
			cmdAddStatus.UseVisualStyleBackColor = false;
			cmdAddStatus.Click += CmdAddStatus_Click;
			// 
			// cmbStatusCategory
			// 
			cmbStatusCategory.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cmbStatusCategory.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmbStatusCategory.BackColor = SystemColors.Window;
			cmbStatusCategory.Cursor = Cursors.Default;
			cmbStatusCategory.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			cmbStatusCategory.ForeColor = SystemColors.WindowText;
			cmbStatusCategory.Location = new Point(8, 32);
			cmbStatusCategory.Name = "cmbStatusCategory";
			cmbStatusCategory.RightToLeft = RightToLeft.No;
			cmbStatusCategory.Size = new Size(497, 21);
			cmbStatusCategory.TabIndex = 10;
			// 
			// cmbStatus
			// 
			cmbStatus.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			cmbStatus.AutoCompleteSource = AutoCompleteSource.ListItems;
			cmbStatus.BackColor = SystemColors.Window;
			cmbStatus.Cursor = Cursors.Default;
			cmbStatus.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			cmbStatus.ForeColor = SystemColors.WindowText;
			cmbStatus.Location = new Point(8, 72);
			cmbStatus.Name = "cmbStatus";
			cmbStatus.RightToLeft = RightToLeft.No;
			cmbStatus.Size = new Size(497, 21);
			cmbStatus.TabIndex = 11;
			// 
			// Label18
			// 
			Label18.BackColor = SystemColors.Control;
			Label18.Cursor = Cursors.Default;
			Label18.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label18.ForeColor = SystemColors.ControlText;
			Label18.Location = new Point(8, 16);
			Label18.Name = "Label18";
			Label18.RightToLeft = RightToLeft.No;
			Label18.Size = new Size(257, 17);
			Label18.TabIndex = 18;
			Label18.Text = "Claim Status Category for 276 inquiry";
			// 
			// Label17
			// 
			Label17.BackColor = SystemColors.Control;
			Label17.Cursor = Cursors.Default;
			Label17.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			Label17.ForeColor = SystemColors.ControlText;
			Label17.Location = new Point(8, 56);
			Label17.Name = "Label17";
			Label17.RightToLeft = RightToLeft.No;
			Label17.Size = new Size(209, 25);
			Label17.TabIndex = 13;
			Label17.Text = "Claim Status for 276 Inquiry";
			// 
			// btnClear
			// 
			btnClear.BackColor = SystemColors.Control;
			btnClear.Cursor = Cursors.Default;
			btnClear.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)204);
			btnClear.ForeColor = SystemColors.ControlText;
			btnClear.Location = new Point(241, 648);
			btnClear.Name = "btnClear";
			btnClear.RightToLeft = RightToLeft.No;
			btnClear.Size = new Size(73, 25);
			btnClear.TabIndex = 56;
			btnClear.Text = "Clear";
			btnClear.TextImageRelation = TextImageRelation.ImageAboveText;
			btnClear.UseVisualStyleBackColor = false;
			btnClear.Click += BtnClear_Click;
			// 
			// FrmMakeAdjustment
			// 
			AutoScaleBaseSize = new Size(5, 13);
			BackColor = SystemColors.Control;
			ClientSize = new Size(735, 678);
			Controls.Add(btnClear);
			Controls.Add(cmdHelp);
			Controls.Add(SSTab1);
			Controls.Add(Frame3);
			Controls.Add(cmdCancel);
			Controls.Add(cmdTransfer);
			Controls.Add(Frame4);
			Cursor = Cursors.Default;
			Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			Location = new Point(4, 23);
			Name = "frmMakeAdjustment";
			RightToLeft = RightToLeft.No;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Line Level Adjudication";
			Closed += FrmMakeAdjustment_Closed;
			Load += FrmMakeAdjustment_Load;
			SSTab1.ResumeLayout(false);
			tabPage01.ResumeLayout(false);
			Frame2.ResumeLayout(false);
			Frame2.PerformLayout();
			((ISupportInitialize)dgvClaimLineAdjustment).EndInit();
			tabPage02.ResumeLayout(false);
			FrameSuppQty.ResumeLayout(false);
			FrameSuppQty.PerformLayout();
			((ISupportInitialize)dgvSuppQuantity).EndInit();
			FrameSuppAmt.ResumeLayout(false);
			FrameSuppAmt.PerformLayout();
			((ISupportInitialize)dgvSuppAmounts).EndInit();
			tabPage03.ResumeLayout(false);
			Frame5.ResumeLayout(false);
			tabPage04.ResumeLayout(false);
			Frame7.ResumeLayout(false);
			Frame7.PerformLayout();
			((ISupportInitialize)dgvPolicy).EndInit();
			Frame3.ResumeLayout(false);
			Frame3.PerformLayout();
			Frame4.ResumeLayout(false);
			((ISupportInitialize)dgvClaimLineStatus).EndInit();
			ResumeLayout(false);
		}
	}
}
