namespace HIPAAClaimPaymentMaster.Adjudication
{
    partial class FrmProcedureUnbundling
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.lblSummary = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lstProcedures = new System.Windows.Forms.ListView();
            this.colSVC02_01 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_02 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_03 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_04 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_05 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_06 = new System.Windows.Forms.ColumnHeader();
            this.colSVC02_07 = new System.Windows.Forms.ColumnHeader();
            this.colAmt = new System.Windows.Forms.ColumnHeader();
            this.txtRevCode = new System.Windows.Forms.TextBox();
            this.lblRevCode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtAmt
            // 
            this.txtAmt.AcceptsReturn = true;
            this.txtAmt.BackColor = System.Drawing.Color.White;
            this.txtAmt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAmt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAmt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAmt.Location = new System.Drawing.Point(193, 177);
            this.txtAmt.MaxLength = 48;
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAmt.Size = new System.Drawing.Size(89, 22);
            this.txtAmt.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(100, 180);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(87, 16);
            this.label1.TabIndex = 58;
            this.label1.Text = "Paid Amount:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSV202_7
            // 
            this.txtSV202_7.AcceptsReturn = true;
            this.txtSV202_7.BackColor = System.Drawing.SystemColors.Window;
            this.txtSV202_7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_7.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_7.Location = new System.Drawing.Point(193, 149);
            this.txtSV202_7.MaxLength = 80;
            this.txtSV202_7.Name = "txtSV202_7";
            this.txtSV202_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_7.Size = new System.Drawing.Size(344, 22);
            this.txtSV202_7.TabIndex = 5;
            // 
            // txtSV202_2Xref
            // 
            this.txtSV202_2Xref.AcceptsReturn = true;
            this.txtSV202_2Xref.BackColor = System.Drawing.SystemColors.Window;
            this.txtSV202_2Xref.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_2Xref.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_2Xref.Enabled = false;
            this.txtSV202_2Xref.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_2Xref.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_2Xref.Location = new System.Drawing.Point(288, 93);
            this.txtSV202_2Xref.MaxLength = 0;
            this.txtSV202_2Xref.Name = "txtSV202_2Xref";
            this.txtSV202_2Xref.ReadOnly = true;
            this.txtSV202_2Xref.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_2Xref.Size = new System.Drawing.Size(337, 22);
            this.txtSV202_2Xref.TabIndex = 9;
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
            this.cmbSV202_1.Location = new System.Drawing.Point(193, 63);
            this.cmbSV202_1.Name = "cmbSV202_1";
            this.cmbSV202_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbSV202_1.Size = new System.Drawing.Size(225, 24);
            this.cmbSV202_1.TabIndex = 9;
            // 
            // txtSV202_2
            // 
            this.txtSV202_2.AcceptsReturn = true;
            this.txtSV202_2.BackColor = System.Drawing.Color.White;
            this.txtSV202_2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_2.Location = new System.Drawing.Point(193, 93);
            this.txtSV202_2.MaxLength = 48;
            this.txtSV202_2.Name = "txtSV202_2";
            this.txtSV202_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_2.Size = new System.Drawing.Size(89, 22);
            this.txtSV202_2.TabIndex = 0;
            this.txtSV202_2.Validated += new System.EventHandler(this.TxtSV202_2_Validated);
            // 
            // txtSV202_3
            // 
            this.txtSV202_3.AcceptsReturn = true;
            this.txtSV202_3.BackColor = System.Drawing.Color.White;
            this.txtSV202_3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_3.Location = new System.Drawing.Point(193, 121);
            this.txtSV202_3.MaxLength = 2;
            this.txtSV202_3.Name = "txtSV202_3";
            this.txtSV202_3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_3.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_3.TabIndex = 1;
            // 
            // txtSV202_6
            // 
            this.txtSV202_6.AcceptsReturn = true;
            this.txtSV202_6.BackColor = System.Drawing.Color.White;
            this.txtSV202_6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_6.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_6.Location = new System.Drawing.Point(301, 121);
            this.txtSV202_6.MaxLength = 2;
            this.txtSV202_6.Name = "txtSV202_6";
            this.txtSV202_6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_6.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_6.TabIndex = 4;
            // 
            // txtSV202_5
            // 
            this.txtSV202_5.AcceptsReturn = true;
            this.txtSV202_5.BackColor = System.Drawing.Color.White;
            this.txtSV202_5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_5.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_5.Location = new System.Drawing.Point(265, 121);
            this.txtSV202_5.MaxLength = 2;
            this.txtSV202_5.Name = "txtSV202_5";
            this.txtSV202_5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_5.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_5.TabIndex = 3;
            // 
            // txtSV202_4
            // 
            this.txtSV202_4.AcceptsReturn = true;
            this.txtSV202_4.BackColor = System.Drawing.Color.White;
            this.txtSV202_4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSV202_4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSV202_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSV202_4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSV202_4.Location = new System.Drawing.Point(229, 121);
            this.txtSV202_4.MaxLength = 2;
            this.txtSV202_4.Name = "txtSV202_4";
            this.txtSV202_4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSV202_4.Size = new System.Drawing.Size(33, 22);
            this.txtSV202_4.TabIndex = 2;
            // 
            // lblSV202_7
            // 
            this.lblSV202_7.AutoSize = true;
            this.lblSV202_7.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_7.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSV202_7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_7.Location = new System.Drawing.Point(55, 152);
            this.lblSV202_7.Name = "lblSV202_7";
            this.lblSV202_7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_7.Size = new System.Drawing.Size(132, 16);
            this.lblSV202_7.TabIndex = 56;
            this.lblSV202_7.Text = "Optional Description:";
            // 
            // lblSV202_1
            // 
            this.lblSV202_1.AutoSize = true;
            this.lblSV202_1.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblSV202_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_1.Location = new System.Drawing.Point(100, 66);
            this.lblSV202_1.Name = "lblSV202_1";
            this.lblSV202_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_1.Size = new System.Drawing.Size(79, 16);
            this.lblSV202_1.TabIndex = 49;
            this.lblSV202_1.Text = "Code Type:";
            // 
            // lblSV202_2
            // 
            this.lblSV202_2.AutoSize = true;
            this.lblSV202_2.BackColor = System.Drawing.SystemColors.Control;
            this.lblSV202_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSV202_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSV202_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSV202_2.Location = new System.Drawing.Point(47, 96);
            this.lblSV202_2.Name = "lblSV202_2";
            this.lblSV202_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202_2.Size = new System.Drawing.Size(140, 16);
            this.lblSV202_2.TabIndex = 46;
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
            this.lblSV202mod.Location = new System.Drawing.Point(19, 124);
            this.lblSV202mod.Name = "lblSV202mod";
            this.lblSV202mod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSV202mod.Size = new System.Drawing.Size(168, 16);
            this.lblSV202mod.TabIndex = 51;
            this.lblSV202mod.Text = "Procedure Code Modifiers:";
            this.lblSV202mod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummary.Location = new System.Drawing.Point(41, 9);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(19, 16);
            this.lblSummary.TabIndex = 60;
            this.lblSummary.Text = " X";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(542, 193);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(542, 401);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(18, 401);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 61;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // lstProcedures
            // 
            this.lstProcedures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSVC02_01,
            this.colSVC02_02,
            this.colSVC02_03,
            this.colSVC02_04,
            this.colSVC02_05,
            this.colSVC02_06,
            this.colSVC02_07,
            this.colAmt});
            this.lstProcedures.FullRowSelect = true;
            this.lstProcedures.GridLines = true;
            this.lstProcedures.HideSelection = false;
            this.lstProcedures.Location = new System.Drawing.Point(18, 222);
            this.lstProcedures.MultiSelect = false;
            this.lstProcedures.Name = "lstProcedures";
            this.lstProcedures.Size = new System.Drawing.Size(607, 162);
            this.lstProcedures.TabIndex = 65;
            this.lstProcedures.UseCompatibleStateImageBehavior = false;
            this.lstProcedures.View = System.Windows.Forms.View.Details;
            this.lstProcedures.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LstProcedures_KeyDown);
            // 
            // colSVC02_01
            // 
            this.colSVC02_01.Text = "Qual";
            // 
            // colSVC02_02
            // 
            this.colSVC02_02.Text = "Procedure";
            this.colSVC02_02.Width = 71;
            // 
            // colSVC02_03
            // 
            this.colSVC02_03.Text = "Mod1";
            // 
            // colSVC02_04
            // 
            this.colSVC02_04.Text = "Mod2";
            // 
            // colSVC02_05
            // 
            this.colSVC02_05.Text = "Mod3";
            // 
            // colSVC02_06
            // 
            this.colSVC02_06.Text = "Mod4";
            // 
            // colSVC02_07
            // 
            this.colSVC02_07.Text = "Description";
            this.colSVC02_07.Width = 69;
            // 
            // colAmt
            // 
            this.colAmt.Text = "Allowed Amount";
            this.colAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colAmt.Width = 93;
            // 
            // txtRevCode
            // 
            this.txtRevCode.AcceptsReturn = true;
            this.txtRevCode.BackColor = System.Drawing.Color.White;
            this.txtRevCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRevCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRevCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtRevCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRevCode.Location = new System.Drawing.Point(448, 177);
            this.txtRevCode.MaxLength = 48;
            this.txtRevCode.Name = "txtRevCode";
            this.txtRevCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRevCode.Size = new System.Drawing.Size(89, 22);
            this.txtRevCode.TabIndex = 66;
            this.txtRevCode.Visible = false;
            // 
            // lblRevCode
            // 
            this.lblRevCode.AutoSize = true;
            this.lblRevCode.BackColor = System.Drawing.SystemColors.Control;
            this.lblRevCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRevCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRevCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRevCode.Location = new System.Drawing.Point(310, 180);
            this.lblRevCode.Name = "lblRevCode";
            this.lblRevCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblRevCode.Size = new System.Drawing.Size(132, 16);
            this.lblRevCode.TabIndex = 67;
            this.lblRevCode.Text = "New Revenue Code:";
            this.lblRevCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblRevCode.Visible = false;
            // 
            // FrmProcedureUnbundling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 435);
            this.Controls.Add(this.txtRevCode);
            this.Controls.Add(this.lblRevCode);
            this.Controls.Add(this.lstProcedures);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.label1);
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
            this.Name = "frmProcedureUnbundling";
            this.Text = "Procedure Unbundling";
            this.Load += new System.EventHandler(this.FrmProcedureUnbundling_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label label1;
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
        private System.Windows.Forms.Label lblSummary;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ListView lstProcedures;
        private System.Windows.Forms.ColumnHeader colSVC02_01;
        private System.Windows.Forms.ColumnHeader colSVC02_02;
        private System.Windows.Forms.ColumnHeader colSVC02_03;
        private System.Windows.Forms.ColumnHeader colSVC02_04;
        private System.Windows.Forms.ColumnHeader colSVC02_05;
        private System.Windows.Forms.ColumnHeader colSVC02_06;
        private System.Windows.Forms.ColumnHeader colSVC02_07;
        private System.Windows.Forms.ColumnHeader colAmt;
        private System.Windows.Forms.TextBox txtRevCode;
        private System.Windows.Forms.Label lblRevCode;
    }
}
