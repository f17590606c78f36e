// Stand-in for the 837 program's HIPAAClaimMaster.Classes.Print837, its claim form renderer: a plain window that lists the claim record with its adjudication.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimMaster.Classes
{
    /// <summary>
    /// The 837 program prints a claim on its paper forms, to the screen, a printer or images. This
    /// build has the screen only: a window with the claim's text (the fields of SqlToArray and of
    /// the adjudication that SqlToArray835 merges into it).
    /// </summary>
    public class Print837
    {
        private string _typeOfPrinting = "Screen";
        private bool _modal;

        public bool canCreateImageIndexFile { get; set; }
        public bool firstOpenFile { get; set; }
        public bool ShowButtonNexClaim { get; set; }

        /// <summary>"Screen" shows the claim in a window, modal when modal is set.</summary>
        public void SetTypeOfPrinting(string typeOfPrinting, bool modal)
        {
            _typeOfPrinting = typeOfPrinting;
            _modal = modal;
        }

        /// <summary>
        /// Shows the claim. The three arrays are the texts of the paper form's boxes, which the
        /// screen view does not draw.
        /// </summary>
        public void Print(DynamicArray claim, string[] formTexts, string[] lineTexts, string[] footerTexts)
        {
            if (_typeOfPrinting != "Screen")
            {
                LogUtil.Current.ErrorMessage("Printing claims to " + _typeOfPrinting + " is not part of this build; only the screen view is.");
                return;
            }
            var view = new Form { Text = "Claim " + claim.Value(110, 1).StringValue, ClientSize = new Size(640, 480) };
            view.Controls.Add(new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9F), Text = string.Join("\r\n", Lines(claim))
            });
            if (_modal) view.ShowDialog();
            else view.Show();
        }

        private static IEnumerable<string> Lines(DynamicArray c)
        {
            yield return "Claim " + c.Value(110, 1).StringValue + " (ID " + c.ItemID + "), type " + c.Value(130, 1).StringValue + ", charge " + c.Oconv("MR2", 111);
            yield return "Billing provider: " + (c.Value(18, 1).StringValue + ", " + c.Value(19, 1).StringValue).Trim(',', ' ') + "  NPI " + c.Value(23, 1).StringValue;
            for (int p = 1; p <= c.Field(80).count; p++)
                yield return "Payer " + p + ": " + c.Value(80, p).StringValue + "  " + c.Value(82, p).StringValue;
            yield return "Adjudicated " + c.Oconv("D4/", 5, 1) + ", payment " + c.Value(8, 1).StringValue + ", paid " + c.Oconv("MR2", 104)
                + ", status " + c.Value(6, 1).StringValue + " " + c.Value(7, 1).StringValue;
            for (int i = 1; i <= c.Field(205).count; i++)
                yield return "  Claim adjustment " + c.Value(205, i).StringValue + "-" + c.Value(206, i).StringValue + " " + c.Oconv("MR2", 207, i);
            for (int l = 1; l <= c.Field(290).count; l++)
            {
                yield return "Line " + c.Value(290, l).StringValue + ": " + c.Value(298, l).StringValue.Replace(Unidata.SVM, ":")
                    + "  charge " + c.Oconv("MR2", 299, l) + "  units " + c.Value(301, l).StringValue + "  paid " + c.Oconv("MR2", 364, l)
                    + (c.Value(366, l).StringValue == "" ? "" : "  bundled with line " + c.Value(366, l).StringValue);
                for (int i = 1; i <= c.Value(360, l).count; i++)
                    yield return "  Line adjustment " + c.SubValue(360, l, i).StringValue + "-" + c.SubValue(361, l, i).StringValue + " " + c.Oconv("MR2", 362, l, i);
            }
        }
    }
}
