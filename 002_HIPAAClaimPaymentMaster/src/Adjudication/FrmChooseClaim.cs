/*
 * Shows a caller-supplied table of claims in a read-only grid; double-clicking a row stores that
 * row's ID column in ClaimID and closes the dialog with OK.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    public class FrmChooseClaim : Form
    {
        public string ClaimID { get; private set; }

        private IContainer components;
        private DataGridView dgvClaims;

        public FrmChooseClaim(DataTable claimsTable)
        {
            InitializeComponent();
            dgvClaims.DataSource = claimsTable;
        }

        private void DgvClaims_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on a column header report row index -1, so they are ignored.
            if (e.RowIndex < 0) return;
            var row = ((DataRowView)dgvClaims.Rows[e.RowIndex].DataBoundItem).Row;
            ClaimID = row["ID"].ToString();
            // An empty ID keeps the form open, though ClaimID still holds that empty value.
            if (string.IsNullOrEmpty(ClaimID)) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var headerStyle = new DataGridViewCellStyle();
            dgvClaims = new DataGridView();
            ((ISupportInitialize)dgvClaims).BeginInit();
            SuspendLayout();
            dgvClaims.AllowUserToAddRows = false;
            dgvClaims.AllowUserToDeleteRows = false;
            dgvClaims.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dgvClaims.ColumnHeadersDefaultCellStyle = headerStyle;
            dgvClaims.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvClaims.Dock = DockStyle.Fill;
            dgvClaims.Location = new Point(0, 0);
            dgvClaims.Name = "dgvClaims";
            dgvClaims.ReadOnly = true;
            dgvClaims.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvClaims.ShowCellErrors = false;
            dgvClaims.ShowCellToolTips = false;
            dgvClaims.ShowEditingIcon = false;
            dgvClaims.ShowRowErrors = false;
            dgvClaims.Size = new Size(998, 210);
            dgvClaims.TabIndex = 0;
            dgvClaims.CellDoubleClick += DgvClaims_CellDoubleClick;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(998, 210);
            Controls.Add(dgvClaims);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmChooseClaim";
            Text = "Choose Claim";
            ((ISupportInitialize)dgvClaims).EndInit();
            ResumeLayout(false);
        }
    }
}
