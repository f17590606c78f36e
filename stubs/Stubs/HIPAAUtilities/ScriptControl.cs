// Stand-in for the maker's HIPAAUtilities.ScriptControl: shows a table's CREATE TABLE script for the chosen database, runs it on the program's database or copies it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAUtilities.Database;

namespace HIPAAUtilities
{
    /// <summary>
    /// One table's script, read from Scripts\&lt;script name&gt;&lt;suffix&gt;.sql beside the program: the
    /// suffix is SQLServerSuffix, "Oracle", "DB2" or none (MySQL/Generic). The script has one column
    /// a line. Where the export field list maps a field to another column, the script names that
    /// column; lines commented out with "--" whose column starts with CommentedFieldsPrefix are
    /// put in when ShowCommentedFields is set.
    /// </summary>
    public class ScriptControl : UserControl
    {
        private readonly string _tableName;
        private readonly string _scriptName;
        private readonly Func<bool> _sqlServer, _odbc, _oracle, _db2;
        private readonly string _fieldListName;
        private readonly RegistryUtil _registry;
        private readonly TextBox txtScript = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };
        private readonly Button cmdRun = new Button { Text = "Create Table", AutoSize = true };
        private readonly Button cmdCopy = new Button { Text = "Copy", AutoSize = true };

        public string TableDescription { get; }
        public string SQLServerSuffix { get; set; } = "";
        public string CommentedFieldsPrefix { get; set; } = "";
        public bool ShowCommentedFields { get; set; }

        public ScriptControl(string tableName, string tableDescription, string scriptName, Func<bool> sqlServer, Func<bool> odbc,
            Func<bool> oracle, Func<bool> db2, string fieldListName, RegistryUtil registry)
        {
            _tableName = tableName;
            TableDescription = tableDescription;
            _scriptName = scriptName;
            _sqlServer = sqlServer;
            _odbc = odbc;
            _oracle = oracle;
            _db2 = db2;
            _fieldListName = fieldListName;
            _registry = registry;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cmdCopy);
            buttons.Controls.Add(cmdRun);
            Controls.Add(txtScript);
            Controls.Add(buttons);
            cmdRun.Click += CmdRun_Click;
            cmdCopy.Click += (sender, e) => Clipboard.SetText(txtScript.Text);
        }

        /// <summary>A table whose description is its name.</summary>
        public ScriptControl(string tableName, string scriptName, Func<bool> sqlServer, Func<bool> odbc, Func<bool> oracle,
            Func<bool> db2, string fieldListName, RegistryUtil registry)
            : this(tableName, tableName, scriptName, sqlServer, odbc, oracle, db2, fieldListName, registry)
        {
        }

        /// <summary>Shows each control's script for the database chosen now.</summary>
        public static void LoadScripts(List<ScriptControl> controls)
        {
            foreach (ScriptControl control in controls)
                control.LoadScript();
        }

        private void LoadScript()
        {
            string suffix = _sqlServer() ? SQLServerSuffix : _odbc() ? "" : _oracle() ? "Oracle" : _db2() ? "DB2" : null;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", _scriptName + suffix + ".sql");
            cmdRun.Enabled = suffix != null && File.Exists(file);
            if (!cmdRun.Enabled)
            {
                txtScript.Text = suffix == null ? "-- Choose a database." : "-- There is no script for this database (" + file + ").";
                return;
            }
            string script = File.ReadAllText(file);
            DynamicArray fields = _registry?.GetFieldInArray(_fieldListName) ?? new DynamicArray();
            for (int i = 1; i <= fields.Count(); i++)
            {
                string[] group = fields.Value(i, 1).StringValue.Split(new[] { '\\' }, 2);
                string field = group[group.Length - 1];
                string column = Unidata.Field(fields.Value(i, 2).StringValue, " ", 1);
                if (column != "" && field != "")
                    script = Regex.Replace(script, @"(?m)^(\s*(?:--\s*)?)" + Regex.Escape(field) + @"(?=\s)", "${1}" + column);
            }
            if (ShowCommentedFields && CommentedFieldsPrefix != "")
                script = Regex.Replace(script, @"(?m)^(\s*)--\s*(?=" + Regex.Escape(CommentedFieldsPrefix) + ")", "$1");
            txtScript.Text = script.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        /// <summary>Runs the shown script on the program's database and says how it went.</summary>
        private void CmdRun_Click(object sender, EventArgs e)
        {
            var db = new DatabaseUtil(true, DatabaseSettings.OracleIsSupported, DatabaseSettings.Db2IsSupported);
            if (!db.OpenDataConnection(false))
                return;
            try
            {
                db.ExecuteCommand(txtScript.Text);
                HIPAAMessageBox.ShowInformation("Table " + _tableName + " is created.");
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(exc), "Table " + _tableName);
            }
            finally
            {
                db.CloseConnection();
            }
        }
    }
}
