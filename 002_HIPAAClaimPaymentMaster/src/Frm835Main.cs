using HIPAAClaimPaymentMaster.Adjudication;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAClaimPaymentMaster.DataImport;
using HIPAAUtilities;
using System;
using System.IO;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster
{
    /// <summary>
    /// The main window. Its menu reaches every job of the program: an 835 file or folder processed
    /// with the chosen outputs (screen, print, image, database, spreadsheet), a spreadsheet or an
    /// 835 file from a database query, the EDI editor, the import from Excel or CSV, the adjudication
    /// and payment of claims with their payees, the setup forms and the code sets. The item log of
    /// the last job is shown in the window.
    /// </summary>
    public partial class Frm835Main : Form
    {
        private readonly Registry835 reg = Registry835.GetRegistryWrapper();

        /// <summary>The file or folder run in progress; null between runs.</summary>
        private Commands835 cmd;

        public Frm835Main()
        {
            InitializeComponent();
            Help835.SetHelp();

            // The code sets get their menu items here; the command line loads them without menu in
            // Commands835.
            new Dictionaries835(mnuCodeSets);

            // Screen, Print and Image start as the settings of the same names say; Database and
            // Spreadsheet start unchecked.
            foreach (ToolStripMenuItem item in new[] { mnuScreen, mnuPrint, mnuImage })
            {
                item.Checked = reg.BooleanValue((string)item.Tag);
            }
        }

        #region Processing of a file or folder

        private void MnuOpenFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Title = "Open 835 File", InitialDirectory = reg.RegistryValue("LastDirectory"), Filter = "835 files (*.835;*.txt;*.edi)|*.835;*.txt;*.edi|All files (*.*)|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    reg["LastDirectory"] = Path.GetDirectoryName(dlg.FileName);
                    ProcessPath(dlg.FileName);
                }
            }
        }

        private void MnuOpenFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = "Folder of 835 files", SelectedPath = reg.RegistryValue("LastDirectory") })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    reg["LastDirectory"] = dlg.SelectedPath;
                    ProcessPath(dlg.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Processes the file, or every file of the folder, with the outputs checked in the Process
        /// menu. The run goes on in this thread; the progress bar follows it, and between two
        /// claims the window answers Process → Stop. The other jobs wait until the run ends.
        /// </summary>
        internal void ProcessPath(string path)
        {
            cmd = new Commands835
            {
                Path = path,
                NeedToShowOnScreen = mnuScreen.Checked,
                NeedToPrintForm = mnuPrint.Checked,
                NeedToCreateImage = mnuImage.Checked,
                NeedToExportToDb = mnuDatabase.Checked,
                NeedToExportToExcel = mnuSpreadsheet.Checked
            };
            cmd.StartParseFile += Cmd_StartParseFile;
            cmd.RecordParsingIsReady += Cmd_RecordParsingIsReady;
            SetRunning(true);
            try
            {
                RunJob(() =>
                {
                    if (cmd.Initialize(false))
                    {
                        // Execute starts an item log of its own, so what Initialize logged is
                        // shown first.
                        ShowLog();
                        cmd.Execute();
                    }
                });
            }
            finally
            {
                cmd = null;
                SetRunning(false);
            }
        }

        private void Cmd_StartParseFile(object sender, EventArgs e)
        {
            lblStatus.Text = cmd.FilePath;
            prgProgress.Value = 0;
        }

        private void Cmd_RecordParsingIsReady(object sender, EventArgs e)
        {
            prgProgress.Value = Math.Max(0, Math.Min(100, cmd.PercentDone));
            Application.DoEvents();
        }

        private void SetRunning(bool running)
        {
            foreach (ToolStripItem item in menuStrip1.Items)
            {
                item.Enabled = !running || item == mnuProcess;
            }
            foreach (ToolStripItem item in mnuProcess.DropDownItems)
            {
                item.Enabled = !running;
            }
            mnuStop.Enabled = running;
            lblStatus.Text = "";
            prgProgress.Value = 0;
        }

        private void MnuStop_Click(object sender, EventArgs e)
        {
            cmd?.Stop();
        }

        private void Frm835Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            cmd?.Stop();
        }

        /// <summary>
        /// Screen, Print and Image keep their choice in the settings of the same names.
        /// </summary>
        private void MnuOutput_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            reg[(string)item.Tag] = item.Checked.ToString();
        }

        #endregion

        /// <summary>
        /// Runs a job with a new item log, and shows that log in the window afterwards.
        /// </summary>
        private void RunJob(Action job)
        {
            txtLog.Clear();
            LogUtil.NewLogItem();
            Cursor = Cursors.WaitCursor;
            try
            {
                job();
            }
            finally
            {
                Cursor = Cursors.Default;
                ShowLog();
            }
        }

        private void ShowLog()
        {
            txtLog.AppendText(Log835.GetLog().ItemLogStringValue());
        }

        /// <summary>
        /// The payments that the query finds go into one spreadsheet (ClaimsFromDB) in the
        /// spreadsheet folder.
        /// </summary>
        private void MnuSpreadsheetFromQuery_Click(object sender, EventArgs e)
        {
            string query = txtQuery.Text;
            RunJob(() =>
            {
                Commands835 queryCmd = new Commands835 { NeedToExportToExcel = true };
                if (queryCmd.Initialize(true))
                {
                    queryCmd.ExecuteQuery(query, true);
                }
            });
        }

        /// <summary>
        /// The 835 file is built from the payments that the query finds, with the envelope of the
        /// default company, and saved under the chosen name (a bare name goes to the outbox
        /// folder).
        /// </summary>
        private void MnuCreateFromDb_Click(object sender, EventArgs e)
        {
            if (!CreateFilesIsLicensed())
            {
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog { Title = "Save 835 File", Filter = "835 files (*.835)|*.835|All files (*.*)|*.*", OverwritePrompt = false })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CreateEdiFile(txtQuery.Text, dlg.FileName);
                }
            }
        }

        internal void CreateEdiFile(string query, string fileName)
        {
            RunJob(() => new Create835Service().CreateEdiFromCommandLine(query, fileName, "", false));
        }

        /// <summary>
        /// Creating files needs its own licence, as on the command line.
        /// </summary>
        private bool CreateFilesIsLicensed()
        {
            if (!Program.License.CreateFilesIsLicensed)
            {
                Log835.GetLog().ErrorMessage("License for Create files is not valid!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// One 835 file for each payer and payee of the payments that the query finds, with the
        /// envelope of the default company, written into the chosen folder.
        /// </summary>
        private void MnuCreateGroupedFromDb_Click(object sender, EventArgs e)
        {
            if (!CreateFilesIsLicensed())
            {
                return;
            }
            using (FolderBrowserDialog dlg = new FolderBrowserDialog { Description = "Folder for the 835 files", SelectedPath = reg.RegistryValue("OutboxDir") })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CreateEdiFilesGrouped(txtQuery.Text, dlg.SelectedPath);
                }
            }
        }

        internal void CreateEdiFilesGrouped(string query, string folderName)
        {
            RunJob(() => new Create835Service().CreateEdiGroupedInFolder(query, folderName));
        }

        private void MnuEditEdi_Click(object sender, EventArgs e)
        {
            string fileName = "";
            string shortFileName = "";
            Commands835.ShowEdiEditor(this, ref fileName, ref shortFileName);
        }

        private void ShowDialogOf(Form frm)
        {
            using (frm)
            {
                frm.ShowDialog(this);
            }
        }

        private void MnuImportExcel_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new Frm835ExcelImport());
        }

        private void MnuImportSetup_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new Frm835ExcelImportSetup());
        }

        private void MnuSpreadsheetSetup_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new Frm835ExportSetup());
        }

        /// <summary>
        /// The claims of the 837 program's claims database, to view and adjudicate.
        /// </summary>
        private void MnuClaimsList_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new frmClaimsList());
        }

        private void MnuPayAdjudicated_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new frmPayAdjudicatedClaims());
        }

        private void MnuPayees_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new FrmPayee());
        }

        private void MnuOptions_Click(object sender, EventArgs e)
        {
            ShowDialogOf(new FrmOptions());
        }

        /// <summary>
        /// The scripts are offered for the database type of the connection settings.
        /// </summary>
        private void MnuCreateTables_Click(object sender, EventArgs e)
        {
            string type = reg.RegistryValue("DatabaseType");
            ShowDialogOf(new Frm835CreateTables(type == "SQL Server", type == "Oracle", type == "DB2"));
        }

        private void MnuHelpContents_Click(object sender, EventArgs e)
        {
            Help835.ShowHelp(this, null);
        }

        private void MnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
