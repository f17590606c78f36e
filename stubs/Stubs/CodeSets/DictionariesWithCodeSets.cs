// Stand-in for the maker's CodeSets.DictionariesWithCodeSets: loads a program's code sets from its code-set file, with a menu item each.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using HIPAAUtilities;

namespace CodeSets
{
    /// <summary>
    /// The code-set file lies in the program's folder. It is XHTML, readable in a browser: each
    /// code set is a &lt;table id="Name"&gt; whose first row holds the column names (&lt;th&gt;) and
    /// whose other rows hold a code and its description (&lt;td&gt;).
    /// </summary>
    public class DictionariesWithCodeSets
    {
        private readonly string _fileName;

        /// <summary>The code sets of the file while they are being loaded.</summary>
        protected DataSet ds;

        /// <summary>False when the code-set file is missing; then nothing is loaded.</summary>
        protected bool foundFile;

        /// <summary>The menu items of the loaded code sets; null when no menu is wanted.</summary>
        protected List<ToolStripMenuItem> _menuItemsNames;

        public DictionariesWithCodeSets(LogUtil log, string fileName, bool reportMissingFile)
        {
            if (log != null) DictionariesUtil._log = log;
            _fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            foundFile = File.Exists(_fileName);
            if (foundFile)
                ds = ReadFile(_fileName);
            else if (reportMissingFile)
                DictionariesUtil._log?.ErrorMessage("The code sets file " + _fileName + " is not found.");
        }

        /// <summary>Reads the tables of a code-set file into a DataSet, all columns as text.</summary>
        internal static DataSet ReadFile(string fileName)
        {
            var result = new DataSet();
            foreach (XElement table in XDocument.Load(fileName).Descendants().Where(e => e.Name.LocalName == "table" && e.Attribute("id") != null))
            {
                DataTable dataTable = result.Tables.Add(table.Attribute("id").Value);
                foreach (XElement row in table.Descendants().Where(e => e.Name.LocalName == "tr"))
                {
                    string[] cells = row.Elements().Select(c => c.Value.Trim()).ToArray();
                    if (row.Elements().Any(c => c.Name.LocalName == "th"))
                        foreach (string name in cells) dataTable.Columns.Add(name);
                    else
                        dataTable.Rows.Add(cells.Take(dataTable.Columns.Count).ToArray());
                }
            }
            return result;
        }

        /// <summary>The code set of this name as code → description; empty when the file lacks it.</summary>
        protected Dictionary<string, string> LoadDictionaryWithMenuItem(string name)
        {
            var dictionary = new Dictionary<string, string>();
            DataTable table = ds?.Tables[name];
            if (table != null && table.Columns.Count >= 2)
                foreach (DataRow row in table.Rows)
                    dictionary[row[0].ToString()] = row[1].ToString();
            AddMenuItem(Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "), () => ShowCodes(new Codeset(_fileName, name)));
            return dictionary;
        }

        /// <summary>
        /// A code set taken from the table when first used, with a menu item that runs onClick: from
        /// the code sets being loaded when there are, else from the file.
        /// </summary>
        protected Codeset LoadDictionaryWithMenuItem(string tableName, string menuText, Action onClick)
        {
            AddMenuItem(menuText, onClick);
            return new Codeset(_fileName, tableName, ds);
        }

        /// <summary>Puts the menu items of the loaded code sets under the parent menu item.</summary>
        protected void SetMenuItems(ToolStripMenuItem parentMenuItem)
        {
            if (parentMenuItem == null || _menuItemsNames == null) return;
            foreach (ToolStripMenuItem item in _menuItemsNames)
                if (!parentMenuItem.DropDownItems.Contains(item)) parentMenuItem.DropDownItems.Add(item);
        }

        /// <summary>The description of the code in the code set; "" or, if codeWhenMissing, the code when it is not there.</summary>
        public static string RefLookUpInDict(string code, Codeset codes, bool codeWhenMissing) =>
            codes?.Lookup(code) ?? (codeWhenMissing ? code : "");

        private void AddMenuItem(string text, Action onClick)
        {
            if (_menuItemsNames == null || _menuItemsNames.Any(m => m.Text == text)) return;
            _menuItemsNames.Add(new ToolStripMenuItem(text, null, (sender, e) => onClick()));
        }

        private static void ShowCodes(Codeset codes)
        {
            using (var form = new FrmProcedureCodes(codes, DictionariesUtil._log))
                form.ShowDialog();
        }
    }
}
