using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.DataImport
{
    partial class Frm835ExcelImportStatus
    {
        private IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private Button btnClose;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView dgvPayment;
        private TabPage tabPage2;
        private DataGridView dgvClaims;
        private TabPage tabPage3;
        private DataGridView dgvLines;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private DataGridView dgvProviderLevelAdjustment;
        private DataGridView dgvClaimLevelAdjustment;
        private DataGridView dgvLineLevelAdjustment;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DataGridViewCellStyle CreateHeaderStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Control,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = SystemColors.WindowText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.True
            };
        }

        private static DataGridViewCellStyle CreateCellStyle()
        {
            return new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = SystemColors.Window,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0),
                ForeColor = SystemColors.ControlText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            btnClose = new Button();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            dgvPayment = new DataGridView();
            tabPage2 = new TabPage();
            dgvClaims = new DataGridView();
            tabPage3 = new TabPage();
            dgvLines = new DataGridView();
            tabPage4 = new TabPage();
            tabPage5 = new TabPage();
            tabPage6 = new TabPage();
            dgvProviderLevelAdjustment = new DataGridView();
            dgvClaimLevelAdjustment = new DataGridView();
            dgvLineLevelAdjustment = new DataGridView();
            tableLayoutPanel1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)dgvPayment).BeginInit();
            tabPage2.SuspendLayout();
            ((ISupportInitialize)dgvClaims).BeginInit();
            tabPage3.SuspendLayout();
            ((ISupportInitialize)dgvLines).BeginInit();
            tabPage4.SuspendLayout();
            tabPage5.SuspendLayout();
            tabPage6.SuspendLayout();
            ((ISupportInitialize)dgvProviderLevelAdjustment).BeginInit();
            ((ISupportInitialize)dgvClaimLevelAdjustment).BeginInit();
            ((ISupportInitialize)dgvLineLevelAdjustment).BeginInit();
            SuspendLayout();
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(btnClose, 0, 1);
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            tableLayoutPanel1.Size = new Size(977, 534);
            tableLayoutPanel1.TabIndex = 1;
            //
            // btnClose
            //
            btnClose.Dock = DockStyle.Right;
            btnClose.Location = new Point(896, 499);
            btnClose.Margin = new Padding(3, 9, 6, 9);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 26);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += BtnClose_Click;
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage5);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage6);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(971, 484);
            tabControl1.TabIndex = 1;
            //
            // tabPage1
            //
            tabPage1.BackColor = SystemColors.Control;
            tabPage1.Controls.Add(dgvPayment);
            tabPage1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(963, 458);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Payments";
            //
            // dgvPayment
            //
            dgvPayment.AllowUserToAddRows = false;
            dgvPayment.AllowUserToDeleteRows = false;
            dgvPayment.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvPayment.ColumnHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvPayment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPayment.DefaultCellStyle = CreateCellStyle();
            dgvPayment.Dock = DockStyle.Fill;
            dgvPayment.Location = new Point(3, 3);
            dgvPayment.MultiSelect = false;
            dgvPayment.Name = "dgvPayment";
            dgvPayment.ReadOnly = true;
            dgvPayment.RowHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvPayment.Size = new Size(957, 452);
            dgvPayment.TabIndex = 0;
            //
            // tabPage2
            //
            tabPage2.BackColor = SystemColors.Control;
            tabPage2.Controls.Add(dgvClaims);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(963, 458);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Claims";
            //
            // dgvClaims
            //
            dgvClaims.AllowUserToAddRows = false;
            dgvClaims.AllowUserToDeleteRows = false;
            dgvClaims.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvClaims.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvClaims.Dock = DockStyle.Fill;
            dgvClaims.Location = new Point(3, 3);
            dgvClaims.MultiSelect = false;
            dgvClaims.Name = "dgvClaims";
            dgvClaims.ReadOnly = true;
            dgvClaims.Size = new Size(957, 452);
            dgvClaims.TabIndex = 0;
            //
            // tabPage3
            //
            tabPage3.Controls.Add(dgvLines);
            tabPage3.Location = new Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Size = new Size(963, 458);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "Lines";
            tabPage3.UseVisualStyleBackColor = true;
            //
            // dgvLines
            //
            dgvLines.AllowUserToAddRows = false;
            dgvLines.AllowUserToDeleteRows = false;
            dgvLines.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvLines.ColumnHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvLines.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLines.DefaultCellStyle = CreateCellStyle();
            dgvLines.Dock = DockStyle.Fill;
            dgvLines.Location = new Point(0, 0);
            dgvLines.MultiSelect = false;
            dgvLines.Name = "dgvLines";
            dgvLines.ReadOnly = true;
            dgvLines.RowHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvLines.Size = new Size(963, 458);
            dgvLines.TabIndex = 1;
            //
            // tabPage4
            //
            tabPage4.Controls.Add(dgvProviderLevelAdjustment);
            tabPage4.Location = new Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Size = new Size(963, 458);
            tabPage4.TabIndex = 3;
            tabPage4.Text = "Provider Adjustment";
            tabPage4.UseVisualStyleBackColor = true;
            //
            // tabPage5
            //
            tabPage5.Controls.Add(dgvClaimLevelAdjustment);
            tabPage5.Location = new Point(4, 22);
            tabPage5.Name = "tabPage5";
            tabPage5.Size = new Size(963, 458);
            tabPage5.TabIndex = 4;
            tabPage5.Text = "Claim Level Adjustment";
            tabPage5.UseVisualStyleBackColor = true;
            //
            // tabPage6
            //
            tabPage6.Controls.Add(dgvLineLevelAdjustment);
            tabPage6.Location = new Point(4, 22);
            tabPage6.Name = "tabPage6";
            tabPage6.Size = new Size(963, 458);
            tabPage6.TabIndex = 5;
            tabPage6.Text = "Line Level Adjustment";
            tabPage6.UseVisualStyleBackColor = true;
            //
            // dgvProviderLevelAdjustment
            //
            dgvProviderLevelAdjustment.AllowUserToAddRows = false;
            dgvProviderLevelAdjustment.AllowUserToDeleteRows = false;
            dgvProviderLevelAdjustment.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvProviderLevelAdjustment.ColumnHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvProviderLevelAdjustment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProviderLevelAdjustment.DefaultCellStyle = CreateCellStyle();
            dgvProviderLevelAdjustment.Dock = DockStyle.Fill;
            dgvProviderLevelAdjustment.Location = new Point(0, 0);
            dgvProviderLevelAdjustment.MultiSelect = false;
            dgvProviderLevelAdjustment.Name = "dgvProviderLevelAdjustment";
            dgvProviderLevelAdjustment.ReadOnly = true;
            dgvProviderLevelAdjustment.RowHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvProviderLevelAdjustment.Size = new Size(963, 458);
            dgvProviderLevelAdjustment.TabIndex = 1;
            //
            // dgvClaimLevelAdjustment
            //
            dgvClaimLevelAdjustment.AllowUserToAddRows = false;
            dgvClaimLevelAdjustment.AllowUserToDeleteRows = false;
            dgvClaimLevelAdjustment.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvClaimLevelAdjustment.ColumnHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvClaimLevelAdjustment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvClaimLevelAdjustment.DefaultCellStyle = CreateCellStyle();
            dgvClaimLevelAdjustment.Dock = DockStyle.Fill;
            dgvClaimLevelAdjustment.Location = new Point(0, 0);
            dgvClaimLevelAdjustment.MultiSelect = false;
            dgvClaimLevelAdjustment.Name = "dgvClaimLevelAdjustment";
            dgvClaimLevelAdjustment.ReadOnly = true;
            dgvClaimLevelAdjustment.RowHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvClaimLevelAdjustment.Size = new Size(963, 458);
            dgvClaimLevelAdjustment.TabIndex = 1;
            //
            // dgvLineLevelAdjustment
            //
            dgvLineLevelAdjustment.AllowUserToAddRows = false;
            dgvLineLevelAdjustment.AllowUserToDeleteRows = false;
            dgvLineLevelAdjustment.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvLineLevelAdjustment.ColumnHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvLineLevelAdjustment.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLineLevelAdjustment.DefaultCellStyle = CreateCellStyle();
            dgvLineLevelAdjustment.Dock = DockStyle.Fill;
            dgvLineLevelAdjustment.Location = new Point(0, 0);
            dgvLineLevelAdjustment.MultiSelect = false;
            dgvLineLevelAdjustment.Name = "dgvLineLevelAdjustment";
            dgvLineLevelAdjustment.ReadOnly = true;
            dgvLineLevelAdjustment.RowHeadersDefaultCellStyle = CreateHeaderStyle();
            dgvLineLevelAdjustment.Size = new Size(963, 458);
            dgvLineLevelAdjustment.TabIndex = 1;
            //
            // Frm835ExcelImportStatus
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(977, 534);
            Controls.Add(tableLayoutPanel1);
            Name = "Frm835ExcelImportStatus";
            Text = "Excel Import Status";
            Load += FrmExcelImportStatus_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            ((ISupportInitialize)dgvPayment).EndInit();
            tabPage2.ResumeLayout(false);
            ((ISupportInitialize)dgvClaims).EndInit();
            tabPage3.ResumeLayout(false);
            ((ISupportInitialize)dgvLines).EndInit();
            tabPage4.ResumeLayout(false);
            tabPage5.ResumeLayout(false);
            tabPage6.ResumeLayout(false);
            ((ISupportInitialize)dgvProviderLevelAdjustment).EndInit();
            ((ISupportInitialize)dgvClaimLevelAdjustment).EndInit();
            ((ISupportInitialize)dgvLineLevelAdjustment).EndInit();
            ResumeLayout(false);
        }
    }
}
