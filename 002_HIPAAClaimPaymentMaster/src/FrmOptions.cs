using HIPAAClaimPaymentMaster.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster
{
    /// <summary>
    /// Every setting that Registry835 registers, one row each with its section and its stored value:
    /// the database connection and tables, the folders, the output choices, the image and index
    /// settings, the field lists. Save stores the values that were changed; an emptied value is
    /// removed.
    /// </summary>
    public partial class FrmOptions : Form
    {
        private readonly Registry835 reg = Registry835.GetRegistryWrapper();
        private readonly Dictionary<string, string> loaded = new Dictionary<string, string>();

        public FrmOptions()
        {
            InitializeComponent();

            foreach (KeyValuePair<string, string> item in reg.RegisteredItems)
            {
                loaded[item.Key] = reg.RegistryValue(item.Key);
                dgvSettings.Rows.Add(item.Value, item.Key, loaded[item.Key]);
            }
        }

        private void CmdSave_Click(object sender, EventArgs e)
        {
            dgvSettings.EndEdit();
            foreach (DataGridViewRow row in dgvSettings.Rows)
            {
                string name = (string)row.Cells[colName.Index].Value;
                string value = Convert.ToString(row.Cells[colValue.Index].Value);
                if (value != loaded[name])
                {
                    reg[name] = value == "" ? null : value;
                }
            }
            Close();
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
