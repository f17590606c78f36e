using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using System;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster
{
    /// <summary>
    /// The main window. Its menu reaches every job of the program: an 835 file or folder processed
    /// with the chosen outputs (screen, print, image, database, spreadsheet), a spreadsheet or an
    /// 835 file from a database query, the EDI editor, the import from Excel or CSV, the setup forms
    /// and the code sets. The item log of the last job is shown in the window.
    /// </summary>
    public partial class Frm835Main : Form
    {
        private readonly Registry835 reg = Registry835.GetRegistryWrapper();

        public Frm835Main()
        {
            InitializeComponent();
            Help835.SetHelp();

            // The code sets get their menu items here; the command line loads them without menu in
            // Commands835.
            new Dictionaries835(mnuCodeSets);
        }

        /// <summary>
        /// Runs a job with a new item log, and shows that log in the window afterwards.
        /// </summary>
        private void RunJob(Action job)
        {
            LogUtil.NewLogItem();
            Cursor = Cursors.WaitCursor;
            try
            {
                job();
            }
            finally
            {
                Cursor = Cursors.Default;
                txtLog.Text = Log835.GetLog().ItemLogStringValue();
            }
        }

        /// <summary>
        /// The 835 file is built from the payments that the query finds, with the envelope of the
        /// default company, and saved under the chosen name (a bare name goes to the outbox
        /// folder).
        /// </summary>
        private void MnuCreateFromDb_Click(object sender, EventArgs e)
        {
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

        private void MnuOptions_Click(object sender, EventArgs e)
        {
            using (FrmOptions frm = new FrmOptions())
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The scripts are offered for the database type of the connection settings.
        /// </summary>
        private void MnuCreateTables_Click(object sender, EventArgs e)
        {
            string type = reg.RegistryValue("DatabaseType");
            using (Frm835CreateTables frm = new Frm835CreateTables(type == "SQL Server", type == "Oracle", type == "DB2"))
            {
                frm.ShowDialog(this);
            }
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
