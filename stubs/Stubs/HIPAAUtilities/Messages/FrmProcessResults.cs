// Stand-in for the maker's HIPAAUtilities.Messages.FrmProcessResults: the window that shows the log of a run.
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAUtilities.Messages
{
    /// <summary>A modeless window with the results text, read-only.</summary>
    public class FrmProcessResults : Form
    {
        public TextBox txtProcessResults = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };

        public FrmProcessResults()
        {
            Text = "Process Results";
            ClientSize = new Size(640, 420);
            Controls.Add(txtProcessResults);
        }
    }
}
