// Stand-in for the maker's HipaaCustomControls.EdiCommands: a plain editor window for an EDI file.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIPAABase;
using HIPAAUtilities;

namespace HipaaCustomControls
{
    public static class EdiCommands
    {
        /// <summary>
        /// Shows the file's text to edit, with Save, Save As and Help (the topic helpTopic). Without a
        /// file name it asks for one first. fileName and shortFileName give back the file last saved as.
        /// </summary>
        public static void ShowEditor(IWin32Window owner, ref string fileName, ref string shortFileName, string helpTopic, LogUtil log)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                using (var open = new OpenFileDialog { Title = "Open EDI file" })
                {
                    if (open.ShowDialog(owner) != DialogResult.OK)
                        return;
                    fileName = open.FileName;
                }
            }
            string file = fileName;
            using (var form = new Form { Text = Path.GetFileName(file), Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent })
            using (var text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10) })
            {
                try
                {
                    text.Text = File.ReadAllText(file);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    log.ErrorMessage(e);
                    return;
                }
                void Save()
                {
                    try
                    {
                        File.WriteAllText(file, text.Text);
                        form.Text = Path.GetFileName(file);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        log.ErrorMessage(e);
                    }
                }
                var menu = new MenuStrip();
                menu.Items.Add("Save", null, (s, e) => Save());
                menu.Items.Add("Save As...", null, (s, e) =>
                {
                    using (var saveAs = new SaveFileDialog { FileName = Path.GetFileName(file), InitialDirectory = Path.GetDirectoryName(file) })
                    {
                        if (saveAs.ShowDialog(form) != DialogResult.OK)
                            return;
                        file = saveAs.FileName;
                        Save();
                    }
                });
                menu.Items.Add("Help", null, (s, e) => HelpBase.ShowHelp(form, helpTopic));
                form.Controls.Add(text);
                form.Controls.Add(menu);
                form.MainMenuStrip = menu;
                form.ShowDialog(owner);
            }
            fileName = file;
            shortFileName = Path.GetFileName(file);
        }
    }
}
