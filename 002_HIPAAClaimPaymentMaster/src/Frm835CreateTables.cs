/*
 * Builds a dialog with one tab per table, each holding a ScriptControl, and lets the user pick a
 * target database with four radio buttons. Each ScriptControl gets four callbacks that read those
 * buttons, so it learns the current database whenever scripts are loaded. The constructor creates
 * the tabs, then checks one database option, then loads every script. Clicking any option reloads
 * all scripts, and the Help button and F1 open the same help page.
 */
using HIPAABase;
using HIPAABase.Messages;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster
{
    public partial class Frm835CreateTables : Form
    {
        private List<ScriptControl> scriptControls;

        public Frm835CreateTables(bool SQLServerChecked,
            bool oracleChecked,
            bool db2checked)
        {
            InitializeComponent();
            // The tabs must exist before LoadScripts runs, because it works over the
            // scriptControls list this call fills.
            this.CreateRequestControls();
            // The flags are checked in a fixed order: SQL Server wins over Oracle, and Oracle over
            // DB2. For example, (false, true, true) selects Oracle, and all false selects
            // MySQL/Generic.
            if (SQLServerChecked)
            {
                this.optSQLServer.Checked = true;
            }
            else
            {
                if (oracleChecked)
                {
                    this.optOracle.Checked = true;
                }
                else if (db2checked)
                {
                    this.optDB2.Checked = true;
                }
                else
                {
                    this.optMySQL.Checked = true;
                }
            }
            // Scripts are loaded here directly, after an option has been checked, so each tab
            // shows the script for the preselected database.
            ScriptControl.LoadScripts(scriptControls);
        }

        private void CreateRequestControls()
        {
            // These local functions read Checked each time they are called, not once here, so
            // later option changes are seen without rebuilding the controls.
            bool sqlChecked() { return this.optSQLServer.Checked; }
            bool odbcChecked() { return this.optMySQL.Checked; }
            bool oracleChecked() { return this.optOracle.Checked; }
            bool db2Checked() { return this.optDB2.Checked; }

            // One registry wrapper is shared by the six EDI table controls; the COMPANY_SETUP
            // control receives null for both its last arguments instead.
            RegistryUtil rg = Registry835.GetRegistryWrapper();

            scriptControls = new List<ScriptControl>
            {
                new ScriptControl("EDI_ClaimPayment", "Claim Payment", "ClaimPayments", sqlChecked, odbcChecked, oracleChecked, db2Checked, "PaymentFields", rg)
                {
                    SQLServerSuffix = "SQLServer"
                },
                new ScriptControl("EDI_PaidClaims", "Claim Header", "PaidClaims", sqlChecked, odbcChecked, oracleChecked, db2Checked, "ClaimFields", rg)
                {
                    SQLServerSuffix = "SQLServer",
                },
                new ScriptControl("EDI_ClaimLevelAdjustments", "Claim Level Adj.", "PaidClaimAdj", sqlChecked, odbcChecked, oracleChecked, db2Checked, "ClaimAdjFields", rg)
                {
                    SQLServerSuffix = "SQLServer"
                },
                new ScriptControl("EDI_PaidClaimLines", "Claim Lines", "PaidClaimLines", sqlChecked, odbcChecked, oracleChecked, db2Checked, "LineFields", rg)
                {
                    SQLServerSuffix = "SQLServer"
                },
                new ScriptControl("EDI_PaidClaimLineAdj", "Claim Line Adj.", "PaidClaimLineAdj", sqlChecked, odbcChecked, oracleChecked, db2Checked, "LineAdjFields", rg)
                {
                    SQLServerSuffix = "SQLServer"
                },
                new ScriptControl("EDI_ProviderLevelAdjustments", "Provider Level Adj.", "ProviderLevelAdj", sqlChecked, odbcChecked, oracleChecked, db2Checked, "PBLFields", rg)
                {
                    SQLServerSuffix = "SQLServer"
                },
                new ScriptControl("COMPANY_SETUP", "CompanySetup", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null)
                {
                    SQLServerSuffix = "SQLServer",
                    CommentedFieldsPrefix = "PM_",
                    ShowCommentedFields = true
                }
            };

            // If adding a tab throws, an error box is shown and the later controls get no tab, but
            // they stay in scriptControls and are still passed to LoadScripts.
            try
            {
                foreach (ScriptControl ctrl in this.scriptControls)
                {
                    TabPage t = new TabPage(ctrl.TableDescription);
                    tabControl1.TabPages.Add(t);
                    t.BackColor = System.Drawing.SystemColors.Control;
                    t.Font = this.Font;
                    t.Controls.Add(ctrl);
                    // Docking to Fill makes the script control resize with its tab page.
                    ctrl.Dock = DockStyle.Fill;
                }
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(exc), exc.GetType().ToString());
            }
        }

        private void OptDB_Click(object sender, EventArgs e)
        {
            // All four options share this handler, so any click reloads every tab for the selected
            // database.
            ScriptControl.LoadScripts(scriptControls);
        }

        private void Frm835CreateTables_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.ShowHelp();
        }

        private void CmdHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "table_scripts.htm");
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
