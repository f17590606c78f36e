namespace HIPAAClaimPaymentMaster.DataImport
{
    partial class Frm835ExcelImport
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkValidateData = new System.Windows.Forms.CheckBox();
            this.chkHasSingleSheet = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GBClaimInfo = new System.Windows.Forms.GroupBox();
            this.lblImportFailClaims = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblImportedClaims = new System.Windows.Forms.Label();
            this.lblImportFileName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.GBClaimInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkValidateData);
            this.groupBox1.Controls.Add(this.chkHasSingleSheet);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnBrowser);
            this.groupBox1.Controls.Add(this.txtFilePath);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(13, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(598, 74);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import Excel Data";
            // 
            // chkValidateData
            // 
            this.chkValidateData.AutoSize = true;
            this.chkValidateData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkValidateData.Location = new System.Drawing.Point(214, 53);
            this.chkValidateData.Name = "chkValidateData";
            this.chkValidateData.Size = new System.Drawing.Size(152, 17);
            this.chkValidateData.TabIndex = 5;
            this.chkValidateData.Text = "Validate Data Before Save";
            this.chkValidateData.UseVisualStyleBackColor = true;
            // 
            // chkHasSingleSheet
            // 
            this.chkHasSingleSheet.AutoSize = true;
            this.chkHasSingleSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHasSingleSheet.Location = new System.Drawing.Point(74, 53);
            this.chkHasSingleSheet.Name = "chkHasSingleSheet";
            this.chkHasSingleSheet.Size = new System.Drawing.Size(134, 17);
            this.chkHasSingleSheet.TabIndex = 4;
            this.chkHasSingleSheet.Text = "Has Single Sheet Data";
            this.chkHasSingleSheet.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select File :";
            // 
            // btnBrowser
            // 
            this.btnBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowser.Location = new System.Drawing.Point(480, 26);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(75, 23);
            this.btnBrowser.TabIndex = 1;
            this.btnBrowser.Text = "Browse";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.BtnBrowser_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.Color.White;
            this.txtFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilePath.Location = new System.Drawing.Point(74, 27);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(400, 20);
            this.txtFilePath.TabIndex = 0;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(453, 100);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(75, 23);
            this.btnGo.TabIndex = 5;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.BtnGo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(534, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // GBClaimInfo
            // 
            this.GBClaimInfo.Controls.Add(this.lblImportFailClaims);
            this.GBClaimInfo.Controls.Add(this.label7);
            this.GBClaimInfo.Controls.Add(this.lblImportedClaims);
            this.GBClaimInfo.Controls.Add(this.lblImportFileName);
            this.GBClaimInfo.Controls.Add(this.label5);
            this.GBClaimInfo.Controls.Add(this.label2);
            this.GBClaimInfo.Location = new System.Drawing.Point(13, 95);
            this.GBClaimInfo.Name = "GBClaimInfo";
            this.GBClaimInfo.Size = new System.Drawing.Size(434, 49);
            this.GBClaimInfo.TabIndex = 20;
            this.GBClaimInfo.TabStop = false;
            this.GBClaimInfo.Visible = false;
            // 
            // lblImportFailClaims
            // 
            this.lblImportFailClaims.AutoSize = true;
            this.lblImportFailClaims.Location = new System.Drawing.Point(205, 29);
            this.lblImportFailClaims.Name = "lblImportFailClaims";
            this.lblImportFailClaims.Size = new System.Drawing.Size(56, 13);
            this.lblImportFailClaims.TabIndex = 7;
            this.lblImportFailClaims.Text = "Fail Claims";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(135, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Fail Claims:";
            // 
            // lblImportedClaims
            // 
            this.lblImportedClaims.AutoSize = true;
            this.lblImportedClaims.Location = new System.Drawing.Point(66, 29);
            this.lblImportedClaims.Name = "lblImportedClaims";
            this.lblImportedClaims.Size = new System.Drawing.Size(69, 13);
            this.lblImportedClaims.TabIndex = 4;
            this.lblImportedClaims.Text = "Import Claims";
            // 
            // lblImportFileName
            // 
            this.lblImportFileName.AutoSize = true;
            this.lblImportFileName.Location = new System.Drawing.Point(66, 10);
            this.lblImportFileName.Name = "lblImportFileName";
            this.lblImportFileName.Size = new System.Drawing.Size(51, 13);
            this.lblImportFileName.TabIndex = 3;
            this.lblImportFileName.Text = "FileName";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(2, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Claims:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "File Name:";
            // 
            // Frm835ExcelImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 149);
            this.Controls.Add(this.GBClaimInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm835ExcelImport";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Claims form Excel";
            this.Load += new System.EventHandler(this.Frm835ExcelImport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GBClaimInfo.ResumeLayout(false);
            this.GBClaimInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkHasSingleSheet;
        private System.Windows.Forms.CheckBox chkValidateData;
        private System.Windows.Forms.GroupBox GBClaimInfo;
        private System.Windows.Forms.Label lblImportFailClaims;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblImportedClaims;
        private System.Windows.Forms.Label lblImportFileName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
    }
}
