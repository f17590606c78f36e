/*
 * Loads remittance payment data from an .xlsx or .csv file into six related EDI tables and records
 * how each row fared. BtnGo_Click hands the chosen path and both checkbox states to an Import835
 * helper, then shows the helper's success and failure claim counts. BtnGo1_Click instead does the
 * work in this form: one of three readers builds a six-table DataSet, ValidateExcelFields compares
 * its headers with field lists taken from the registry, and ImportExcel inserts each payment row
 * and then its children depth-first, writing Status and ErrorMessage back into the rows. The Load
 * handler must fill the registry arrays, and ReadFieldToList must fill treeViewSelectedField
 * before ImportExcel runs, because all of these steps share these form fields.
 */
#region Namespaces

using DynamicArrayNamespace;

using EDI_Exchange.Classes;

using HIPAABase.Messages;

using HIPAAClaimPaymentMaster.Classes;

using HIPAAClaimMaster.Classes;

using HIPAAUtilities.Database;
using HIPAAUtilities.ImportData;

using OfficeOpenXml;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace HIPAAClaimPaymentMaster.DataImport
{
    public partial class Frm835ExcelImport : Form
    {
        /// <summary>
        /// The database object is cast to DatabaseUtil at each use. BtnGo1_Click opens its
        /// connection once. Every INSERT in ImportExcel and the Insert* methods is followed by
        /// GetLastID on this same object to learn the key of the row just written, and that key
        /// becomes the parent key of the next level.
        /// </summary>
        DatabaseWrapper db = new DatabaseWrapper();
        /// <summary>
        /// Holds the six tables built by whichever reader BtnGo1_Click picked. Later steps look the
        /// tables up by name, add Status and ErrorMessage columns, and fill default columns in
        /// place. The same object is then handed to Frm835ExcelImportStatus, so the status form
        /// sees those added columns.
        /// </summary>
        DataSet dataSet;
        /// <summary>
        /// Set once in the constructor. It supplies the six field arrays read in the Load handler
        /// and the default-value element read by ImportExcel.
        /// </summary>
        private readonly Registry835 _reg;

        /// <summary>
        /// Each array is indexed from 1, and column 1 of each entry holds one configured field,
        /// either a bare name or a path split at the first backslash. An array stays null when the
        /// Load handler fails before reaching it. BtnGo1_Click checks only paymentNodes, so a null
        /// in any of the other five throws at its first Count() call and ends in that handler's
        /// catch.
        /// </summary>
        private DynamicArray paymentNodes;
        private DynamicArray providerAdjustment;
        private DynamicArray claimsNodes;
        private DynamicArray claimLevelAdjustment;
        private DynamicArray claimLinesNodes;
        private DynamicArray paidclaimLinesAdjustment;
        /// <summary>
        /// Splitting with a count of 2 keeps everything after the first backslash together: "A\B\C"
        /// yields "A" and "B\C", and a value without a backslash yields one part.
        /// </summary>
        private const string PathSeparator = @"\";

        /// <summary>
        /// In the CSV and single-sheet layouts, column A of every row from row 7 on must hold one
        /// of these six markers, and the marker picks the DataTable that receives the row. The
        /// readers also drop any cell whose text equals a marker, so a marker never becomes a
        /// column name or a value.
        /// </summary>
        const string PREFIX_EDI_CLAIMPAYMENT = "#EDI_ClaimPayment#";
        const string PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT = "#EDI_ProviderLevelAdjustments#";
        const string PREFIX_EDI_PAIDCLAIMS = "#EDI_PaidClaims#";
        const string PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT = "#EDI_ClaimLevelAdjustments#";
        const string PREFIX_EDI_PAIDCLAIMLINES = "#EDI_PaidClaimLines#";
        const string PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT = "#EDI_PaidClaimLineAdj#";
        /// <summary>
        /// These two columns are added to a table only when first needed, and ImportExcel leaves
        /// both out whenever it builds INSERT column lists, so they stay in memory for the status
        /// form.
        /// </summary>
        const string ERROR_MESSAGE = "ErrorMessage";
        const string STATUS_COLUMN = "Status";
        /// <summary>
        /// Names the key column of EDI_ClaimPayment in the cleanup DELETE that ImportExcel runs
        /// when a payment fails partway.
        /// </summary>
        const string PAYMENT_ID_COLUMN = "ID";
        /// <summary>
        /// Values written to the Status column. IsValidateAllRecord treats ROW_PROCESS_FAILED,
        /// compared ignoring case, as the mark that stops a payment from being inserted.
        /// </summary>
        const string ROW_PROCESS_SUCCESS = "Success";
        const string ROW_PROCESS_FAILED = "Failed";
        /// <summary>
        /// Registry value name whose content Common.ConvertElelemtToDict turns into a dictionary
        /// that maps a target column name to a default value for ImportExcel.
        /// </summary>
        const string DEFAULT_KEY_VALUE = "DefaultkeyValue";
        /// <summary>
        /// Rebuilt by ReadFieldToList on every BtnGo1_Click run. Its six lists decide which
        /// DataTable columns ImportExcel and the Insert* methods put into each INSERT.
        /// </summary>
        TreeViewSelectedField treeViewSelectedField;

        /// <summary>
        /// InitializeComponent runs first so every control exists before anything else touches the
        /// form. The registry wrapper is then fetched once and kept for the life of the form.
        /// </summary>
        public Frm835ExcelImport()
        {
            InitializeComponent();

            _reg = Registry835.GetRegistryWrapper();
        }

        /// <summary>
        /// Quotes any value as a SQL string literal by doubling each embedded single quote, so
        /// O'Neil becomes 'O''Neil'. Convert.ToString gives an empty string for null and DBNull, so
        /// those become ''. Callers that want NULL test for an empty value before calling.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Loads the six configured field lists by registry name. If any read fails, the message is
        /// shown and that array and every later one stay unassigned. For example, if the claim-node
        /// read throws, claimsNodes and the three arrays after it stay null.
        /// </summary>
        private void Frm835ExcelImport_Load(object sender, EventArgs e)
        {
            try
            {
                paymentNodes = _reg.GetFieldInArray("PaymentNodesFieldsImport");
                providerAdjustment = _reg.GetFieldInArray("ProviderLevelAdjustmentFieldsImport");
                claimsNodes = _reg.GetFieldInArray("ClaimNodesFieldsImport");
                claimLevelAdjustment = _reg.GetFieldInArray("ClaimLevelAdjustmentFieldsImport");
                claimLinesNodes = _reg.GetFieldInArray("ClaimLinesNodesFieldsImport");
                paidclaimLinesAdjustment = _reg.GetFieldInArray("LineLevelAdjustmentFieldsImport");
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnBrowser_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = @"Excel files (*.xlsx)|*.xlsx|CSV (Comma delimited)|*.csv"
            };

            // Only .xlsx and .csv are offered. Cancelling leaves the previous path and checkbox
            // state as they were.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.txtFilePath.Text = openFileDialog.FileName;
            // The single-sheet option has no effect on CSV, because BtnGo1_Click routes every .csv
            // path to ReadCSVFile, so the box is hidden for CSV files. Hiding does not clear it: a
            // box ticked earlier stays Checked, and BtnGo_Click still passes that value to
            // ImportData.
            this.chkHasSingleSheet.Visible = Path.GetExtension(this.txtFilePath.Text).ToLower() != ".csv";
        }

        private void BtnGo_Click(object sender, EventArgs e)
        {
            // Hidden at the start so counts from an earlier run never appear next to a new file.
            // The box reappears only when the import returns no error.
            this.GBClaimInfo.Visible = false;

            // The path box is read-only, so the Browse button is the only way to fill it; an empty
            // box means no file has been chosen yet.
            if (string.IsNullOrEmpty(this.txtFilePath.Text))
            {
                HIPAAMessageBox.ShowWarning("Please select file to import", "Import");
                return;
            }
            var importHelper = new Import835();
            var errorMessage = string.Empty;
            // The helper gets the path, the single-sheet and validate flags, and two fixed true
            // arguments. It reports failure only through errorMessage, and an empty string after
            // the call is taken as success.
            importHelper.ImportData(this.txtFilePath.Text, this.chkHasSingleSheet.Checked, this.chkValidateData.Checked, true, true, out errorMessage);

            if (string.IsNullOrEmpty(errorMessage))
            {

                // The counts come from the helper's totals after ImportData returns, and the label
                // shows only the file name, not the full path.
                this.lblImportedClaims.Text = importHelper.TotalNoOfSuccessClaims.ToString();
                this.lblImportFailClaims.Text = importHelper.TotalNoOfFailClaims.ToString();
                this.lblImportFileName.Text = Path.GetFileName(this.txtFilePath.Text);
                this.GBClaimInfo.Visible = true;
                return;
            }

            // On failure the three result labels are blanked and the box stays hidden before the
            // helper's message is shown.
            this.lblImportedClaims.Text = string.Empty;
            this.lblImportFailClaims.Text = string.Empty;
            this.lblImportFileName.Text = string.Empty;
            this.GBClaimInfo.Visible = false;
            HIPAAMessageBox.ShowError(errorMessage, "Import");
        }


        /// <summary>
        /// Runs the whole import in this form instead of through Import835: read the file, check
        /// headers, optionally validate, then insert. The wait cursor is set before the try block,
        /// and the finally block restores it on every exit, including the early returns for a
        /// missing file, missing setup or bad headers.
        /// </summary>
        private void BtnGo1_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (string.IsNullOrEmpty(this.txtFilePath.Text))
                {
                    HIPAAMessageBox.ShowWarning("Please select file to import", "Import");
                    return;
                }

                // Only the payment setup must have entries. Empty lists for the other levels pass
                // this check and produce no columns for those tables.
                if (this.paymentNodes == null || this.paymentNodes.Count() == 0)
                {
                    HIPAAMessageBox.ShowWarning("Please verify excel import setup to import", "Warning");
                    return;
                }

                // Must run before ImportExcel, which decides which columns to insert by checking
                // treeViewSelectedField's lists.
                this.ReadFieldToList();

                // The extension is compared in lower case, so .CSV also goes to ReadCSVFile. Any
                // other extension goes to one of the two Excel readers, chosen by the single-sheet
                // box.
                if (Path.GetExtension(this.txtFilePath.Text).ToLower() == ".csv")
                {
                    this.dataSet = ReadCSVFile(this.txtFilePath.Text);
                }
                else
                {
                    bool isSingleSheet = this.chkHasSingleSheet.Checked;
                    this.dataSet = isSingleSheet ? this.ReadExcelSingleSheetFile(this.txtFilePath.Text) : this.ReadExcelFile(this.txtFilePath.Text);
                }

                // Tables[0] is Payment in all three readers, so an import needs at least one
                // payment row, while the child tables may be empty. ReadCSVFile and
                // ReadExcelSingleSheetFile return null when a data row has an unknown marker.
                // ReadExcelFile returns null after showing its own error box, so in that case two
                // messages appear.
                if (this.dataSet == null || this.dataSet.Tables[0].Rows.Count == 0)
                {
                    HIPAAMessageBox.ShowWarning("No record found to import or having invalid data, Please check data.", "Warning");
                    return;
                }


                // Payment, claim and claim-line setups contribute only entries that contain a
                // backslash, and only the part after the first backslash, in upper case. "X\Name"
                // adds "NAME", while a bare "Name" is left out of this list even though
                // ReadFieldToList keeps it.
                List<string> paymentFields = new List<string>();
                for (int i = 1; i <= this.paymentNodes.Count(); i++)
                {
                    string[] nodes = this.paymentNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (nodes.Length > 1)
                    {
                        paymentFields.Add(Convert.ToString(nodes[1]).ToUpper());
                    }
                }

                // Adjustment setups are taken whole and upper-cased without splitting, so an entry
                // that contains a backslash is compared against headers with the backslash still
                // in it.
                List<string> providerAdjustmentFields = new List<string>();
                for (int i = 1; i <= this.providerAdjustment.Count(); i++)
                {
                    string nodes = this.providerAdjustment.Value(i, 1).StringValue;
                    providerAdjustmentFields.Add(nodes.ToUpper());
                }

                List<string> claimsFields = new List<string>();
                for (int i = 1; i <= this.claimsNodes.Count(); i++)
                {
                    string[] nodes = this.claimsNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (nodes.Length > 1)
                    {
                        claimsFields.Add(Convert.ToString(nodes[1]).ToUpper());
                    }
                }

                List<string> claimLevelAdjustmentFields = new List<string>();
                for (int i = 1; i <= this.claimLevelAdjustment.Count(); i++)
                {
                    string nodes = this.claimLevelAdjustment.Value(i, 1).StringValue;
                    claimLevelAdjustmentFields.Add(nodes.ToUpper());
                }

                List<string> claimLinesFields = new List<string>();
                for (int i = 1; i <= this.claimLinesNodes.Count(); i++)
                {
                    string[] nodes = this.claimLinesNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (nodes.Length > 1)
                    {
                        claimLinesFields.Add(Convert.ToString(nodes[1]).ToUpper());
                    }
                }

                List<string> claimLineAdjustmentFields = new List<string>();
                for (int i = 1; i <= this.paidclaimLinesAdjustment.Count(); i++)
                {
                    string nodes = this.paidclaimLinesAdjustment.Value(i, 1).StringValue;
                    claimLineAdjustmentFields.Add(nodes.ToUpper());
                }

                // Any mismatch between headers and setup stops the import before the database is
                // opened. The details of each mismatch go only to Log835, and the message box
                // shows a general text.
                if (!this.ValidateExcelFields(this.dataSet, paymentFields, providerAdjustmentFields, claimsFields, claimLevelAdjustmentFields, claimLinesFields, claimLineAdjustmentFields))
                {
                    HIPAAMessageBox.ShowError("Selected excel file has invalid fields", "Warning");
                    return;
                }

                // The connection is opened once here and reused for every insert. If it fails, the
                // import stops before anything is written.
                if (!((DatabaseUtil)this.db).OpenDataConnection(false))
                {
                    HIPAAMessageBox.ShowError("No connection with database", "");
                    return;
                }

                // Tables are passed by index, so they must be in the order the readers create
                // them, each paired with the database table of the same level. IsValidateAllRecord
                // later looks for Failed in the Status column of these same tables to decide
                // whether a payment is inserted at all.
                if (this.chkValidateData.Checked)
                {
                    var sqlToArrayExchange = new SqlToArrayExchange();
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[0], "EDI_ClaimPayment");
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[1], "EDI_ProviderLevelAdjustments");
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[2], "EDI_PaidClaims");
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[3], "EDI_ClaimLevelAdjustments");
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[4], "EDI_PaidClaimLines");
                    sqlToArrayExchange.ValidateDataBeforeSave(this.dataSet.Tables[5], "EDI_PaidClaimLineAdj");
                }

                // ImportExcel returns true whenever it finishes, so this message appears after
                // every run that does not throw, even when rows failed. The form is then hidden
                // and the status form opens modally on the same dataSet, which now carries the
                // Status and ErrorMessage columns.
                if (this.ImportExcel())
                {
                    HIPAAMessageBox.ShowInformation("Excel data import process has completed", "Process Status");
                    this.Hide();
                    var statusForm = new Frm835ExcelImportStatus(this.dataSet);
                    statusForm.ShowDialog();
                    statusForm.FormClosed += (s1, e1) =>
                    {
                        this.Close();
                    };
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sorts the configured names into six lists on a new TreeViewSelectedField. For the
        /// payment, claim and claim-line setups, the name is the part after the first backslash, or
        /// the whole entry when there is none. IsAdjustableField then sends it to either that
        /// level's adjustment list or its main list. Every entry of the three adjustment setups
        /// goes to the adjustment list of its level. Names keep their stored case, unlike the
        /// upper-cased lists BtnGo1_Click builds for the header checks.
        /// </summary>
        private void ReadFieldToList()
        {
            this.treeViewSelectedField = new TreeViewSelectedField();
            for (int i = 1; i <= this.paymentNodes.Count(); i++)
            {
                string[] nodes = this.paymentNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    // A bare entry is tested as it stands. For "X\Name" the next branch tests only
                    // "Name", so both forms of the same field land in the same list.
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.PaymentFields, nodes[0]))
                    {
                        this.treeViewSelectedField.ProviderAdjustmentsFields.Add(nodes[0]);
                    }
                    else
                    {
                        this.treeViewSelectedField.PaymentFields.Add(nodes[0]);
                    }
                }
                else if (nodes.Length > 1)
                {
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.PaymentFields, nodes[1]))
                    {
                        this.treeViewSelectedField.ProviderAdjustmentsFields.Add(nodes[1]);
                    }
                    else
                    {
                        this.treeViewSelectedField.PaymentFields.Add(nodes[1]);
                    }
                }
            }

            // Unlike the header-check lists in BtnGo1_Click, adjustment entries are split here, so
            // "X\Name" adds "Name" to the provider adjustment list.
            for (int i = 1; i <= this.providerAdjustment.Count(); i++)
            {
                string[] nodes = this.providerAdjustment.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    this.treeViewSelectedField.ProviderAdjustmentsFields.Add(nodes[0]);
                }
                else if (nodes.Length > 1)
                {
                    this.treeViewSelectedField.ProviderAdjustmentsFields.Add(nodes[1]);
                }
            }

            for (int i = 1; i <= this.claimsNodes.Count(); i++)
            {
                string[] nodes = this.claimsNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.ClaimsFields, nodes[0]))
                    {
                        this.treeViewSelectedField.ClaimAdjustmentsFields.Add(nodes[0]);
                    }
                    else
                    {
                        this.treeViewSelectedField.ClaimsFields.Add(nodes[0]);
                    }
                }
                else if (nodes.Length > 1)
                {
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.ClaimsFields, nodes[1]))
                    {
                        this.treeViewSelectedField.ClaimAdjustmentsFields.Add(nodes[1]);
                    }
                    else
                    {
                        this.treeViewSelectedField.ClaimsFields.Add(nodes[1]);
                    }
                }
            }

            for (int i = 1; i <= this.claimLevelAdjustment.Count(); i++)
            {
                string[] nodes = this.claimLevelAdjustment.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    this.treeViewSelectedField.ClaimAdjustmentsFields.Add(nodes[0]);
                }
                else if (nodes.Length > 1)
                {
                    this.treeViewSelectedField.ClaimAdjustmentsFields.Add(nodes[1]);
                }
            }

            for (int i = 1; i <= this.claimLinesNodes.Count(); i++)
            {
                string[] nodes = this.claimLinesNodes.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.ClaimLinesFields, nodes[0]))
                    {
                        this.treeViewSelectedField.LineAdjustmentsFields.Add(nodes[0]);
                    }
                    else
                    {
                        this.treeViewSelectedField.ClaimLinesFields.Add(nodes[0]);
                    }
                }
                else if (nodes.Length > 1)
                {
                    if (this.treeViewSelectedField.IsAdjustableField(FieldType.ClaimLinesFields, nodes[1]))
                    {
                        this.treeViewSelectedField.LineAdjustmentsFields.Add(nodes[1]);
                    }
                    else
                    {
                        this.treeViewSelectedField.ClaimLinesFields.Add(nodes[1]);
                    }
                }
            }

            for (int i = 1; i <= this.paidclaimLinesAdjustment.Count(); i++)
            {
                string[] nodes = this.paidclaimLinesAdjustment.Value(i, 1).StringValue.Split(new[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (nodes.Length == 1)
                {
                    this.treeViewSelectedField.LineAdjustmentsFields.Add(nodes[0]);
                }
                else if (nodes.Length > 1)
                {
                    this.treeViewSelectedField.LineAdjustmentsFields.Add(nodes[1]);
                }
            }
        }

        /// <summary>
        /// Runs three checks per table: the column count, that every sheet column is in the setup,
        /// and that every setup field is in the sheet. Names are compared in upper case, so
        /// differences of case are ignored. All eighteen results are computed before anything is
        /// logged, so one call writes every mismatch of every table to Log835 instead of stopping
        /// at the first.
        /// </summary>
        private bool ValidateExcelFields(DataSet dataSet, List<string> paymentFields, List<string> providerAdjustmentFields, List<string> claimsFields, List<string> claimLevelAdjustmentFields, List<string> claimLinesFields, List<string> claimLineAdjustmentFields)
        {
            var paymentTable = dataSet.Tables["Payment"];
            List<string> paymentTableCulumns = new List<string>();
            foreach (DataColumn dataColumn in paymentTable.Columns)
            {
                // Convert.ToString of a DataColumn yields its column name when no expression is
                // set. The header list is built this way here and for the other five tables.
                paymentTableCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isPaymentCulumnCountMatched = true;
            // The payment sheet may have exactly one column beyond the setup, the PaymentId key.
            // With ten setup fields the sheet needs eleven columns.
            if (paymentTable.Columns.Count != paymentFields.Count + 1)
            {
                isPaymentCulumnCountMatched = false;
            }

            var isPaymentCulumnNameMatched = true;
            var spcolumns = new StringBuilder();
            foreach (DataColumn dataColumn in paymentTable.Columns)
            {
                // PaymentId is accepted without being in the setup because the child tables use it
                // to find their payment's rows.
                if (!paymentFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()) && !dataColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase))
                {
                    spcolumns.Append(dataColumn.ColumnName + ",");
                    isPaymentCulumnNameMatched = false;
                }
            }

            var isPaymentCountMatched = true;
            var setUpPaymentColumns = new StringBuilder();
            // This reverse check finds setup fields the sheet lacks. A sheet that swaps a setup
            // field for an unknown column keeps the right count but fails both name checks.
            foreach (string field in paymentFields)
            {
                if (!paymentTableCulumns.Contains(field))
                {
                    isPaymentCountMatched = false;
                    setUpPaymentColumns.Append(field + ",");
                }
            }

            var providerAdjTable = dataSet.Tables["ProviderAdjustment"];
            List<string> providerAdjCulumns = new List<string>();
            foreach (DataColumn dataColumn in providerAdjTable.Columns)
            {
                providerAdjCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isProviderAdjCulumnCountMatched = true;
            // Adjustment tables get no allowance for key columns. The count must equal the setup
            // exactly, and every column, including the PaymentID that ImportExcel filters on, must
            // be listed in the provider adjustment setup.
            if (providerAdjTable.Columns.Count != providerAdjustmentFields.Count)
            {
                isProviderAdjCulumnCountMatched = false;
            }

            var isProviderAdjCulumnNameMatched = true;
            var providerAdjcolumns = new StringBuilder();
            foreach (DataColumn dataColumn in providerAdjTable.Columns)
            {
                if (!providerAdjustmentFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()))
                {
                    providerAdjcolumns.Append(dataColumn.ColumnName + ",");
                    isProviderAdjCulumnNameMatched = false;
                }
            }

            var isProviderAdjCountMatched = true;
            var setUpProviderAdjColumns = new StringBuilder();
            foreach (string field in providerAdjustmentFields)
            {
                if (!providerAdjCulumns.Contains(field))
                {
                    isProviderAdjCountMatched = false;
                    setUpProviderAdjColumns.Append(field + ",");
                }
            }

            var claimsTable = dataSet.Tables["PaidClaims"];
            List<string> claimsCulumns = new List<string>();
            foreach (DataColumn dataColumn in claimsTable.Columns)
            {
                claimsCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isClaimCulumnCountMatched = true;
            if (claimsTable.Columns.Count != claimsFields.Count + 2)//ignoring id, payment id
            {
                isClaimCulumnCountMatched = false;
            }

            var isClaimCulumnNameMatched = true;
            var claimscolumns = new StringBuilder();
            foreach (DataColumn dataColumn in claimsTable.Columns)
            {
                // Only the two key columns named in the count comment above may appear on the
                // claim sheet without being in the setup.
                if (!claimsFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()) && !dataColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                {
                    claimscolumns.Append(dataColumn.ColumnName + ",");
                    isClaimCulumnNameMatched = false;
                }
            }

            var isClaimCountMatched = true;
            var setUpClaimColumns = new StringBuilder();
            foreach (string field in claimsFields)
            {
                if (!claimsCulumns.Contains(field))
                {
                    isClaimCountMatched = false;
                    setUpClaimColumns.Append(field + ",");
                }
            }

            var claimLevelAdjTable = dataSet.Tables["ClaimLevelAdjustment"];
            List<string> claimLevelAdjCulumns = new List<string>();
            foreach (DataColumn dataColumn in claimLevelAdjTable.Columns)
            {
                claimLevelAdjCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isClaimLevelAdjCulumnCountMatched = true;
            if (claimLevelAdjTable.Columns.Count != claimLevelAdjustmentFields.Count)
            {
                isClaimLevelAdjCulumnCountMatched = false;
            }

            var isClaimLevelAdjCulumnNameMatched = true;
            var claimLevelAdjColumns = new StringBuilder();
            foreach (DataColumn dataColumn in claimLevelAdjTable.Columns)
            {
                if (!claimLevelAdjustmentFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()))
                {
                    claimLevelAdjColumns.Append(dataColumn.ColumnName + ",");
                    isClaimLevelAdjCulumnNameMatched = false;
                }
            }

            var isClaimLevelAdjCountMatched = true;
            var setUpclaimLevelAdjColumns = new StringBuilder();
            foreach (string field in claimLevelAdjustmentFields)
            {
                if (!claimLevelAdjCulumns.Contains(field))
                {
                    isClaimLevelAdjCountMatched = false;
                    setUpclaimLevelAdjColumns.Append(field + ",");
                }
            }

            var claimLinesTable = dataSet.Tables["PaidClaimLine"];
            List<string> claimLinesCulumns = new List<string>();
            foreach (DataColumn dataColumn in claimLinesTable.Columns)
            {
                claimLinesCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isClaimLinesCulumnCountMatched = true;
            // Claim lines allow two key columns: ClaimId, which matches the claim's sheet Id, and
            // LineId, which the line adjustments refer to.
            if (claimLinesTable.Columns.Count != claimLinesFields.Count + 2)
            {
                isClaimLinesCulumnCountMatched = false;
            }

            var isClaimLinesCulumnNameMatched = true;
            var claimLinescolumns = new StringBuilder();
            foreach (DataColumn dataColumn in claimLinesTable.Columns)
            {
                if (!claimLinesFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()) && !dataColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("LineId", StringComparison.OrdinalIgnoreCase))
                {
                    claimLinescolumns.Append(dataColumn.ColumnName + ",");
                    isClaimLinesCulumnNameMatched = false;
                }
            }

            var isClaimLineCountMatched = true;
            var setUpClaimLineColumns = new StringBuilder();
            foreach (string field in claimLinesFields)
            {
                if (!claimLinesCulumns.Contains(field))
                {
                    isClaimLineCountMatched = false;
                    setUpClaimLineColumns.Append(field + ",");
                }
            }

            var claimLineAdjTbale = dataSet.Tables["PaidClaimLineAdjustment"];
            List<string> claimLinesAdjCulumns = new List<string>();
            foreach (DataColumn dataColumn in claimLineAdjTbale.Columns)
            {
                claimLinesAdjCulumns.Add(Convert.ToString(dataColumn).ToUpper());
            }

            var isClaimLinesAdjCulumnCountMatched = true;
            // Line adjustments, like the other adjustment tables, must match the setup exactly,
            // with no extra key columns.
            if (claimLineAdjTbale.Columns.Count != claimLineAdjustmentFields.Count)
            {
                isClaimLinesAdjCulumnCountMatched = false;
            }

            var isClaimLinesAdjCulumnNameMatched = true;
            var claimLineAdjColumns = new StringBuilder();
            foreach (DataColumn dataColumn in claimLineAdjTbale.Columns)
            {
                if (!claimLineAdjustmentFields.Contains(Convert.ToString(dataColumn.ColumnName).ToUpper()))
                {
                    claimLineAdjColumns.Append(dataColumn.ColumnName + ",");
                    isClaimLinesAdjCulumnNameMatched = false;
                }
            }

            var isClaimLineAdjCountMatched = true;
            var setUpclaimLineAdjColumns = new StringBuilder();
            foreach (string field in claimLineAdjustmentFields)
            {
                if (!claimLinesAdjCulumns.Contains(field))
                {
                    isClaimLineAdjCountMatched = false;
                    setUpclaimLineAdjColumns.Append(field + ",");
                }
            }

            // Messages are logged in groups: first count mismatches, then sheet columns missing
            // from the setup, then setup fields missing from the sheet. Each list drops its
            // trailing comma, so "A,B," is logged as "A,B".
            if (!isPaymentCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup payment column count does not match.");
            }

            if (!isProviderAdjCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup Provider Adjustment column count does not match.");
            }

            if (!isClaimCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claims column count does not match.");
            }

            if (!isClaimLevelAdjCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup Claim level adjustment column count does not match.");
            }

            if (!isClaimLinesCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claim lines column count does not match.");
            }

            if (!isClaimLinesAdjCulumnCountMatched)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claim lines adjustment column count does not match.");
            }

            if (!isPaymentCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Payment Column not exists in SetUp:" + spcolumns.ToString().TrimEnd(','));
            }

            if (!isProviderAdjCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Provider adjustment Column not exists in SetUp:" + providerAdjcolumns.ToString().TrimEnd(','));
            }

            if (!isClaimCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Column not exists in SetUp:" + claimscolumns.ToString().TrimEnd(','));
            }

            if (!isClaimLevelAdjCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Claim level adjustment Column not exists in SetUp:" + claimLevelAdjColumns.ToString().TrimEnd(','));
            }

            if (!isClaimLinesCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Lines Column not exists in SetUp:" + claimLinescolumns.ToString().TrimEnd(','));
            }

            if (!isClaimLinesAdjCulumnNameMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Lines level adjustment Column not exists in SetUp:" + claimLineAdjColumns.ToString().TrimEnd(','));
            }

            if (!isPaymentCountMatched)
            {
                Log835.GetLog().LogEvent("\t Payment Column not exists in Spread sheet:" + setUpPaymentColumns.ToString().TrimEnd(','));
            }

            if (!isProviderAdjCountMatched)
            {
                Log835.GetLog().LogEvent("\t Provider level adjustment Column not exists in Spread sheet:" + setUpProviderAdjColumns.ToString().TrimEnd(','));
            }

            if (!isClaimCountMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Column not exists in Spread sheet:" + setUpClaimColumns.ToString().TrimEnd(','));
            }

            if (!isClaimLevelAdjCountMatched)
            {
                Log835.GetLog().LogEvent("\t Claim level adjustment Column not exists in Spread sheet:" + setUpclaimLevelAdjColumns.ToString().TrimEnd(','));
            }

            if (!isClaimLineCountMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Lines Column not exists in Spread sheet:" + setUpClaimLineColumns.ToString().TrimEnd(','));
            }

            if (!isClaimLineAdjCountMatched)
            {
                Log835.GetLog().LogEvent("\t Claim Lines level adjustment Column not exists in Spread sheet:" + setUpclaimLineAdjColumns.ToString().TrimEnd(','));
            }


            // Returns true only when all eighteen flags hold.
            if (isPaymentCulumnCountMatched && isPaymentCulumnNameMatched && isPaymentCountMatched && isProviderAdjCulumnCountMatched &&
                isProviderAdjCulumnNameMatched && isProviderAdjCountMatched && isClaimCulumnCountMatched && isClaimCulumnNameMatched && isClaimCountMatched && isClaimLevelAdjCulumnCountMatched &&
                isClaimLevelAdjCulumnNameMatched && isClaimLevelAdjCountMatched && isClaimLinesCulumnCountMatched && isClaimLinesCulumnNameMatched && isClaimLineCountMatched &&
                isClaimLinesAdjCulumnCountMatched && isClaimLinesAdjCulumnNameMatched && isClaimLineAdjCountMatched)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes every trailing digit and keeps the rest, so "Reason12" becomes "Reason" and "12"
        /// becomes an empty string.
        /// </summary>
        private string GetTextOnly(string text)
        {
            return text.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        }

        /// <summary>
        /// Works in three phases. First it fills configured default columns in the payment, claim
        /// and claim-line tables from registry values. Then it reattaches all six tables. Then it
        /// walks each payment row: optional validation, the payment INSERT, its provider
        /// adjustments, and, for each inserted claim, its claim adjustments, lines and line
        /// adjustments. A failure anywhere within one payment marks its whole tree Failed and
        /// deletes what was written for it, and the next payment is still processed.
        /// </summary>
        private bool ImportExcel()
        {
            var paymentTable = this.dataSet.Tables["Payment"];
            var providerAdjTable = this.dataSet.Tables["ProviderAdjustment"];
            var claimsTable = this.dataSet.Tables["PaidClaims"];
            var claimLevelAdjTable = this.dataSet.Tables["ClaimLevelAdjustment"];
            var claimLinesTable = this.dataSet.Tables["PaidClaimLine"];
            var claimLineAdjTable = this.dataSet.Tables["PaidClaimLineAdjustment"];

            // DefailtKeyValue supplies one dictionary per level that maps a column which may
            // appear in the sheet to a target column. The registry dictionary holds default values
            // keyed by target column name.
            var defaultKeyValue = new DefailtKeyValue();

            var setValueFromRegistry = Common.ConvertElelemtToDict(this._reg.RegistryValue(DEFAULT_KEY_VALUE));

            // Exceptions in this default phase are caught below with no handling, so the remaining
            // default entries are skipped without any message and the import continues with the
            // tables as they stand.
            try
            {
                // For each source column present in the sheet, the target column is looked up with
                // the key upper-cased, so an entry applies only when ContainsKey accepts that
                // upper-case form. Example: a key "X" mapping to "Y", with X in the sheet and no
                // Y, adds column Y. Every row whose Y is empty is then set to the registry value
                // for "Y", if there is one.
                foreach (var values in defaultKeyValue.getPaymentDefaultKeyValue())
                {
                    if (paymentTable.Columns.Contains(values.Key))
                    {
                        if (defaultKeyValue.getPaymentDefaultKeyValue().ContainsKey(values.Key.ToUpper()))
                        {
                            var tableValue = defaultKeyValue.getPaymentDefaultKeyValue()[values.Key.ToUpper()];
                            if (!paymentTable.Columns.Contains(tableValue))
                            {
                                paymentTable.Columns.Add(tableValue);

                                if (setValueFromRegistry != null)
                                {
                                    foreach (DataRow dt in paymentTable.Rows)
                                    {
                                        if (setValueFromRegistry != null)
                                        {
                                            if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                            {
                                                if (setValueFromRegistry.ContainsKey(tableValue))
                                                {
                                                    dt[tableValue] = setValueFromRegistry[tableValue];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the target column already exists, only its empty cells are
                                // filled, so values typed in the sheet take precedence over
                                // registry defaults.
                                foreach (DataRow dt in paymentTable.Rows)
                                {
                                    if (setValueFromRegistry != null)
                                    {
                                        if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                        {
                                            if (setValueFromRegistry.ContainsKey(tableValue))
                                            {
                                                dt[tableValue] = setValueFromRegistry[tableValue];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Claims get the same treatment from the claim dictionary, and claim lines follow
                // below. Provider and line adjustment tables get no defaults.
                foreach (var values in defaultKeyValue.getClaimDefaultKeyValue())
                {
                    if (claimsTable.Columns.Contains(values.Key))
                    {
                        if (defaultKeyValue.getClaimDefaultKeyValue().ContainsKey(values.Key.ToUpper()))
                        {
                            var tableValue = defaultKeyValue.getClaimDefaultKeyValue()[values.Key.ToUpper()];
                            if (!claimsTable.Columns.Contains(tableValue))
                            {
                                // A newly added target column starts empty in every row, so each
                                // row then receives the registry value whenever one exists for
                                // that column.
                                claimsTable.Columns.Add(tableValue);

                                if (setValueFromRegistry != null)
                                {
                                    foreach (DataRow dt in claimsTable.Rows)
                                    {
                                        if (setValueFromRegistry != null)
                                        {
                                            if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                            {
                                                if (setValueFromRegistry.ContainsKey(tableValue))
                                                {
                                                    dt[tableValue] = setValueFromRegistry[tableValue];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (setValueFromRegistry != null)
                                {
                                    foreach (DataRow dt in claimsTable.Rows)
                                    {
                                        if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                        {
                                            if (setValueFromRegistry.ContainsKey(tableValue))
                                            {
                                                dt[tableValue] = setValueFromRegistry[tableValue];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (var values in defaultKeyValue.getClaimLineDefaultKeyValue())
                {
                    if (claimLinesTable.Columns.Contains(values.Key))
                    {
                        if (defaultKeyValue.getClaimLineDefaultKeyValue().ContainsKey(values.Key.ToUpper()))
                        {
                            var tableValue = defaultKeyValue.getClaimLineDefaultKeyValue()[values.Key.ToUpper()];
                            if (!claimLinesTable.Columns.Contains(tableValue))
                            {
                                claimLinesTable.Columns.Add(tableValue);

                                if (setValueFromRegistry != null)
                                {
                                    foreach (DataRow dt in claimLinesTable.Rows)
                                    {
                                        if (setValueFromRegistry != null)
                                        {
                                            if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                            {
                                                if (setValueFromRegistry.ContainsKey(tableValue))
                                                {
                                                    dt[tableValue] = setValueFromRegistry[tableValue];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (setValueFromRegistry != null)
                                {
                                    foreach (DataRow dt in claimLinesTable.Rows)
                                    {
                                        if (setValueFromRegistry != null)
                                        {
                                            if (string.IsNullOrEmpty(Convert.ToString(dt[tableValue])))
                                            {
                                                if (setValueFromRegistry.ContainsKey(tableValue))
                                                {
                                                    dt[tableValue] = setValueFromRegistry[tableValue];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Each table is removed by name and added back. Because all six go through this in the
            // same order, the collection ends with the same names in the same order, and the local
            // variables still refer to the tables now in the set.
            this.dataSet.Tables.Remove("Payment");
            this.dataSet.Tables.Add(paymentTable);

            this.dataSet.Tables.Remove("ProviderAdjustment");
            this.dataSet.Tables.Add(providerAdjTable);

            this.dataSet.Tables.Remove("PaidClaims");
            this.dataSet.Tables.Add(claimsTable);

            this.dataSet.Tables.Remove("ClaimLevelAdjustment");
            this.dataSet.Tables.Add(claimLevelAdjTable);

            this.dataSet.Tables.Remove("PaidClaimLine");
            this.dataSet.Tables.Add(claimLinesTable);

            this.dataSet.Tables.Remove("PaidClaimLineAdjustment");
            this.dataSet.Tables.Add(claimLineAdjTable);

            // Column names are captured before Status and ErrorMessage are added below. The filter
            // also excludes both in case validation already added them.
            var tableFields = paymentTable.Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN && p.ColumnName != ERROR_MESSAGE).Select(p => p.ColumnName).ToList();
            if (!paymentTable.Columns.Contains(ERROR_MESSAGE))
            {
                // Added before any row is processed, so every payment row can receive a Status,
                // even one that fails at its first step.
                paymentTable.Columns.Add(ERROR_MESSAGE);
            }

            if (!paymentTable.Columns.Contains(STATUS_COLUMN))
            {
                paymentTable.Columns.Add(STATUS_COLUMN);
            }

            // Both are declared outside the loop so the catch block can use them. dbPaymentId is
            // reset to 0 for every row, so if a row fails before its payment is written, the
            // cleanup DELETE targets key 0.
            var paymentId = string.Empty;
            long dbPaymentId = 0;
            foreach (DataRow dataRow in paymentTable.Rows)
            {
                try
                {
                    dbPaymentId = 0;
                    // The sheet's PaymentId, not the database key, links the child tables to this
                    // row. It is placed into filter expressions as written.
                    paymentId = dataRow["PaymentId"].ToString();
                    var allValueIsValid = true;
                    // With validation on, a Failed mark anywhere in this payment's tree skips its
                    // inserts entirely, and UpdateAllTableStatus marks every row of the tree
                    // Failed with an empty message. Convert.ToInt64 throws on a non-numeric
                    // PaymentId, which sends the row to the catch below.
                    if (this.chkValidateData.Checked)
                    {
                        allValueIsValid = this.IsValidateAllRecord(Convert.ToInt64(paymentId));
                        if (!allValueIsValid)
                        {
                            this.UpdateAllTableStatus(Convert.ToInt64(paymentId));
                        }
                    }

                    if (allValueIsValid)
                    {

                        // Builds the payment INSERT from setup fields only. Empty cells become
                        // NULL and all other values are quoted: fields A = "5" and B = "" give
                        // "INSERT INTO EDI_ClaimPayment (A, B) VALUES ('5',NULL)".
                        var sqlColumn = string.Empty;

                        var columnList = new List<string>();
                        foreach (var field in tableFields)
                        {
                            if (this.treeViewSelectedField.PaymentFields.Contains(field) && field != "PaymentID")
                            {
                                sqlColumn += string.IsNullOrEmpty(Convert.ToString(dataRow[field])) ? "NULL," : ToSqlLiteral(dataRow[field]) + ",";
                                columnList.Add(field);
                            }
                        }

                        sqlColumn = sqlColumn.TrimEnd(',');
                        string insertQuery = "INSERT INTO EDI_ClaimPayment (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                        // ExecuteCommand must report at least one affected row, and GetLastID must
                        // parse as a number, before any children of this payment are written. When
                        // the INSERT affects no rows, nothing else happens for this payment and
                        // its Status stays empty. When the key does not parse, the else branch at
                        // the end only clears the buffers.
                        if (((DatabaseUtil)this.db).ExecuteCommand(insertQuery, true) > 0)
                        {
                            if (long.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_ClaimPayment", ""), out dbPaymentId))
                            {
                                sqlColumn = string.Empty;
                                columnList.Clear();

                                // The payment is marked Success as soon as its own row is written.
                                // Failures among its children are recorded on the child rows and
                                // do not change this mark.
                                dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;

                                // sqlColumn and columnList are shared by every level below. Each
                                // INSERT attempt clears them whether it succeeds or fails, so
                                // every level starts from empty buffers.
                                var providerAdjustmentTable = this.dataSet.Tables["ProviderAdjustment"];
                                if (providerAdjustmentTable != null && providerAdjustmentTable.Rows.Count > 0 && providerAdjustmentTable.Columns.Count > 0)
                                {
                                    if (!providerAdjustmentTable.Columns.Contains(ERROR_MESSAGE))
                                    {
                                        providerAdjustmentTable.Columns.Add(ERROR_MESSAGE);
                                    }

                                    if (!providerAdjustmentTable.Columns.Contains(STATUS_COLUMN))
                                    {
                                        providerAdjustmentTable.Columns.Add(STATUS_COLUMN);
                                    }

                                    // Rows are matched on the sheet payment id. A blank id turns
                                    // the expression into "PaymentID = ", which is invalid, so
                                    // Select throws and the payment goes to the catch.
                                    var providerAdjustmentRows = providerAdjustmentTable.Select("PaymentID = " + paymentId);
                                    foreach (var paidAdjRow in providerAdjustmentRows)
                                    {
                                        foreach (DataColumn dataColumn in providerAdjustmentTable.Columns)
                                        {
                                            // Only columns in the provider adjustment setup are
                                            // written. The sheet's PaymentId is left out here and
                                            // replaced below by the new database key.
                                            if (this.treeViewSelectedField.ProviderAdjustmentsFields.Contains(dataColumn.ColumnName) && !dataColumn.ColumnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase))
                                            {
                                                sqlColumn += string.IsNullOrEmpty(Convert.ToString(paidAdjRow[dataColumn])) ? "NULL," : ToSqlLiteral(paidAdjRow[dataColumn]) + ",";
                                                columnList.Add(dataColumn.ColumnName);
                                            }
                                        }

                                        // A row with no setup columns is skipped and gets no
                                        // Status. Otherwise the new EDI_ClaimPayment key is
                                        // appended as PaymentID, so one column C = "7" with key 42
                                        // gives the values "'7','42'".
                                        if (columnList.Count > 0)
                                        {
                                            sqlColumn += string.Format("'{0}'", dbPaymentId);
                                            columnList.Add("PaymentID");
                                            string providerLevelAdjInsertQuery = "INSERT INTO EDI_ProviderLevelAdjustments (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                                            // A failed INSERT marks only this row Failed and moves
                                            // on to the next adjustment; the payment itself does
                                            // not fail.
                                            if (((DatabaseUtil)this.db).ExecuteCommand(providerLevelAdjInsertQuery, true) > 0)
                                            {
                                                sqlColumn = string.Empty;
                                                columnList.Clear();
                                                int dbProviderLevelAdjPaymentID;
                                                if (int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_ProviderLevelAdjustments", ""), out dbProviderLevelAdjPaymentID))
                                                {
                                                    paidAdjRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                }
                                            }
                                            else
                                            {
                                                sqlColumn = string.Empty;
                                                columnList.Clear();
                                                paidAdjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }
                                    }
                                }

                                // Unlike the other child tables there is no null check here; all
                                // three readers create a PaidClaims table, so it is present.
                                var paidClaimTable = this.dataSet.Tables["PaidClaims"];
                                if (paidClaimTable.Rows.Count > 0 && paidClaimTable.Columns.Count > 0)
                                {
                                    if (!paidClaimTable.Columns.Contains(ERROR_MESSAGE))
                                    {
                                        paidClaimTable.Columns.Add(ERROR_MESSAGE);
                                    }

                                    if (!paidClaimTable.Columns.Contains(STATUS_COLUMN))
                                    {
                                        paidClaimTable.Columns.Add(STATUS_COLUMN);
                                    }

                                    // tempPaidClaimId holds the sheet Id of the claim being
                                    // processed and is used to find its adjustments and lines.
                                    // dbPaidclaimId holds the key EDI_PaidClaims gave that claim,
                                    // which is written into those children.
                                    string tempPaidClaimId = string.Empty;
                                    long dbPaidclaimId = 0;
                                    bool isPaidClaimInserted = false;
                                    // Claims of this payment are found by the sheet payment id,
                                    // the same filter used for provider adjustments.
                                    var paidClaimRows = paidClaimTable.Select("PaymentID = " + paymentId);
                                    foreach (var paidRow in paidClaimRows)
                                    {
                                        // Reset for each claim so children are written only for a
                                        // claim whose own INSERT and key lookup both succeeded.
                                        isPaidClaimInserted = false;
                                        foreach (DataColumn dataColumn in paidClaimTable.Columns)
                                        {
                                            // The Id column passes this outer test even when it is
                                            // not in the setup, so its value can be captured
                                            // below. The inner test keeps Id, PaymentId, Status
                                            // and ErrorMessage out of the INSERT.
                                            if (this.treeViewSelectedField.ClaimsFields.Contains(dataColumn.ColumnName) || dataColumn.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (!dataColumn.ColumnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // The five date columns are handled alike. An empty
                                                    // cell is left out of the INSERT instead of being
                                                    // written as NULL. A filled cell is parsed with
                                                    // Convert.ToDateTime in the current culture and
                                                    // written back as that culture's short date string.
                                                    // Text that does not parse as a date throws and
                                                    // fails the whole payment.
                                                    if (dataColumn.ColumnName.Equals("FiscalPeriodDate", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!string.IsNullOrEmpty(paidRow[dataColumn].ToString()))
                                                        {
                                                            sqlColumn = sqlColumn + "'" + Convert.ToDateTime(paidRow[dataColumn].ToString()).ToShortDateString() + "',";
                                                            columnList.Add(dataColumn.ColumnName);
                                                        }
                                                    }
                                                    else if (dataColumn.ColumnName.Equals("ReceivedDate", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!string.IsNullOrEmpty(paidRow[dataColumn].ToString()))
                                                        {
                                                            sqlColumn = sqlColumn + "'" + Convert.ToDateTime(paidRow[dataColumn].ToString()).ToShortDateString() + "',";
                                                            columnList.Add(dataColumn.ColumnName);
                                                        }
                                                    }
                                                    else if (dataColumn.ColumnName.Equals("StatementBegin", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!string.IsNullOrEmpty(paidRow[dataColumn].ToString()))
                                                        {
                                                            sqlColumn = sqlColumn + "'" + Convert.ToDateTime(paidRow[dataColumn].ToString()).ToShortDateString() + "',";
                                                            columnList.Add(dataColumn.ColumnName);
                                                        }
                                                    }
                                                    else if (dataColumn.ColumnName.Equals("StatementEnd", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!string.IsNullOrEmpty(paidRow[dataColumn].ToString()))
                                                        {
                                                            sqlColumn = sqlColumn + "'" + Convert.ToDateTime(paidRow[dataColumn].ToString()).ToShortDateString() + "',";
                                                            columnList.Add(dataColumn.ColumnName);
                                                        }
                                                    }
                                                    else if (dataColumn.ColumnName.Equals("ExpirationDate", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        if (!string.IsNullOrEmpty(paidRow[dataColumn].ToString()))
                                                        {
                                                            sqlColumn = sqlColumn + "'" + Convert.ToDateTime(paidRow[dataColumn].ToString()).ToShortDateString() + "',";
                                                            columnList.Add(dataColumn.ColumnName);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Every other setup column follows the payment rule:
                                                        // NULL for an empty cell, a quoted literal
                                                        // otherwise.
                                                        sqlColumn += string.IsNullOrEmpty(paidRow[dataColumn].ToString()) ? "NULL," : ToSqlLiteral(paidRow[dataColumn]) + ",";
                                                        columnList.Add(dataColumn.ColumnName);
                                                    }
                                                }

                                                if (dataColumn.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    tempPaidClaimId = paidRow[dataColumn].ToString();
                                                }
                                            }
                                        }

                                        // The new payment key is appended last as PaymentID, in
                                        // place of the sheet value that was left out above.
                                        if (columnList.Count > 0)
                                        {
                                            sqlColumn += string.Format("'{0}'", dbPaymentId);
                                            columnList.Add("PaymentID");
                                            string paidClaimInsertQuery = "INSERT INTO EDI_PaidClaims (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                                            if (((DatabaseUtil)this.db).ExecuteCommand(paidClaimInsertQuery, true) > 0)
                                            {
                                                sqlColumn = string.Empty;
                                                columnList.Clear();
                                                long dbPaidClaimID;
                                                if (long.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaims", ""), out dbPaidClaimID))
                                                {
                                                    paidRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                    isPaidClaimInserted = true;
                                                    dbPaidclaimId = dbPaidClaimID;
                                                }
                                            }
                                            else
                                            {
                                                sqlColumn = string.Empty;
                                                columnList.Clear();
                                                paidRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }

                                        // Children of a claim whose INSERT failed are not written
                                        // and get no Status.
                                        if (isPaidClaimInserted)
                                        {
                                            var claimLevelAdjustmentTable = this.dataSet.Tables["ClaimLevelAdjustment"];
                                            if (claimLevelAdjustmentTable != null && claimLevelAdjustmentTable.Rows.Count > 0 && claimLevelAdjustmentTable.Columns.Count > 0)
                                            {
                                                if (!claimLevelAdjustmentTable.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    claimLevelAdjustmentTable.Columns.Add(ERROR_MESSAGE);
                                                }

                                                if (!claimLevelAdjustmentTable.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    claimLevelAdjustmentTable.Columns.Add(STATUS_COLUMN);
                                                }

                                                // Claim adjustments are found by the sheet claim Id
                                                // in their ClaimId column.
                                                var providerAdjustmentRows = claimLevelAdjustmentTable.Select("ClaimId = " + tempPaidClaimId);
                                                foreach (var claimLevelAdjRow in providerAdjustmentRows)
                                                {
                                                    foreach (DataColumn dataColumn in claimLevelAdjustmentTable.Columns)
                                                    {
                                                        // ClaimId is written only when it is in the claim
                                                        // adjustment setup, which ValidateExcelFields also
                                                        // requires. Its sheet value is replaced by the
                                                        // database claim key, so a sheet ClaimId of 3 for a
                                                        // claim stored as 88 is written as '88'. Columns
                                                        // keep their table order in the INSERT.
                                                        if (this.treeViewSelectedField.ClaimAdjustmentsFields.Contains(dataColumn.ColumnName))
                                                        {
                                                            if (!dataColumn.ColumnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                sqlColumn += string.IsNullOrEmpty(claimLevelAdjRow[dataColumn].ToString()) ? "NULL," : ToSqlLiteral(claimLevelAdjRow[dataColumn]) + ",";
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }

                                                            if (dataColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                sqlColumn += string.Format("'{0}',", dbPaidclaimId);
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }
                                                        }
                                                    }

                                                    if (columnList.Count > 0)
                                                    {
                                                        // Every value here, including ClaimId, carries a
                                                        // trailing comma, which TrimEnd removes before the
                                                        // statement is built.
                                                        string claimLevelAdjInsertQuery = "INSERT INTO EDI_ClaimLevelAdjustments (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn.TrimEnd(',') + ")";
                                                        if (((DatabaseUtil)this.db).ExecuteCommand(claimLevelAdjInsertQuery, true) > 0)
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            long dbClaimLevelAdjPaymentId;
                                                            if (long.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_ClaimLevelAdjustments", ""), out dbClaimLevelAdjPaymentId))
                                                            {
                                                                claimLevelAdjRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            claimLevelAdjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }

                                            var claimLineTable = this.dataSet.Tables["PaidClaimLine"];
                                            long tempClaimLineID = 0;
                                            var claimLineDbIds = new Dictionary<long, long>();
                                            if (claimLineTable != null && claimLineTable.Rows.Count > 0 && claimLineTable.Columns.Count > 0)
                                            {
                                                if (!claimLineTable.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    claimLineTable.Columns.Add(ERROR_MESSAGE);
                                                }

                                                if (!claimLineTable.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    claimLineTable.Columns.Add(STATUS_COLUMN);
                                                }

                                                // Lines of this claim are found by the sheet claim
                                                // Id, as for claim adjustments.
                                                var claimLineRows = claimLineTable.Select("ClaimId = " + tempPaidClaimId);
                                                foreach (var paidClaimLineRow in claimLineRows)
                                                {
                                                    foreach (DataColumn dataColumn in claimLineTable.Columns)
                                                    {
                                                        if (this.treeViewSelectedField.ClaimLinesFields.Contains(dataColumn.ColumnName))
                                                        {
                                                            // LineId is never written to EDI_PaidClaimLines; it
                                                            // only identifies the line for its adjustments.
                                                            // ClaimId is replaced by the database claim key, as
                                                            // for claim adjustments.
                                                            if (!dataColumn.ColumnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("LineId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                sqlColumn += string.IsNullOrEmpty(paidClaimLineRow[dataColumn].ToString().Trim()) ? "NULL," : ToSqlLiteral(paidClaimLineRow[dataColumn]) + ",";
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }

                                                            if (dataColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                sqlColumn += string.Format("'{0}',", dbPaidclaimId);
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }

                                                            if (dataColumn.ColumnName.Equals("LineId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                // LineId is read only when it is in the claim-line
                                                                // setup. Otherwise tempClaimLineID keeps the
                                                                // previous line's value, or 0, and the map entry
                                                                // below is stored under that key. A non-numeric
                                                                // LineId throws and fails the whole payment.
                                                                tempClaimLineID = Convert.ToInt64(paidClaimLineRow[dataColumn].ToString());
                                                            }
                                                        }
                                                    }

                                                    if (columnList.Count > 0)
                                                    {
                                                        // As with claim adjustments, TrimEnd drops the
                                                        // trailing comma, because ClaimId is added with one
                                                        // instead of being appended last.
                                                        string claimLinesInsertQuery = "INSERT INTO EDI_PaidClaimLines (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn.TrimEnd(',') + ")";
                                                        if (((DatabaseUtil)this.db).ExecuteCommand(claimLinesInsertQuery, true) > 0)
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            long dbClaimLinesId;
                                                            if (long.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaimLines", ""), out dbClaimLinesId))
                                                            {
                                                                paidClaimLineRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                                // The map entry is added only after both the INSERT
                                                                // and the key lookup succeed, so adjustments of a
                                                                // failed line are never picked up below.
                                                                claimLineDbIds[tempClaimLineID] = dbClaimLinesId;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            paidClaimLineRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }

                                            var paidClaimLineAdjTable = this.dataSet.Tables["PaidClaimLineAdjustment"];
                                            if (paidClaimLineAdjTable != null && paidClaimLineAdjTable.Rows.Count > 0 && paidClaimLineAdjTable.Columns.Count > 0)
                                            {
                                                if (!paidClaimLineAdjTable.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    paidClaimLineAdjTable.Columns.Add(ERROR_MESSAGE);
                                                }

                                                if (!paidClaimLineAdjTable.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    paidClaimLineAdjTable.Columns.Add(STATUS_COLUMN);
                                                }

                                                // Line adjustments cannot be filtered with one
                                                // Select, because the map holds only this claim's
                                                // inserted lines. Every row is scanned and kept only
                                                // when its LineId parses as a number present in the
                                                // map. Rows of failed lines or of other claims are
                                                // left untouched, with no Status.
                                                var claimLinesAdjRows = paidClaimLineAdjTable.Select().Where(r => { long adjLineId; return long.TryParse(Convert.ToString(r["LineId"]), out adjLineId) && claimLineDbIds.ContainsKey(adjLineId); });
                                                foreach (var paidClaimLinesAdjRow in claimLinesAdjRows)
                                                {
                                                    foreach (DataColumn dataColumn in paidClaimLineAdjTable.Columns)
                                                    {
                                                        if (this.treeViewSelectedField.LineAdjustmentsFields.Contains(dataColumn.ColumnName))
                                                        {
                                                            if (!dataColumn.ColumnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals("LineId", StringComparison.OrdinalIgnoreCase) && !dataColumn.ColumnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                // Adjustment columns other than LineId, Status and
                                                                // ErrorMessage are written as NULL or as quoted
                                                                // literals.
                                                                sqlColumn += string.IsNullOrEmpty(paidClaimLinesAdjRow[dataColumn].ToString()) ? "NULL," : ToSqlLiteral(paidClaimLinesAdjRow[dataColumn]) + ",";
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }

                                                            if (dataColumn.ColumnName.Equals("LineId", StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                // The lookup cannot miss, since the filter above
                                                                // kept only rows whose LineId is in the map. The
                                                                // line key is written only when LineId is in the
                                                                // line adjustment setup.
                                                                sqlColumn = sqlColumn + "'" + claimLineDbIds[Convert.ToInt64(paidClaimLinesAdjRow[dataColumn])].ToString() + "',";
                                                                columnList.Add(dataColumn.ColumnName);
                                                            }
                                                        }
                                                    }

                                                    if (columnList.Count > 0)
                                                    {
                                                        string paidClaimLinesAdjInsertQuery = "INSERT INTO EDI_PaidClaimLineAdj (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn.TrimEnd(',') + ")";
                                                        if (((DatabaseUtil)this.db).ExecuteCommand(paidClaimLinesAdjInsertQuery, true) > 0)
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            long dbClaimLineAdjId;
                                                            if (long.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaimLineAdj", ""), out dbClaimLineAdjId))
                                                            {
                                                                paidClaimLinesAdjRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            sqlColumn = string.Empty;
                                                            columnList.Clear();
                                                            paidClaimLinesAdjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The payment row was written but its key could not be read, so no
                                // children are written and the payment row gets no Status.
                                sqlColumn = string.Empty;
                                columnList.Clear();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during this payment's work lands here. Every row of its tree
                    // is marked Failed, and the payment row also gets the exception text. One
                    // batch of DELETEs then removes what was written for dbPaymentId, child tables
                    // first and EDI_ClaimPayment last, so no child row is left behind without its
                    // parent, and the loop moves on to the next payment. If PaymentId itself is
                    // non-numeric, Convert.ToInt64 throws again here and the exception leaves
                    // ImportExcel.
                    var errorMesseage = string.IsNullOrEmpty(ex.Message) ? string.Empty : ex.Message;
                    this.UpdateAllTableStatus(Convert.ToInt64(paymentId), errorMesseage);
                    string deleteRecordQuery = "DELETE FROM EDI_PaidClaimLineAdj WHERE LineID IN(SELECT ID FROM EDI_PaidClaimLines" +
                     " WHERE ClaimId IN (SELECT ID FROM EDI_PaidClaims WHERE PaymentID = " + dbPaymentId.ToString() + "))" +
                     " DELETE FROM EDI_PaidClaimLines WHERE ClaimId IN(SELECT ID FROM EDI_PaidClaims WHERE PaymentID = " + dbPaymentId.ToString() + ")" +
                     " DELETE FROM EDI_ClaimLevelAdjustments WHERE ClaimId IN(SELECT ID FROM EDI_PaidClaims" +
                     " WHERE PaymentID = " + dbPaymentId.ToString() + ")" +
                     " DELETE FROM EDI_PaidClaims WHERE PaymentID = " + dbPaymentId.ToString() +
                     " DELETE FROM EDI_ProviderLevelAdjustments WHERE PaymentID = " + dbPaymentId.ToString() +
                     " DELETE FROM EDI_ClaimPayment WHERE " + PAYMENT_ID_COLUMN + " = " + dbPaymentId.ToString();
                    ((DatabaseUtil)db).ExecuteCommand(deleteRecordQuery, true);
                    continue;
                }
            }

            // Returns true whenever it finishes; failures are reported only through Status and
            // ErrorMessage in the tables.
            return true;
        }

        /// <summary>
        /// Walks one payment's tree in the order payment, provider adjustments, claims, claim
        /// adjustments, claim lines, line adjustments, and returns false at the first row whose
        /// Status equals Failed, ignoring case. Any exception, such as a child table without a
        /// Status column or a non-numeric Id, is swallowed and the method returns true, so that
        /// payment is imported.
        /// </summary>
        private bool IsValidateAllRecord(long paymentId)
        {
            var isSuccess = true;
            try
            {
                // DataTable.Select returns an array, empty when nothing matches, so a PaymentId
                // with no rows leaves isSuccess true.
                var rowPayment = this.dataSet.Tables["Payment"].Select("PaymentId = " + paymentId.ToString());
                if (rowPayment != null)
                {
                    foreach (var paymentRow in rowPayment)
                    {
                        var status = Convert.ToString(paymentRow[STATUS_COLUMN]);
                        if (!string.IsNullOrEmpty(status) && status.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }

                        var providerAdjustmentTable = this.dataSet.Tables["ProviderAdjustment"];
                        if (providerAdjustmentTable.Rows.Count > 0)
                        {
                            var providerAdjRows = providerAdjustmentTable.Select("PaymentId = " + paymentId.ToString());
                            if (providerAdjRows != null)
                            {
                                foreach (var paidAdjRow in providerAdjRows)
                                {
                                    var status1 = Convert.ToString(paidAdjRow[STATUS_COLUMN]);
                                    if (!string.IsNullOrEmpty(status1) && status1.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                        var claimsTable = this.dataSet.Tables["PaidClaims"];
                        if (claimsTable.Rows.Count > 0)
                        {
                            var paidClaimRows = claimsTable.Select("PaymentId = " + paymentId.ToString());
                            if (paidClaimRows != null)
                            {
                                foreach (var paidRow in paidClaimRows)
                                {
                                    var status2 = Convert.ToString(paidRow[STATUS_COLUMN]);
                                    if (!string.IsNullOrEmpty(status2) && status2.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                    {
                                        return false;
                                    }

                                    // Claims link to their adjustments and lines through the sheet
                                    // Id column, read as a number; ImportExcel uses the same link.
                                    var claimId = Convert.ToInt64(paidRow["Id"]);

                                    var claimLevelTable = this.dataSet.Tables["ClaimLevelAdjustment"];
                                    if (claimLevelTable.Rows.Count > 0)
                                    {
                                        var claimLevelAdjRows = claimLevelTable.Select("ClaimId = " + claimId.ToString());
                                        if (claimLevelAdjRows != null)
                                        {
                                            foreach (var adjRow in claimLevelAdjRows)
                                            {
                                                var status3 = Convert.ToString(adjRow[STATUS_COLUMN]);
                                                if (!string.IsNullOrEmpty(status3) && status3.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }

                                    var claimLineTable = this.dataSet.Tables["PaidClaimLine"];
                                    if (claimLineTable.Rows.Count > 0)
                                    {
                                        var claimLinesRows = claimLineTable.Select("ClaimId = " + claimId.ToString());
                                        if (claimLinesRows != null)
                                        {
                                            foreach (var paidClaimLinesRow in claimLinesRows)
                                            {
                                                var status4 = Convert.ToString(paidClaimLinesRow[STATUS_COLUMN]);
                                                if (!string.IsNullOrEmpty(status4) && status4.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    return false;
                                                }

                                                var lineId = Convert.ToInt64(paidClaimLinesRow["LineId"]);
                                                // Unlike the other levels, this table is queried
                                                // without a row-count test, so it must have a LineId
                                                // column; otherwise Select throws and the method
                                                // returns true.
                                                var claimLineAdjustment = this.dataSet.Tables["PaidClaimLineAdjustment"].Select("LineId = " + lineId.ToString());
                                                if (claimLineAdjustment != null)
                                                {
                                                    foreach (var adjRow in claimLineAdjustment)
                                                    {
                                                        var status5 = Convert.ToString(adjRow[STATUS_COLUMN]);
                                                        if (!string.IsNullOrEmpty(status5) && status5.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            return false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return isSuccess;
        }

        /// <summary>
        /// Marks one payment's whole tree Failed, following the same links as IsValidateAllRecord:
        /// the sheet PaymentId leads to provider adjustments and claims, the claim Id to claim
        /// adjustments and lines, and LineId to line adjustments. Only payment rows receive the
        /// message; children get only Status. Status and ErrorMessage columns are added to each
        /// table before first use. An exception stops the marking partway and is swallowed, leaving
        /// the later rows unmarked.
        /// </summary>
        private void UpdateAllTableStatus(long paymentId, string erroMessage = "")
        {
            try
            {
                var paymentTable = this.dataSet.Tables["Payment"];
                if (!paymentTable.Columns.Contains(STATUS_COLUMN))
                {
                    paymentTable.Columns.Add(STATUS_COLUMN);
                }

                if (!paymentTable.Columns.Contains(ERROR_MESSAGE))
                {
                    paymentTable.Columns.Add(ERROR_MESSAGE);
                }

                var rowPayment = paymentTable.Select("PaymentId = " + paymentId.ToString());
                if (rowPayment != null)
                {
                    foreach (var paymentRow in rowPayment)
                    {
                        paymentRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                        paymentRow[ERROR_MESSAGE] = erroMessage;

                        var providerAdjustmentTable = this.dataSet.Tables["ProviderAdjustment"];
                        // Tables with no rows or no columns are skipped, so columns are never
                        // added to an empty table.
                        if (providerAdjustmentTable.Rows.Count > 0 && providerAdjustmentTable.Columns.Count > 0)
                        {
                            if (!providerAdjustmentTable.Columns.Contains(ERROR_MESSAGE))
                            {
                                providerAdjustmentTable.Columns.Add(ERROR_MESSAGE);
                            }

                            if (!providerAdjustmentTable.Columns.Contains(STATUS_COLUMN))
                            {
                                providerAdjustmentTable.Columns.Add(STATUS_COLUMN);
                            }

                            var rowProviderAdjustment = providerAdjustmentTable.Select("PaymentId = " + paymentId.ToString());
                            if (rowProviderAdjustment != null)
                            {
                                foreach (var providerAdjRow in rowProviderAdjustment)
                                {
                                    providerAdjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                }
                            }
                        }

                        var paidClaimTable = this.dataSet.Tables["PaidClaims"];
                        if (paidClaimTable.Rows.Count > 0 && paidClaimTable.Columns.Count > 0)
                        {
                            if (!paidClaimTable.Columns.Contains(ERROR_MESSAGE))
                            {
                                paidClaimTable.Columns.Add(ERROR_MESSAGE);
                            }

                            if (!paidClaimTable.Columns.Contains(STATUS_COLUMN))
                            {
                                paidClaimTable.Columns.Add(STATUS_COLUMN);
                            }

                            // Claims are matched on the sheet payment id, and each claim's Id then
                            // leads to its adjustments and lines. A non-numeric Id throws and
                            // stops the marking there.
                            var rowPaidClaims = paidClaimTable.Select("PaymentId = " + paymentId.ToString());
                            if (rowPaidClaims != null)
                            {
                                foreach (var paidRow in rowPaidClaims)
                                {
                                    paidRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                    var claimId = Convert.ToInt64(paidRow["Id"]);

                                    var claimLevelTable = this.dataSet.Tables["ClaimLevelAdjustment"];
                                    if (claimLevelTable.Rows.Count > 0 && claimLevelTable.Columns.Count > 0)
                                    {
                                        if (!claimLevelTable.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            claimLevelTable.Columns.Add(ERROR_MESSAGE);
                                        }

                                        if (!claimLevelTable.Columns.Contains(STATUS_COLUMN))
                                        {
                                            claimLevelTable.Columns.Add(STATUS_COLUMN);
                                        }

                                        var claimLevelRow = claimLevelTable.Select("ClaimId = " + claimId.ToString());
                                        if (claimLevelRow != null)
                                        {
                                            foreach (var adjRow in claimLevelRow)
                                            {
                                                adjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }
                                    }

                                    var claimLineTable = this.dataSet.Tables["PaidClaimLine"];
                                    if (claimLineTable.Rows.Count > 0 && claimLineTable.Columns.Count > 0)
                                    {
                                        if (!claimLineTable.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            claimLineTable.Columns.Add(ERROR_MESSAGE);
                                        }

                                        if (!claimLineTable.Columns.Contains(STATUS_COLUMN))
                                        {
                                            claimLineTable.Columns.Add(STATUS_COLUMN);
                                        }

                                        var claimLinesRows = claimLineTable.Select("ClaimId = " + claimId.ToString());
                                        if (claimLinesRows != null)
                                        {
                                            foreach (var paidClaimLinesRow in claimLinesRows)
                                            {
                                                paidClaimLinesRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                var lineId = Convert.ToInt64(paidClaimLinesRow["LineId"]);

                                                var paidClaimLineAdjTable = this.dataSet.Tables["PaidClaimLineAdjustment"];
                                                if (paidClaimLineAdjTable.Rows.Count > 0 && paidClaimLineAdjTable.Columns.Count > 0)
                                                {
                                                    if (!paidClaimLineAdjTable.Columns.Contains(ERROR_MESSAGE))
                                                    {
                                                        paidClaimLineAdjTable.Columns.Add(ERROR_MESSAGE);
                                                    }

                                                    if (!paidClaimLineAdjTable.Columns.Contains(STATUS_COLUMN))
                                                    {
                                                        paidClaimLineAdjTable.Columns.Add(STATUS_COLUMN);
                                                    }

                                                    var claimLineAdjustmentRow = paidClaimLineAdjTable.Select("LineId = " + lineId.ToString());
                                                    if (claimLineAdjustmentRow != null)
                                                    {
                                                        foreach (var adjRow in claimLineAdjustmentRow)
                                                        {
                                                            adjRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes provider adjustments held on the payment row itself as numbered field groups. For
        /// each i from 1 to 10, every adjustment field whose name ends in that number goes into one
        /// INSERT with PaymentID appended, so fields Code1, Amount1 and Code2 give one INSERT for
        /// group 1 and one for group 2. A field ending in 11 also ends in 1 and joins group 1.
        /// Values are always quoted, so empty cells become '' instead of NULL.
        /// </summary>
        private void InsertProviderLevelAdjustments(DataRow dataRow, int dbPaymentId)
        {
            var tableFields = this.dataSet.Tables["Payment"].Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN).Select(p => p.ColumnName).ToList();
            try
            {
                for (var i = 1; i <= 10; i++)
                {
                    var sqlColumn = string.Empty;

                    var columnList = new List<string>();
                    foreach (var field in tableFields)
                    {
                        if (this.treeViewSelectedField.ProviderAdjustmentsFields.Contains(field) && field.EndsWith(i.ToString()))
                        {
                            sqlColumn += ToSqlLiteral(dataRow[field]) + ",";
                            columnList.Add(field);
                        }
                    }

                    if (columnList.Count > 0)
                    {
                        sqlColumn += string.Format("'{0}'", dbPaymentId);
                        columnList.Add("PaymentID");
                        string queryString = "INSERT INTO EDI_ProviderLevelAdjustments (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                        int dbPaymentID;
                        // Both the INSERT and its key lookup must succeed; the parsed key itself
                        // is not used. Any successful group sets the payment row's Status to
                        // Success.
                        if (((DatabaseUtil)this.db).ExecuteCommand(queryString, true) > 0 && int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_ProviderLevelAdjustments", ""), out dbPaymentID))
                        {
                            dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts the claims of one sheet payment and, for each claim, its claim-level adjustments
        /// and its lines, so the chain of calls covers the whole claim tree. Each row is first set
        /// to Failed and becomes Success only when its INSERT and key lookup both succeed; keys are
        /// parsed as int. A PaymentID column in the claim setup is written with the database
        /// payment key instead of the sheet value. Exceptions are rethrown to the caller.
        /// </summary>
        private void InsertPaidClaims(string paymentId, int dbPaymentId)
        {
            var paidClaimTable = this.dataSet.Tables["PaidClaims"];
            var tableFields = paidClaimTable.Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN).Select(p => p.ColumnName).ToList();
            if (!paidClaimTable.Columns.Contains(STATUS_COLUMN))
            {
                paidClaimTable.Columns.Add(STATUS_COLUMN);
            }

            var filteredPaidClaimRow = paidClaimTable.Select("PaymentID = " + paymentId);

            foreach (DataRow dataRow in filteredPaidClaimRow)
            {
                try
                {
                    dataRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                    var sqlColumn = string.Empty;

                    var columnList = new List<string>();
                    foreach (var field in tableFields)
                    {
                        if (this.treeViewSelectedField.ClaimsFields.Contains(field))
                        {
                            if (field == "PaymentID")
                            {
                                sqlColumn += string.Format("'{0}',", dbPaymentId);
                            }
                            else
                            {
                                // Other setup fields are always quoted, so an empty cell is
                                // written as '' instead of NULL.
                                sqlColumn += ToSqlLiteral(dataRow[field]) + ",";
                            }

                            columnList.Add(field);
                        }
                    }

                    sqlColumn = sqlColumn.TrimEnd(',');
                    string queryString = "INSERT INTO EDI_PaidClaims (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                    int dbClaimId;
                    if (((DatabaseUtil)this.db).ExecuteCommand(queryString, true) > 0 && int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaims", ""), out dbClaimId))
                    {
                        dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                        this.InsertClaimLevelAdjustments(dataRow, dbClaimId);
                        // Lines are found by the row's sheet ClaimID value and are written with
                        // the new database claim key.
                        string claimId = Convert.ToString(dataRow["ClaimID"]);
                        this.InsertPaidClaimLines(claimId, dbClaimId);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the same numbered-group scheme as InsertProviderLevelAdjustments, reading
        /// adjustment fields from the claim row and appending ClaimID with the database claim key.
        /// Each successful group sets the claim row's Status to Success again.
        /// </summary>
        private void InsertClaimLevelAdjustments(DataRow dataRow, int dbClaimID)
        {
            var tableFields = this.dataSet.Tables["PaidClaims"].Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN).Select(p => p.ColumnName).ToList();
            try
            {
                for (var i = 1; i <= 10; i++)
                {
                    var sqlColumn = string.Empty;

                    var columnList = new List<string>();
                    foreach (var field in tableFields)
                    {
                        if (this.treeViewSelectedField.ClaimAdjustmentsFields.Contains(field) && field.EndsWith(i.ToString()) && !columnList.Contains(field))
                        {
                            sqlColumn += ToSqlLiteral(dataRow[field]) + ",";
                            columnList.Add(field);
                        }
                    }

                    if (columnList.Count > 0)
                    {
                        sqlColumn += string.Format("'{0}'", dbClaimID);
                        columnList.Add("ClaimID");
                        string queryString = "INSERT INTO EDI_ClaimLevelAdjustments (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                        int dbClaimAdjustmentId;
                        if (((DatabaseUtil)this.db).ExecuteCommand(queryString, true) > 0 && int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_ClaimLevelAdjustments", ""), out dbClaimAdjustmentId))
                        {
                            dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts the lines whose ClaimID matches the sheet claim id. A ClaimID column in the
        /// setup is written as the database claim key, and each inserted line's key is passed to
        /// InsertPaidClaimLineAdj. Rows start as Failed and turn Success on a good INSERT;
        /// exceptions are rethrown.
        /// </summary>
        private void InsertPaidClaimLines(string claimId, int dbClaimId)
        {
            var claimLineTable = this.dataSet.Tables["PaidClaimLine"];
            var tableFields = claimLineTable.Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN).Select(p => p.ColumnName).ToList();
            if (!claimLineTable.Columns.Contains(STATUS_COLUMN))
            {
                claimLineTable.Columns.Add(STATUS_COLUMN);
            }

            var filteredPaidClaimLinesRow = claimLineTable.Select("ClaimID = " + claimId);

            foreach (DataRow dataRow in filteredPaidClaimLinesRow)
            {
                try
                {
                    dataRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                    var sqlColumn = string.Empty;

                    var columnList = new List<string>();
                    foreach (var field in tableFields)
                    {
                        if (this.treeViewSelectedField.ClaimLinesFields.Contains(field))
                        {
                            if (field == "ClaimID")
                            {
                                sqlColumn += string.Format("'{0}',", dbClaimId);
                            }
                            else
                            {
                                sqlColumn += ToSqlLiteral(dataRow[field]) + ",";
                            }

                            columnList.Add(field);
                        }
                    }

                    sqlColumn = sqlColumn.TrimEnd(',');
                    string queryString = "INSERT INTO EDI_PaidClaimLines (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                    int dbClaimLineId;
                    if (((DatabaseUtil)this.db).ExecuteCommand(queryString, true) > 0 && int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaimLines", ""), out dbClaimLineId))
                    {
                        dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                        this.InsertPaidClaimLineAdj(dataRow, dbClaimLineId);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the same numbered-group scheme for adjustments held on the line row, writing each
        /// group with LineID set to the database line key.
        /// </summary>
        private void InsertPaidClaimLineAdj(DataRow dataRow, int dbLineID)
        {
            var tableFields = this.dataSet.Tables["PaidClaimLine"].Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN).Select(p => p.ColumnName).ToList();
            try
            {
                for (var i = 1; i <= 10; i++)
                {
                    var sqlColumn = string.Empty;

                    var columnList = new List<string>();
                    foreach (var field in tableFields)
                    {
                        if (this.treeViewSelectedField.LineAdjustmentsFields.Contains(field) && field.EndsWith(i.ToString()) && !columnList.Contains(field))
                        {
                            sqlColumn += ToSqlLiteral(dataRow[field]) + ",";
                            columnList.Add(field);
                        }
                    }

                    if (columnList.Count > 0)
                    {
                        sqlColumn += string.Format("'{0}'", dbLineID);
                        columnList.Add("LineID");
                        string queryString = "INSERT INTO EDI_PaidClaimLineAdj (" + string.Join(", ", columnList) + ") VALUES (" + sqlColumn + ")";
                        int dbClaimAdjustmentId;
                        if (((DatabaseUtil)this.db).ExecuteCommand(queryString, true) > 0 && int.TryParse(((DatabaseUtil)this.db).GetLastID(true, "EDI_PaidClaimLineAdj", ""), out dbClaimAdjustmentId))
                        {
                            dataRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads a comma-separated file into the same six tables as the single-sheet reader. Rows 1
        /// to 6 give the column names of the six tables in order, and each later row must start
        /// with one of the six markers in column A. Data cells from column B onward fill the chosen
        /// table by position. An unknown marker in any data row makes the method return null for
        /// the whole file.
        /// </summary>
        private DataSet ReadCSVFile(string filePath)
        {
            var objDs = new DataSet();
            objDs.Tables.Add("Payment");
            objDs.Tables.Add("ProviderAdjustment");
            objDs.Tables.Add("PaidClaims");
            objDs.Tables.Add("ClaimLevelAdjustment");
            objDs.Tables.Add("PaidClaimLine");
            objDs.Tables.Add("PaidClaimLineAdjustment");

            DataTable paymentTable = objDs.Tables[0];
            DataTable providerAdjustmentTable = objDs.Tables[1];
            DataTable paidClaimTable = objDs.Tables[2];
            DataTable claimLevelAdjTable = objDs.Tables[3];
            DataTable paidClaimLinesTable = objDs.Tables[4];
            DataTable paidClaimLinesAdjTable = objDs.Tables[5];

            // A CultureInfo built from the thread culture's name is a separate writable copy, so
            // overriding its short date pattern changes only the culture that LoadFromText
            // receives through this format, not the thread's culture.
            ExcelTextFormat format = new ExcelTextFormat
            {
                Delimiter = ',',

                Culture = new CultureInfo(Thread.CurrentThread.CurrentCulture.ToString())
            };
            format.Culture.DateTimeFormat.ShortDatePattern = "dd-MM-yyyy";
            format.Encoding = new UTF8Encoding();

            FileInfo fileInfo = new FileInfo(filePath);

            // The package has no file behind it. The CSV is loaded into an in-memory worksheet so
            // cells can be read by row and column, and the package is disposed when reading ends.
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet excelWorksheet = package.Workbook.Worksheets.Add("Sheet 1");
                excelWorksheet.Cells["A1"].LoadFromText(fileInfo, format);

                var c = excelWorksheet.Dimension.End.Column;
                var r = excelWorksheet.Dimension.End.Row;
                // Rows whose column A is blank are skipped entirely, header rows included, so each
                // header row needs text in column A too. A marker there is dropped, but any other
                // text becomes that table's first column and shifts every later position by one.
                for (int i = 1; i <= r; i++)
                {
                    // Column A decides the row's role. Its text is trimmed before being compared
                    // with the markers, so surrounding spaces make no difference.
                    var cellValue = Convert.ToString(excelWorksheet.Cells[i, 1].Value).Trim();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        DataRow objDr = null;
                        // From row 7 on, the marker picks the table for a new row. Before that,
                        // objDr stays null and the row's cells become column names.
                        if (i > 6)
                        {
                            if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                objDr = paymentTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                objDr = providerAdjustmentTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                objDr = paidClaimTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                objDr = claimLevelAdjTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                objDr = paidClaimLinesTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                objDr = paidClaimLinesAdjTable.NewRow();
                            }

                            if (objDr == null)
                            {
                                return null;
                            }
                        }

                        for (int j = 1; j <= c; j++)
                        {
                            if (excelWorksheet.Cells[i, j].Value != null)
                            {
                                string column_Name = string.Empty;
                                // Date cells are turned into the current culture's short date
                                // string. If that fails, the value stays empty and the cell is
                                // skipped.
                                if (excelWorksheet.Cells[i, j].Value.GetType().Name == "DateTime")
                                {
                                    try
                                    {
                                        column_Name = Convert.ToDateTime(excelWorksheet.Cells[i, j].Value?.ToString().Trim()).ToShortDateString();
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    column_Name = excelWorksheet.Cells[i, j].Value?.ToString().Trim();
                                }

                                if (!string.IsNullOrEmpty(column_Name) && column_Name != PREFIX_EDI_CLAIMPAYMENT && column_Name != PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT && column_Name != PREFIX_EDI_PAIDCLAIMS && column_Name != PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT && column_Name != PREFIX_EDI_PAIDCLAIMLINES && column_Name != PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                {
                                    // On header rows each non-empty cell adds a column in the
                                    // order it is met. A blank header cell is therefore skipped,
                                    // and the names after it move one position left of where their
                                    // data will land.
                                    if (i == 1)
                                    {
                                        paymentTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 2)
                                    {
                                        providerAdjustmentTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 3)
                                    {
                                        paidClaimTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 4)
                                    {
                                        claimLevelAdjTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 5)
                                    {
                                        paidClaimLinesTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 6)
                                    {
                                        paidClaimLinesAdjTable.Columns.Add(column_Name);
                                    }
                                    else
                                    {
                                        // Column B maps to index 0 because column A holds the
                                        // marker, so a value in column D (j = 4) lands in the
                                        // table's third column. Values beyond the table's last
                                        // column are dropped.
                                        var colIndex = j - 2;
                                        if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                                        {
                                            if (colIndex < paymentTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                                        {
                                            if (colIndex < providerAdjustmentTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                                        {
                                            if (colIndex < paidClaimTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                                        {
                                            if (colIndex < claimLevelAdjTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                                        {
                                            if (colIndex < paidClaimLinesTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                        {
                                            if (colIndex < paidClaimLinesAdjTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // ItemArray.Length is the table's column count, so rows of a table without
                        // columns are not added. The payment test stands apart from the else-if
                        // chain, but only one test can match a given marker, so each row is added
                        // once.
                        if (objDr != null && objDr.ItemArray.Length > 0)
                        {
                            if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                paymentTable.Rows.Add(objDr);
                            }

                            if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                providerAdjustmentTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                paidClaimTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                claimLevelAdjTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                paidClaimLinesTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                paidClaimLinesAdjTable.Rows.Add(objDr);
                            }
                        }
                    }
                }
            }

            return objDs;
        }

        /// <summary>
        /// Reads the first worksheet of an .xlsx laid out like the CSV: rows 1 to 6 name the
        /// columns of the six tables, and later rows start with a table marker in column A. Values
        /// from column B onward fill the chosen table by position, and an unknown marker in a data
        /// row makes the method return null.
        /// </summary>
        private DataSet ReadExcelSingleSheetFile(string filePath)
        {
            var objDs = new DataSet();
            objDs.Tables.Add("Payment");
            objDs.Tables.Add("ProviderAdjustment");
            objDs.Tables.Add("PaidClaims");
            objDs.Tables.Add("ClaimLevelAdjustment");
            objDs.Tables.Add("PaidClaimLine");
            objDs.Tables.Add("PaidClaimLineAdjustment");

            DataTable paymentTable = objDs.Tables[0];
            DataTable providerAdjustmentTable = objDs.Tables[1];
            DataTable paidClaimTable = objDs.Tables[2];
            DataTable claimLevelAdjTable = objDs.Tables[3];
            DataTable paidClaimLinesTable = objDs.Tables[4];
            DataTable paidClaimLinesAdjTable = objDs.Tables[5];

            using (ExcelPackage package = new ExcelPackage(new FileInfo(filePath)))
            {
                // The code treats worksheet indexes as starting at 1, which matches the sheet loop
                // in ReadExcelFile.
                ExcelWorksheet worksheet = package.Workbook.Worksheets[1];
                var c = worksheet.Dimension.End.Column;
                var r = worksheet.Dimension.End.Row;
                for (int i = 1; i <= r; i++)
                {
                    var cellValue = Convert.ToString(worksheet.Cells[i, 1].Value).Trim();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        DataRow objDr = null;
                        if (i > 6)
                        {
                            if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                objDr = paymentTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                objDr = providerAdjustmentTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                objDr = paidClaimTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                objDr = claimLevelAdjTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                objDr = paidClaimLinesTable.NewRow();
                            }
                            else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                objDr = paidClaimLinesAdjTable.NewRow();
                            }

                            if (objDr == null)
                            {
                                return null;
                            }
                        }

                        for (int j = 1; j <= c; j++)
                        {
                            if (worksheet.Cells[i, j].Value != null)
                            {
                                string column_Name = string.Empty;
                                if (worksheet.Cells[i, j].Value.GetType().Name == "DateTime")
                                {
                                    // Unlike the CSV reader, there is no try block here, so a date
                                    // cell that cannot be converted throws out of this method to
                                    // BtnGo1_Click's catch.
                                    column_Name = Convert.ToDateTime(worksheet.Cells[i, j].Value?.ToString().Trim()).ToShortDateString();
                                }
                                else
                                {
                                    column_Name = worksheet.Cells[i, j].Value?.ToString().Trim();
                                }

                                if (!string.IsNullOrEmpty(column_Name) && column_Name != PREFIX_EDI_CLAIMPAYMENT && column_Name != PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT && column_Name != PREFIX_EDI_PAIDCLAIMS && column_Name != PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT && column_Name != PREFIX_EDI_PAIDCLAIMLINES && column_Name != PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                {
                                    if (i == 1)
                                    {
                                        paymentTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 2)
                                    {
                                        providerAdjustmentTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 3)
                                    {
                                        paidClaimTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 4)
                                    {
                                        claimLevelAdjTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 5)
                                    {
                                        paidClaimLinesTable.Columns.Add(column_Name);
                                    }
                                    else if (i == 6)
                                    {
                                        paidClaimLinesAdjTable.Columns.Add(column_Name);
                                    }
                                    else
                                    {
                                        var colIndex = j - 2;
                                        if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                                        {
                                            if (colIndex < paymentTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                                        {
                                            if (colIndex < providerAdjustmentTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                                        {
                                            if (colIndex < paidClaimTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                                        {
                                            if (colIndex < claimLevelAdjTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                                        {
                                            if (colIndex < paidClaimLinesTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                        else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                        {
                                            if (colIndex < paidClaimLinesAdjTable.Columns.Count)
                                            {
                                                objDr[colIndex] = column_Name;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (objDr != null && objDr.ItemArray.Length > 0)
                        {
                            if (cellValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                paymentTable.Rows.Add(objDr);
                            }

                            if (cellValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                providerAdjustmentTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                paidClaimTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                claimLevelAdjTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                paidClaimLinesTable.Rows.Add(objDr);
                            }
                            else if (cellValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                paidClaimLinesAdjTable.Rows.Add(objDr);
                            }
                        }
                    }
                }
            }

            return objDs;
        }

        /// <summary>
        /// Reads a workbook with one worksheet per table, in the same order as the tables: sheet 1
        /// feeds Payment, sheet 2 ProviderAdjustment, and so on. Row 1 of each sheet gives the
        /// column names, and every later row becomes a data row, even one with no values. Any
        /// exception, including a seventh sheet with no table to receive it or a repeated header
        /// name, shows an error box and returns null.
        /// </summary>
        private DataSet ReadExcelFile(string filepath)
        {
            var objDs = new DataSet();
            objDs.Tables.Add("Payment");
            objDs.Tables.Add("ProviderAdjustment");
            objDs.Tables.Add("PaidClaims");
            objDs.Tables.Add("ClaimLevelAdjustment");
            objDs.Tables.Add("PaidClaimLine");
            objDs.Tables.Add("PaidClaimLineAdjustment");

            try
            {
                using (ExcelPackage package = new ExcelPackage(new FileInfo(filepath)))
                {
                    int sheetcount = package.Workbook.Worksheets.Count();
                    for (int x = 1; x <= sheetcount; x++)
                    {
                        var dt = objDs.Tables[x - 1];
                        ExcelWorksheet worksheet = package.Workbook.Worksheets[x];
                        // A sheet with no cells is skipped, leaving its table without columns or
                        // rows, and a workbook with fewer than six sheets leaves the later tables
                        // the same way. ValidateExcelFields then rejects the payment, claim and
                        // claim-line levels, and rejects an adjustment level unless its setup is
                        // also empty.
                        if (worksheet.Dimension != null)
                        {
                            var c = worksheet.Dimension.End.Column;
                            var r = worksheet.Dimension.End.Row;
                            for (int i = 1; i <= r; i++)
                            {
                                if (i == 1)
                                {
                                    for (int j = 1; j <= c; j++)
                                    {
                                        var column_Name = worksheet.Cells[i, j].Value?.ToString().Trim();
                                        // Every header cell adds a column, blank ones included, so
                                        // cell positions line up with table columns;
                                        // DataColumnCollection gives a blank header a default
                                        // name.
                                        dt.Columns.Add(column_Name);
                                    }
                                }
                                else
                                {
                                    DataRow dr = dt.NewRow();
                                    for (int j = 1; j <= c; j++)
                                    {
                                        if (worksheet.Cells[i, j].Value != null)
                                        {
                                            // Dates become the current culture's short date
                                            // string. A conversion failure leaves the cell empty.
                                            if (worksheet.Cells[i, j].Value.GetType().Name == "DateTime")
                                            {
                                                try
                                                {
                                                    var dtValue = worksheet.Cells[i, j].Value?.ToString().Trim();
                                                    dr[j - 1] = Convert.ToDateTime(dtValue).ToShortDateString();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            else
                                            {
                                                var colval = worksheet.Cells[i, j].Value?.ToString().Trim();
                                                // dr[j - 1] maps column A to index 0 because these
                                                // sheets have no marker column.
                                                dr[j - 1] = colval;
                                            }
                                        }
                                    }

                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }

                return objDs;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
                return null;
            }
        }
    }
}
