namespace HIPAAClaimPaymentMaster
{
    partial class Frm835CreateTables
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
            this.cmdHelp = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpDB = new System.Windows.Forms.GroupBox();
            this.optDB2 = new System.Windows.Forms.RadioButton();
            this.optOracle = new System.Windows.Forms.RadioButton();
            this.optSQLServer = new System.Windows.Forms.RadioButton();
            this.optMySQL = new System.Windows.Forms.RadioButton();
            this.grpDB.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.cmdHelp.Location = new System.Drawing.Point(3, 512);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(75, 23);
            this.cmdHelp.TabIndex = 25;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.CmdHelp_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabControl1.ItemSize = new System.Drawing.Size(112, 20);
            this.tabControl1.Location = new System.Drawing.Point(3, 51);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(947, 459);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.TabIndex = 26;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnClose.Location = new System.Drawing.Point(871, 512);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 27;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // grpDB
            // 
            this.grpDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDB.BackColor = System.Drawing.SystemColors.Control;
            this.grpDB.Controls.Add(this.optDB2);
            this.grpDB.Controls.Add(this.optOracle);
            this.grpDB.Controls.Add(this.optSQLServer);
            this.grpDB.Controls.Add(this.optMySQL);
            this.grpDB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpDB.Location = new System.Drawing.Point(539, 7);
            this.grpDB.Name = "grpDB";
            this.grpDB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpDB.Size = new System.Drawing.Size(407, 37);
            this.grpDB.TabIndex = 30;
            this.grpDB.TabStop = false;
            this.grpDB.Text = "Database";
            // 
            // optDB2
            // 
            this.optDB2.AutoSize = true;
            this.optDB2.BackColor = System.Drawing.SystemColors.Control;
            this.optDB2.Cursor = System.Windows.Forms.Cursors.Default;
            this.optDB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optDB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optDB2.Location = new System.Drawing.Point(357, 13);
            this.optDB2.Name = "optDB2";
            this.optDB2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optDB2.Size = new System.Drawing.Size(50, 20);
            this.optDB2.TabIndex = 19;
            this.optDB2.TabStop = true;
            this.optDB2.Text = "DB2";
            this.optDB2.UseVisualStyleBackColor = false;
            this.optDB2.Click += new System.EventHandler(this.OptDB_Click);
            // 
            // optOracle
            // 
            this.optOracle.AutoSize = true;
            this.optOracle.BackColor = System.Drawing.SystemColors.Control;
            this.optOracle.Cursor = System.Windows.Forms.Cursors.Default;
            this.optOracle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optOracle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optOracle.Location = new System.Drawing.Point(284, 12);
            this.optOracle.Name = "optOracle";
            this.optOracle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optOracle.Size = new System.Drawing.Size(63, 20);
            this.optOracle.TabIndex = 18;
            this.optOracle.TabStop = true;
            this.optOracle.Text = "Oracle";
            this.optOracle.UseVisualStyleBackColor = false;
            this.optOracle.Click += new System.EventHandler(this.OptDB_Click);
            // 
            // optSQLServer
            // 
            this.optSQLServer.AutoSize = true;
            this.optSQLServer.BackColor = System.Drawing.SystemColors.Control;
            this.optSQLServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.optSQLServer.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optSQLServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optSQLServer.Location = new System.Drawing.Point(6, 13);
            this.optSQLServer.Name = "optSQLServer";
            this.optSQLServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optSQLServer.Size = new System.Drawing.Size(148, 20);
            this.optSQLServer.TabIndex = 14;
            this.optSQLServer.TabStop = true;
            this.optSQLServer.Text = "Microsoft SQL Server";
            this.optSQLServer.UseVisualStyleBackColor = false;
            this.optSQLServer.Click += new System.EventHandler(this.OptDB_Click);
            // 
            // optMySQL
            // 
            this.optMySQL.AutoSize = true;
            this.optMySQL.BackColor = System.Drawing.Color.Transparent;
            this.optMySQL.Cursor = System.Windows.Forms.Cursors.Default;
            this.optMySQL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optMySQL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optMySQL.Location = new System.Drawing.Point(160, 12);
            this.optMySQL.Name = "optMySQL";
            this.optMySQL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optMySQL.Size = new System.Drawing.Size(118, 20);
            this.optMySQL.TabIndex = 15;
            this.optMySQL.TabStop = true;
            this.optMySQL.Text = "MySQL/Generic";
            this.optMySQL.UseVisualStyleBackColor = false;
            this.optMySQL.Click += new System.EventHandler(this.OptDB_Click);
            // 
            // Frm835CreateTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 541);
            this.Controls.Add(this.grpDB);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdHelp);
            this.Name = "Frm835CreateTables";
            this.Text = "Create Tables";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Frm835CreateTables_HelpRequested);
            this.grpDB.ResumeLayout(false);
            this.grpDB.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.GroupBox grpDB;
        public System.Windows.Forms.RadioButton optDB2;
        public System.Windows.Forms.RadioButton optOracle;
        public System.Windows.Forms.RadioButton optSQLServer;
        public System.Windows.Forms.RadioButton optMySQL;
    }
}
