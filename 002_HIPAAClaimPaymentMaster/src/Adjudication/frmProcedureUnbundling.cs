/*
 * Splits one service line of a claim record into several procedure lines. The constructor keeps
 * the record, the line number and that line's value at attribute 298, and the Load handler fills
 * the code-type list. Add checks the entry with CheckForm and appends a row to the list, Delete
 * removes the selected row, and Save rewrites the record in place: it clears the line's values in
 * a set of attributes, inserts one line per list row starting at the original position, and
 * records adjustments. Cancel leaves the record untouched.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    public partial class FrmProcedureUnbundling : Form
    {
        /// <summary>
        /// Record edited in place by Save; _line is the line being split, and _oldSV is its value
        /// at 298, copied into 298 on every new line.
        /// </summary>
        DynamicArrayNamespace.DynamicArray _claim;
        string _oldSV;
        int _line;

        public FrmProcedureUnbundling()
        {
            InitializeComponent();
        }

        public FrmProcedureUnbundling(DynamicArrayNamespace.DynamicArray ClaimItem, int LineNumber)
        {
            InitializeComponent();
            _claim = ClaimItem;
            _line = LineNumber;
            _oldSV = ClaimItem.Value(298, LineNumber).StringValue;
            // An "I" in field 130 shows the revenue-code box, whose text Save writes into 297 on
            // every new line.
            if ((string)ClaimItem.Field(130) == "I")
            {
                lblRevCode.Visible = true;
                txtRevCode.Visible = true;
            }
            // Subvalue marks in the procedure become colons, and the charge is formatted with the
            // MR2 conversion.
            lblSummary.Text = "Unbundling line " + LineNumber + " procedure " + ClaimItem.Value(298, LineNumber).StringValue.Replace(Unidata.SVM, ":") + "\nwith line charge of " +ClaimItem.Oconv("MR2",299, LineNumber);
        }

        private void FrmProcedureUnbundling_Load(object sender, EventArgs e)
        {
            FillProcedureQual();
            // The cross-reference box shows only when a procedure dictionary is loaded.
            txtSV202_2Xref.Visible = Dictionaries835.ProcedureCodes != null;
        }

        void FillProcedureQual()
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

        void ClearForm()
        {
            txtSV202_2.Text = string.Empty;
            txtSV202_2Xref.Text = string.Empty;
            txtSV202_3.Text = string.Empty;
            txtSV202_4.Text = string.Empty;
            txtSV202_5.Text = string.Empty;
            txtSV202_6.Text = string.Empty;
            txtSV202_7.Text = string.Empty;
            txtAmt.Text = string.Empty;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (CheckForm())
            {
                // The qualifier is the text before the first space, so "HC - HFCA Common" gives
                // "HC". Save reads columns 0 to 6 into subvalues of 322 and column 7 as the
                // amount, so this order must match it.
                lstProcedures.Items.Add(new ListViewItem(new string[] { cmbSV202_1.Text.Split(' ')[0], txtSV202_2.Text, txtSV202_3.Text, txtSV202_4.Text, txtSV202_5.Text, txtSV202_6.Text, txtSV202_7.Text, txtAmt.Text }));
                ClearForm();
            }
        }

        /// <summary>
        /// Only the procedure and amount are checked. The amount is parsed with the current
        /// culture, while the qualifier and modifiers may be empty.
        /// </summary>
        bool CheckForm()
        {
            if (string.IsNullOrWhiteSpace(txtSV202_2.Text))
            {
                MessageBox.Show("Procedure ID is required.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(txtAmt.Text))
            {
                MessageBox.Show("Maximum allowed amount is required.");
                return false;
            }
            double d;
            if (!double.TryParse(txtAmt.Text, out d))
            {
                MessageBox.Show("Maximum allowed amount must be numeric.");
                return false;
            }
            return true;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // At least two rows are needed, since one row would not split the line.
            if (lstProcedures.Items.Count < 2)
            {
                MessageBox.Show("Cannot Unbundle into a single procedure.");
                return;
            }
            //Pull off some information we want to keep to each and every line even all the tertiary ones.
            int line;
            float a;
            line = _line;

            // These values are read before the deletes below remove them, then copied into the new
            // lines.
            string[] modifiers = new string[] { _claim.Value(306, line).StringValue, _claim.Value(307, line).StringValue, _claim.Value(308, line).StringValue };
            string oldCharge = _claim.Value(299, line).StringValue;
            string amounts = _claim.Value(300, line).StringValue;
            string amounts2 = _claim.Value(301, line).StringValue;
            string nonEmg = _claim.Value(311, line).StringValue;
            string emg = _claim.Value(312, line).StringValue;

            //Now delete all the tertiary info here.
            _claim.Delete(290, line);
            _claim.Delete(297, line);
            _claim.Delete(298, line);
            _claim.Delete(299, line);
            _claim.Delete(300, line);
            _claim.Delete(301, line);
            _claim.Delete(302, line);
            // This range also clears 311, 312 and 322, which are rebuilt per row.
            for (int x = 306; x <= 322; x++)
            {
                _claim.Delete(x, line);
            }
            _claim.Delete(356, line);
            _claim.Delete(364, line);
            _claim.Delete(366, line);

            //Insert the new information for each item now.
            foreach (ListViewItem item in lstProcedures.Items)
            {
                // Every new line stores the original line number in 290. Because line rises after
                // each row, rows land at _line, _line+1 and so on in list order.
                _claim.Insert(_line.ToString(), 290, line);
                _claim.Insert(txtRevCode.Text, 297, line);
                // An empty value is inserted first so that subvalues 1 to 7 of the new line can be
                // set from columns 0 to 6.
                _claim.Insert(string.Empty, 322, line);
                for (int y = 0; y <= 6; y++)
                {
                    _claim.SubValue(322, line, y + 1).StringValue = item.SubItems[y].Text;
                }
                _claim.Insert(string.Empty, 299, line);
                _claim.Insert(amounts, 300, line);
                _claim.Insert(amounts2, 301, line);
                _claim.Insert(string.Empty, 302, line);
                _claim.Insert(modifiers[0], 306, line);
                _claim.Insert(modifiers[1], 307, line);
                _claim.Insert(modifiers[2], 308, line);
                for (int x = 309; x <= 310; x++)
                {
                    _claim.Insert(string.Empty, x, line);
                }
                // Only the first row keeps the original 311 and 312 values; the others get empty
                // ones.
                if (item.Index == 0)
                {
                    _claim.Insert(nonEmg, 311, line);
                    _claim.Insert(emg, 312, line);
                }
                else
                {
                    _claim.Insert(string.Empty, 311, line);
                    _claim.Insert(string.Empty, 312, line);
                }
                for(int x=313;x<=321;x++)
                {
                    _claim.Insert(string.Empty, x, line);
                }
                _claim.Insert(_oldSV, 298, line);
                _claim.Insert(string.Empty, 356, line);
                _claim.Insert(string.Empty, 364, line);
                _claim.Insert(string.Empty, 366, line);
                // Each row after the first points back to the original line through 366 and gets
                // an "OA"/"94" adjustment of minus its amount in hundredths. For example "12.50"
                // gives 1250 and "-1250". If parsing fails, the amount is 0 and the value is "-0".
                if (line != _line)
                {
                    float rateAmt;
                    if (float.TryParse(item.SubItems[7].Text, out rateAmt))
                    {
                        rateAmt *= 100;
                    }
                    _claim.Value(366, line).StringValue = _line.ToString();
                    for (int x = 360; x <= 363; x++)
                    {
                        _claim.Insert(string.Empty, x, line);
                    }
                    int subValOff = 1;
                    _claim.SubValue(360, line, subValOff).StringValue = "OA";
                    _claim.SubValue(361, line, subValOff).StringValue = "94";
                    _claim.SubValue(362, line, subValOff).StringValue = "-" + rateAmt.ToString(StringFunc.EngCulture);
                }
                line++;
            }
            //Update the primary line with the reductions.
            _claim.Value(299, _line).StringValue = oldCharge;
            string newCharge = lstProcedures.Items[0].SubItems[7].Text;
            int oldAmt;
            int.TryParse(oldCharge, out oldAmt);
            if (float.TryParse(newCharge, out a))
            {
                a *= 100;
            }
            _claim.SubValue(360, _line, 1).StringValue = "OA";
            _claim.SubValue(361, _line, 1).StringValue = "94";
            _claim.SubValue(362, _line, 1).StringValue = (oldAmt - a).ToString(StringFunc.EngCulture);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void LstProcedures_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Indices are removed from highest to lowest so that each removal leaves the
                // remaining indices valid.
                foreach (int line in lstProcedures.SelectedIndices.Cast<int>().OrderByDescending(i => i).ToList())
                {
                    lstProcedures.Items[line].Remove();
                }
            }
        }

        private void TxtSV202_2_Validated(object sender, EventArgs e)
        {
            // When the lookup finds nothing, the box is disabled but its visibility is left as it
            // was.
            txtSV202_2Xref.Text = CodeSets.DictionariesWithCodeSets.RefLookUpInDict(txtSV202_2.Text, Dictionaries835.ProcedureCodes, false);
            if (txtSV202_2Xref.Text != string.Empty)
            {
                txtSV202_2Xref.Visible = true;
            }
            else
            {
                txtSV202_2Xref.Enabled = false;
            }
        }
    }
}
