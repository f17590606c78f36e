namespace HIPAAClaimPaymentMaster
{
    partial class Frm835Main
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditEdi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpreadsheet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpreadSheetMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpreadsheetFromQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpreadsheetSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateFromDb = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateGroupedFromDb = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdjudication = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClaimsList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayAdjudicated = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayees = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetupSpreadsheet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateTables = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodeSets = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.prgProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.lblQuery = new System.Windows.Forms.Label();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuProcess,
            this.mnuSpreadSheetMenu,
            this.mnuCreate,
            this.mnuImport,
            this.mnuAdjudication,
            this.mnuSetup,
            this.mnuCodeSets,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenFile,
            this.mnuOpenFolder,
            this.mnuEditEdi,
            this.toolStripSeparator1,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuOpenFile
            // 
            this.mnuOpenFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuOpenFile.Name = "mnuOpenFile";
            this.mnuOpenFile.Text = "&Open File...";
            this.mnuOpenFile.Click += new System.EventHandler(this.MnuOpenFile_Click);
            // 
            // mnuOpenFolder
            // 
            this.mnuOpenFolder.Name = "mnuOpenFolder";
            this.mnuOpenFolder.Text = "Open &Folder...";
            this.mnuOpenFolder.Click += new System.EventHandler(this.MnuOpenFolder_Click);
            // 
            // mnuEditEdi
            // 
            this.mnuEditEdi.Name = "mnuEditEdi";
            this.mnuEditEdi.Text = "&Edit EDI File...";
            this.mnuEditEdi.Click += new System.EventHandler(this.MnuEditEdi_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.MnuExit_Click);
            // 
            // mnuProcess
            // 
            this.mnuProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuScreen,
            this.mnuPrint,
            this.mnuImage,
            this.mnuDatabase,
            this.mnuSpreadsheet,
            this.toolStripSeparator2,
            this.mnuStop});
            this.mnuProcess.Name = "mnuProcess";
            this.mnuProcess.Text = "&Process";
            // 
            // mnuScreen
            // 
            this.mnuScreen.CheckOnClick = true;
            this.mnuScreen.Tag = "Screen";
            this.mnuScreen.Name = "mnuScreen";
            this.mnuScreen.Text = "&Screen";
            this.mnuScreen.Click += new System.EventHandler(this.MnuOutput_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.CheckOnClick = true;
            this.mnuPrint.Tag = "Print";
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Text = "&Print";
            this.mnuPrint.Click += new System.EventHandler(this.MnuOutput_Click);
            // 
            // mnuImage
            // 
            this.mnuImage.CheckOnClick = true;
            this.mnuImage.Tag = "Image";
            this.mnuImage.Name = "mnuImage";
            this.mnuImage.Text = "&Image";
            this.mnuImage.Click += new System.EventHandler(this.MnuOutput_Click);
            // 
            // mnuDatabase
            // 
            this.mnuDatabase.CheckOnClick = true;
            this.mnuDatabase.Name = "mnuDatabase";
            this.mnuDatabase.Text = "&Database";
            // 
            // mnuSpreadsheet
            // 
            this.mnuSpreadsheet.CheckOnClick = true;
            this.mnuSpreadsheet.Name = "mnuSpreadsheet";
            this.mnuSpreadsheet.Text = "Spread&sheet";
            // 
            // mnuStop
            // 
            this.mnuStop.Enabled = false;
            this.mnuStop.Name = "mnuStop";
            this.mnuStop.Text = "S&top";
            this.mnuStop.Click += new System.EventHandler(this.MnuStop_Click);
            // 
            // mnuSpreadSheetMenu
            // 
            this.mnuSpreadSheetMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSpreadsheetFromQuery,
            this.mnuSpreadsheetSetup});
            this.mnuSpreadSheetMenu.Name = "mnuSpreadSheetMenu";
            this.mnuSpreadSheetMenu.Text = "&SpreadSheet";
            // 
            // mnuSpreadsheetFromQuery
            // 
            this.mnuSpreadsheetFromQuery.Name = "mnuSpreadsheetFromQuery";
            this.mnuSpreadsheetFromQuery.Text = "SpreadSheet from &Query";
            this.mnuSpreadsheetFromQuery.Click += new System.EventHandler(this.MnuSpreadsheetFromQuery_Click);
            // 
            // mnuSpreadsheetSetup
            // 
            this.mnuSpreadsheetSetup.Name = "mnuSpreadsheetSetup";
            this.mnuSpreadsheetSetup.Text = "SpreadSheet File Setup...";
            this.mnuSpreadsheetSetup.Click += new System.EventHandler(this.MnuSpreadsheetSetup_Click);
            // 
            // mnuCreate
            // 
            this.mnuCreate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCreateFromDb,
            this.mnuCreateGroupedFromDb});
            this.mnuCreate.Name = "mnuCreate";
            this.mnuCreate.Text = "&Create 835";
            // 
            // mnuCreateFromDb
            // 
            this.mnuCreateFromDb.Name = "mnuCreateFromDb";
            this.mnuCreateFromDb.Text = "835 File from Database &Query...";
            this.mnuCreateFromDb.Click += new System.EventHandler(this.MnuCreateFromDb_Click);
            // 
            // mnuCreateGroupedFromDb
            // 
            this.mnuCreateGroupedFromDb.Name = "mnuCreateGroupedFromDb";
            this.mnuCreateGroupedFromDb.Text = "835 Files per &Payer and Payee from Database Query...";
            this.mnuCreateGroupedFromDb.Click += new System.EventHandler(this.MnuCreateGroupedFromDb_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportExcel,
            this.mnuImportSetup});
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Text = "&Import";
            // 
            // mnuImportExcel
            // 
            this.mnuImportExcel.Name = "mnuImportExcel";
            this.mnuImportExcel.Text = "Import from &Excel or CSV File...";
            this.mnuImportExcel.Click += new System.EventHandler(this.MnuImportExcel_Click);
            // 
            // mnuImportSetup
            // 
            this.mnuImportSetup.Name = "mnuImportSetup";
            this.mnuImportSetup.Text = "Import &Setup...";
            this.mnuImportSetup.Click += new System.EventHandler(this.MnuImportSetup_Click);
            // 
            // mnuAdjudication
            // 
            this.mnuAdjudication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClaimsList,
            this.mnuPayAdjudicated,
            this.mnuPayees});
            this.mnuAdjudication.Name = "mnuAdjudication";
            this.mnuAdjudication.Text = "&Adjudication";
            // 
            // mnuClaimsList
            // 
            this.mnuClaimsList.Name = "mnuClaimsList";
            this.mnuClaimsList.Text = "&Claims for Adjudication...";
            this.mnuClaimsList.Click += new System.EventHandler(this.MnuClaimsList_Click);
            // 
            // mnuPayAdjudicated
            // 
            this.mnuPayAdjudicated.Name = "mnuPayAdjudicated";
            this.mnuPayAdjudicated.Text = "&Pay Adjudicated Claims...";
            this.mnuPayAdjudicated.Click += new System.EventHandler(this.MnuPayAdjudicated_Click);
            // 
            // mnuPayees
            // 
            this.mnuPayees.Name = "mnuPayees";
            this.mnuPayees.Text = "Pa&yees...";
            this.mnuPayees.Click += new System.EventHandler(this.MnuPayees_Click);
            // 
            // mnuSetup
            // 
            this.mnuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptions,
            this.mnuSetupSpreadsheet,
            this.mnuCreateTables});
            this.mnuSetup.Name = "mnuSetup";
            this.mnuSetup.Text = "S&etup";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Text = "&Options...";
            this.mnuOptions.Click += new System.EventHandler(this.MnuOptions_Click);
            // 
            // mnuSetupSpreadsheet
            // 
            this.mnuSetupSpreadsheet.Name = "mnuSetupSpreadsheet";
            this.mnuSetupSpreadsheet.Text = "SpreadSheet File Setup...";
            this.mnuSetupSpreadsheet.Click += new System.EventHandler(this.MnuSpreadsheetSetup_Click);
            // 
            // mnuCreateTables
            // 
            this.mnuCreateTables.Name = "mnuCreateTables";
            this.mnuCreateTables.Text = "Create &Tables...";
            this.mnuCreateTables.Click += new System.EventHandler(this.MnuCreateTables_Click);
            // 
            // mnuCodeSets
            // 
            this.mnuCodeSets.Name = "mnuCodeSets";
            this.mnuCodeSets.Text = "Code &Sets";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpContents});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Text = "&Contents";
            this.mnuHelpContents.Click += new System.EventHandler(this.MnuHelpContents_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.prgProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 539);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(667, 17);
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prgProgress
            // 
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(100, 16);
            // 
            // lblQuery
            // 
            this.lblQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblQuery.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblQuery.Location = new System.Drawing.Point(0, 24);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Size = new System.Drawing.Size(784, 18);
            this.lblQuery.TabIndex = 2;
            this.lblQuery.Text = "Database query (SpreadSheet from Query, 835 File from Database Query):";
            // 
            // txtQuery
            // 
            this.txtQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtQuery.Font = new System.Drawing.Font("Courier New", 9F);
            this.txtQuery.Location = new System.Drawing.Point(0, 42);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQuery.Size = new System.Drawing.Size(784, 70);
            this.txtQuery.TabIndex = 3;
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 9F);
            this.txtLog.Location = new System.Drawing.Point(0, 112);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(784, 427);
            this.txtLog.TabIndex = 4;
            this.txtLog.WordWrap = false;
            // 
            // Frm835Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.lblQuery);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Frm835Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HIPAA Claim Payment Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm835Main_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenFolder;
        private System.Windows.Forms.ToolStripMenuItem mnuEditEdi;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuProcess;
        private System.Windows.Forms.ToolStripMenuItem mnuScreen;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuImage;
        private System.Windows.Forms.ToolStripMenuItem mnuDatabase;
        private System.Windows.Forms.ToolStripMenuItem mnuSpreadsheet;
        private System.Windows.Forms.ToolStripMenuItem mnuStop;
        private System.Windows.Forms.ToolStripMenuItem mnuSpreadSheetMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSpreadsheetFromQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuSpreadsheetSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuCreate;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateFromDb;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateGroupedFromDb;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripMenuItem mnuImportExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuImportSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuAdjudication;
        private System.Windows.Forms.ToolStripMenuItem mnuClaimsList;
        private System.Windows.Forms.ToolStripMenuItem mnuPayAdjudicated;
        private System.Windows.Forms.ToolStripMenuItem mnuPayees;
        private System.Windows.Forms.ToolStripMenuItem mnuSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuSetupSpreadsheet;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateTables;
        private System.Windows.Forms.ToolStripMenuItem mnuCodeSets;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpContents;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar prgProgress;
        private System.Windows.Forms.Label lblQuery;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.TextBox txtLog;
    }
}
