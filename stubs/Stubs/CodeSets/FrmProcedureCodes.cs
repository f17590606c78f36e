// Stand-in for the maker's CodeSets.FrmProcedureCodes: a window that lists a code set and filters it by code or description.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HIPAAUtilities;

namespace CodeSets
{
    public class FrmProcedureCodes : Form
    {
        private readonly TextBox txtFind = new TextBox { Dock = DockStyle.Top };
        private readonly DataGridView dgvCodes = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public FrmProcedureCodes(Codeset codes, LogUtil log)
        {
            Text = "Codes";
            Width = 640;
            Height = 480;
            Controls.Add(dgvCodes);
            Controls.Add(txtFind);
            try
            {
                DataTable table = codes.Table;
                if (table == null) return;
                Text = table.TableName;
                var view = new DataView(table);
                dgvCodes.DataSource = view;
                // Shows the rows in which a column contains the text typed (wildcard characters are dropped).
                txtFind.TextChanged += (sender, e) =>
                {
                    string text = new string(txtFind.Text.Where(c => "*%[]".IndexOf(c) < 0).ToArray()).Replace("'", "''");
                    view.RowFilter = string.Join(" OR ", table.Columns.Cast<DataColumn>().Select(c => $"[{c.ColumnName}] LIKE '%{text}%'"));
                };
            }
            catch (Exception ex)
            {
                log?.ErrorMessage(ex);
            }
        }
    }
}
