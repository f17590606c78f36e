/*
 * Lists the payees in a grid and edits one payee at a time in a group box whose controls are built
 * from PayeeFields. Selecting a row reads that payee through SqlPayee and fills the controls by
 * reflection over Payee's properties, and Save reads them back the same way. Each public property
 * of Payee therefore needs a PayeeFields entry and must be a string or a bool, or ShowPayee and
 * ReadFields throw. The static IsNew flag tells a payee started with New from one loaded from the
 * grid, and decides whether Save refuses an NPI that is already taken.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using HIPAABase.Messages;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Keeps the payees (the billing providers that adjudicated claims are paid to, by NPI) through
    /// SqlPayee: the list of payees, one payee's fields, new, save and delete.
    /// </summary>
    public class FrmPayee : Form
    {
        /// <summary>
        /// The Payee properties shown, with their captions. Each has a control named "txt" (text)
        /// or "chk" (bool) and the property's name.
        /// </summary>
        private static readonly (string Property, string Caption)[] PayeeFields =
        {
            ("NPI", "NPI"), ("Name", "Name / Last Name"), ("FirstName", "First Name"), ("MiddleName", "Middle Name"), ("Suffix", "Suffix"),
            ("Address", "Address"), ("Address2", "Address 2"), ("City", "City"), ("State", "State"), ("Zip", "Zip"),
            ("PayToAddress", "Pay-to Address"), ("PayToAddress2", "Pay-to Address 2"), ("PayToCity", "Pay-to City"),
            ("PayToState", "Pay-to State"), ("PayToZip", "Pay-to Zip"), ("TaxIDType", "Tax ID Type"), ("TaxID", "Tax ID"),
            ("StateLicenseNo", "State License No."), ("UPIN", "UPIN"), ("Contact", "Contact"), ("Telephone", "Telephone"),
            ("Extension", "Extension"), ("Fax", "Fax"), ("Email", "E-mail"), ("TradingPartnerIDQualifier", "Trading Partner ID Qual."),
            ("TradingPartnerID", "Trading Partner ID"), ("BankName", "Bank Name"), ("RoutingNumber", "Routing Number"),
            ("AccountNumber", "Account Number"), ("LinkageToProvID", "Linkage to Prov. ID"), ("Username", "Username"),
            ("Password", "Password"), ("SelfHosting", "Self Hosting"), ("UseACH", "Use ACH")
        };

        /// <summary>True while the fields hold a payee that is not in the database yet; SqlPayee reads and resets it.</summary>
        public static bool IsNew { get; set; }

        private IContainer components = null;
        /// <summary>
        /// One SqlPayee serves the whole form; its connection is closed in Dispose.
        /// </summary>
        private readonly SqlPayee _sqlPayee = new SqlPayee();

        private DataGridView dgvPayees;
        private DataGridViewTextBoxColumn colNPI;
        private DataGridViewTextBoxColumn colName;
        private GroupBox grpPayee;
        private Button cmdNew;
        private Button cmdSave;
        private Button cmdDelete;
        private Button cmdClose;

        public FrmPayee()
        {
            InitializeComponent();
        }

        private void FrmPayee_Load(object sender, EventArgs e)
        {
            // IsNew is static and outlives a form instance, so it is reset before any payee is
            // shown.
            IsNew = false;
            // A null NPI matches no row, so no row is marked selected.
            LoadPayees(null);
        }

        /// <summary>Lists the payees by NPI and name and selects the one with this NPI.</summary>
        private void LoadPayees(string npi)
        {
            DataTable payees = _sqlPayee.ListPayee();
            dgvPayees.DataSource = payees;
            foreach (DataGridViewRow row in dgvPayees.Rows)
            {
                // Marking the matching row selected raises SelectionChanged, which loads that
                // payee into the fields; the stored NPI is trimmed so padding does not stop the
                // match.
                row.Selected = row.Cells[colNPI.Index].Value.ToString().Trim() == npi;
            }
        }

        private void DgvPayees_SelectionChanged(object sender, EventArgs e)
        {
            // After ClearSelection, for instance in New, there is no row, and the fields keep what
            // they hold.
            if (dgvPayees.SelectedRows.Count == 0)
            {
                return;
            }
            // The Payee is built from the DataRow bound to the grid row.
            ShowPayee(_sqlPayee.ReadPayeeFromQuery(((DataRowView)dgvPayees.SelectedRows[0].DataBoundItem).Row));
            // A payee read from the grid already exists, so Save updates it instead of checking
            // for a taken NPI.
            IsNew = false;
        }

        /// <summary>
        /// Returns null when no control has the name; the callers then throw on it.
        /// </summary>
        private Control FieldControl(PropertyInfo property) =>
            grpPayee.Controls[(property.PropertyType == typeof(bool) ? "chk" : "txt") + property.Name];

        private void ShowPayee(Payee payee)
        {
            foreach (PropertyInfo property in typeof(Payee).GetProperties())
            {
                Control control = FieldControl(property);
                if (control is CheckBox check)
                {
                    check.Checked = (bool)property.GetValue(payee);
                }
                else
                {
                    // A null string is shown as an empty text box.
                    control.Text = (string)property.GetValue(payee) ?? "";
                }
            }
        }

        private Payee ReadFields()
        {
            var payee = new Payee();
            foreach (PropertyInfo property in typeof(Payee).GetProperties())
            {
                Control control = FieldControl(property);
                // Texts are trimmed, so an NPI of blanks alone becomes "" and Save rejects it.
                property.SetValue(payee, control is CheckBox check ? (object)check.Checked : control.Text.Trim());
            }
            return payee;
        }

        private void CmdNew_Click(object sender, EventArgs e)
        {
            // Clearing the selection raises SelectionChanged with no rows, which returns without
            // touching IsNew.
            dgvPayees.ClearSelection();
            ShowPayee(new Payee());
            IsNew = true;
        }

        /// <summary>Saves the fields: a new payee whose NPI is not taken, or the payee of that NPI.</summary>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            Payee payee = ReadFields();
            // An empty NPI is rejected before anything is written.
            if (payee.NPI == "")
            {
                HIPAAMessageBox.ShowWarning("You have to give the payee's NPI", Application.ProductName);
                return;
            }
            // Only a new payee is checked against the NPIs already stored.
            if (IsNew && _sqlPayee.CheckPayeeSQL(payee.NPI))
            {
                HIPAAMessageBox.ShowWarning("Payee " + payee.NPI + " already exists.", Application.ProductName);
                return;
            }
            // The || short-circuits, so SaveRecordPayee runs only after InititalizePayeeTable
            // succeeds; either failure reports SqlPayee's LastError.
            if (!_sqlPayee.InititalizePayeeTable(payee.NPI) || !_sqlPayee.SaveRecordPayee(payee))
            {
                HIPAAMessageBox.ShowError("Payee " + payee.NPI + " is not saved. " + _sqlPayee.LastError, Text);
                return;
            }
            // Reloads the list and selects the saved payee, which shows it again and clears IsNew.
            LoadPayees(payee.NPI);
        }

        private void CmdDelete_Click(object sender, EventArgs e)
        {
            // The NPI comes from the text box, not from the selected grid row.
            string npi = grpPayee.Controls["txtNPI"].Text.Trim();
            if (!_sqlPayee.DeletePayee(npi))
            {
                HIPAAMessageBox.ShowWarning("Payee " + npi + " is not deleted.", Application.ProductName);
                return;
            }
            // Empties the fields and sets IsNew, so the next Save creates a payee.
            CmdNew_Click(sender, e);
            LoadPayees(null);
        }

        private void CmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _sqlPayee.CloseSQLConnection();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fields are laid out 17 per column: field i goes to x = 8 + i / 17 * 290 and y = 22 + i %
        /// 17 * 26. For example, i = 20 gives x 298 and y 100. The 34 entries fill two columns
        /// exactly; a 35th would start a third column at x 588, at the edge of the 590-wide group
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            dgvPayees = new DataGridView();
            colNPI = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            grpPayee = new GroupBox();
            cmdNew = new Button();
            cmdSave = new Button();
            cmdDelete = new Button();
            cmdClose = new Button();
            ((ISupportInitialize)dgvPayees).BeginInit();
            grpPayee.SuspendLayout();
            SuspendLayout();
            // 
            // dgvPayees
            // 
            dgvPayees.AllowUserToAddRows = false;
            dgvPayees.AllowUserToDeleteRows = false;
            dgvPayees.AutoGenerateColumns = false;
            dgvPayees.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvPayees.Columns.AddRange(new DataGridViewColumn[] { colNPI, colName });
            dgvPayees.Location = new Point(12, 12);
            dgvPayees.MultiSelect = false;
            dgvPayees.Name = "dgvPayees";
            dgvPayees.ReadOnly = true;
            dgvPayees.RowHeadersVisible = false;
            dgvPayees.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPayees.Size = new Size(220, 470);
            dgvPayees.TabIndex = 0;
            dgvPayees.SelectionChanged += DgvPayees_SelectionChanged;
            colNPI.DataPropertyName = "NPI";
            colNPI.HeaderText = "NPI";
            colNPI.Name = "colNPI";
            colName.DataPropertyName = "Name";
            colName.HeaderText = "Name";
            colName.Name = "colName";
            // 
            // grpPayee: a label and a text box, or a check box, for each field, in two columns
            // 
            for (int i = 0; i < PayeeFields.Length; i++)
            {
                (string property, string caption) = PayeeFields[i];
                var location = new Point(8 + i / 17 * 290, 22 + i % 17 * 26);
                if (typeof(Payee).GetProperty(property).PropertyType == typeof(bool))
                {
                    grpPayee.Controls.Add(new CheckBox { Name = "chk" + property, Text = caption, Location = location, AutoSize = true, TabIndex = i });
                    continue;
                }
                grpPayee.Controls.Add(new Label { Text = caption, Location = new Point(location.X, location.Y + 3), AutoSize = true });
                grpPayee.Controls.Add(new TextBox
                {
                    Name = "txt" + property, Location = new Point(location.X + 130, location.Y), Size = new Size(145, 20), TabIndex = i,
                    UseSystemPasswordChar = property == "Password"
                });
            }
            grpPayee.Location = new Point(240, 6);
            grpPayee.Name = "grpPayee";
            grpPayee.Size = new Size(590, 476);
            grpPayee.TabIndex = 1;
            grpPayee.TabStop = false;
            grpPayee.Text = "Payee";
            // 
            // cmdNew, cmdSave, cmdDelete, cmdClose
            // 
            cmdNew.Location = new Point(240, 490);
            cmdNew.Name = "cmdNew";
            cmdNew.Size = new Size(75, 23);
            cmdNew.TabIndex = 2;
            cmdNew.Text = "New";
            cmdNew.Click += CmdNew_Click;
            cmdSave.Location = new Point(321, 490);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(75, 23);
            cmdSave.TabIndex = 3;
            cmdSave.Text = "Save";
            cmdSave.Click += CmdSave_Click;
            cmdDelete.Location = new Point(402, 490);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new Size(75, 23);
            cmdDelete.TabIndex = 4;
            cmdDelete.Text = "Delete";
            cmdDelete.Click += CmdDelete_Click;
            cmdClose.Location = new Point(755, 490);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(75, 23);
            cmdClose.TabIndex = 5;
            cmdClose.Text = "Close";
            cmdClose.Click += CmdClose_Click;
            // 
            // FrmPayee
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(842, 525);
            Controls.AddRange(new Control[] { dgvPayees, grpPayee, cmdNew, cmdSave, cmdDelete, cmdClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmPayee";
            Text = "Payees";
            Load += FrmPayee_Load;
            ((ISupportInitialize)dgvPayees).EndInit();
            grpPayee.ResumeLayout(false);
            grpPayee.PerformLayout();
            ResumeLayout(false);
        }
    }
}
