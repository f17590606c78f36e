/*
 * Reads claim payment data from a CSV file or an Excel workbook into a DataSet with six tables,
 * one per level: payments, provider adjustments, paid claims, claim adjustments, claim lines and
 * line adjustments. The public ImportData drops blank rows and checks the sheet columns against
 * setup field lists and the database schema. It can also check each value against the column
 * types, then passes the set to the private ImportData. That method inserts each payment and its
 * children level by level, swapping file keys for the ids the database returns, and on an
 * exception deletes what it wrote for that payment. Per-row results go into added status and error
 * columns.
 */
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAClaimPaymentMaster.DataImport;
using HIPAAUtilities.ImportData;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Import from 835 excel data 
    /// </summary>
    public class Import835
    {
        /// <summary>
        /// Defines instance for database 835
        /// </summary>
        protected readonly Database835 _db;
        /// <summary>
        /// Source of the six setup field lists read in the constructor and of the DefaultkeyValue
        /// entry the private ImportData turns into column defaults.
        /// </summary>
        private readonly Registry835 _reg;
        /// <summary>
        /// Setup arrays are loaded once in the constructor, so a later change to the setup entries
        /// only reaches instances created after it. The public ImportData reads column 1 of each
        /// entry, for indexes 1 to Count, to build the expected sheet columns. A null or empty
        /// paymentNodes stops an import before the file is opened.
        /// </summary>
        private DynamicArray paymentNodes = null;
        /// <summary>
        /// Unlike the payment, claim and claim line arrays, this one, claimLevelAdjustment and
        /// paidclaimLinesAdjustment are used whole rather than split on a backslash. Their entries
        /// must therefore name the sheet columns directly, ignoring case, including any key column
        /// the import later uses to link rows.
        /// </summary>
        private DynamicArray providerAdjustment = null;
        private DynamicArray claimsNodes = null;
        private DynamicArray claimLevelAdjustment = null;
        private DynamicArray claimLinesNodes = null;
        private DynamicArray paidclaimLinesAdjustment = null;
        /// <summary>
        /// Last type, "P" or "T", passed to OpenConnection. A call with a different type closes the
        /// current connection before reopening it, and a call with the same type reuses the
        /// connection while it is open.
        /// </summary>
        string ConnectionType;

        #region Constructor

        /// <summary>
        /// Builds the Database835 instance whose CurrentConnection and provider are shared by every
        /// schema read, insert and delete of this object, and loads all setup lists before any
        /// import runs.
        /// </summary>
        public Import835()
        {   
            ClearImportData();
            _db = new Database835();
            _reg = Registry835.GetRegistryWrapper();
            // Each registry key names the setup list for one sheet level; the order of these six
            // lookups matches the six tables created by every reader.
            paymentNodes = _reg.GetFieldInArray("PaymentNodesFieldsImport");
            providerAdjustment = _reg.GetFieldInArray("ProviderLevelAdjustmentFieldsImport");
            claimsNodes = _reg.GetFieldInArray("ClaimNodesFieldsImport");
            claimLevelAdjustment = _reg.GetFieldInArray("ClaimLevelAdjustmentFieldsImport");
            claimLinesNodes = _reg.GetFieldInArray("ClaimLinesNodesFieldsImport");
            paidclaimLinesAdjustment = _reg.GetFieldInArray("LineLevelAdjustmentFieldsImport");
        }
        #endregion


        #region Constants


        /// <summary>
        /// Defines keyword for payment
        /// </summary>
        private const string PREFIX_EDI_CLAIMPAYMENT = "#EDI_ClaimPayment#";

        /// <summary>
        /// Defines keyword for provider adjustment
        /// </summary>
        private const string PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT = "#EDI_ProviderLevelAdjustments#";

        /// <summary>
        /// Defines keyword for claims
        /// </summary>
        private const string PREFIX_EDI_PAIDCLAIMS = "#EDI_PaidClaims#";

        /// <summary>
        /// Defines keyword for claim level adjustments
        /// </summary>
        private const string PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT = "#EDI_ClaimLevelAdjustments#";

        /// <summary>
        /// Like the markers above, these texts in column 1 of a CSV or single-sheet row pick the
        /// table the row belongs to. A cell holding exactly one of the six markers is never stored
        /// as a header name or a data value.
        /// </summary>
        private const string PREFIX_EDI_PAIDCLAIMLINES = "#EDI_PaidClaimLines#";
        private const string PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT = "#EDI_PaidClaimLineAdj#";
        #region "DB Table Name"
        /// <summary>
        /// Database table names used both for the schema checks and, by string concatenation, in
        /// the insert, identity and delete statements. Their order here follows the parent-to-child
        /// order of the inserts.
        /// </summary>
        private const string TABLE_PAYMENT = "EDI_ClaimPayment";
        private const string TABLE_PROVIDER_ADJUSTMENT = "EDI_ProviderLevelAdjustments";
        private const string TABLE_CLAIM_NODE = "EDI_PaidClaims";
        private const string TABLE_CLAIM_LEVEL_ADJUSTMENT = "EDI_ClaimLevelAdjustments";
        private const string TABLE_CLAIM_LINE_NODES = "EDI_PaidClaimLines";
        private const string TABLE_PAID_CLAIM_LINE_ADJUSTMENT = "EDI_PaidClaimLineAdj";

        #endregion

        #region "Import Column Name"
        /// <summary>
        /// Defines column name for error message
        /// </summary>
        private const string ERROR_MESSAGE = "Import_ErrorMessage";

        /// <summary>
        /// Defines column name for status
        /// </summary>
        private const string STATUS_COLUMN = "Import_Status";

        /// <summary>
        /// Sheet key columns that hold file keys rather than database values: the schema check
        /// skips both in any letter case. PaymentID is left out of the payment insert and rewritten
        /// to the new payment id in children. LineId is left out of the claim line insert and
        /// rewritten to the new line id in line adjustments.
        /// </summary>
        private const string PaymentId = "PaymentID";
        private const string LineId = "LineId";
        #endregion
        #region "Registry Key"
        /// <summary>
        /// Registry entry name whose value the private ImportData turns into a dictionary of
        /// default values keyed by column name, used only to fill blank cells.
        /// </summary>
        private const string DEFAULT_KEY_VALUE = "DefaultkeyValue";
        #endregion
        /// <summary>
        /// Defines keyword for row success
        /// </summary>
        private const string ROW_PROCESS_SUCCESS = "Success";

        /// <summary>
        /// Defines keyword for row failed
        /// </summary>
        private const string ROW_PROCESS_FAILED = "Failed";

        /// <summary>
        /// Defines keyword for path separator
        /// </summary>
        private const string PathSeparator = "\\";
        #endregion

        #region "Public Variables"
        /// <summary>
        /// Counts of payment rows whose Import_Status ended as Success or Failed. They are set only
        /// at the end of the private ImportData, so an import that stops earlier leaves the
        /// previous run's values.
        /// </summary>
        public int TotalNoOfSuccessClaims;
        public int TotalNoOfFailClaims;
        private List<string> lstNewClaimId = new List<string>();
        #endregion
        #region "Import Data Code"

        /// <summary>
        /// Imports data from excel file
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="IsSingleSheet">is file single sheet or multiple sheet</param>
        /// <param name="IsValidateDataBeforeSave">validate data before save</param>
        /// <param name="IsFromWindow">is call from windows or not</param>
        /// <param name="isLiveConnection">live connection</param>
        /// <param name="errormessage">error message</param>
        public bool ImportData(string filePath, bool IsSingleSheet, bool IsValidateDataBeforeSave, bool IsFromWindow, bool isLiveConnection, out string errormessage)
        {
            // Run settings are logged before any check, so every attempt, including one rejected
            // below, leaves a record of its flags in the log.
            Log835.GetLog().LogEvent("----------------------------------------------------------------------------");
            Log835.GetLog().LogEvent("                          Import Process Start                              ");
            Log835.GetLog().LogEvent("----------------------------------------------------------------------------");
            // Only the file name, not the folder path, goes into the log.
            Log835.GetLog().LogEvent("File '" + Path.GetFileName(filePath) + "' processing started at " + DateTime.Now.ToString());
            Log835.GetLog().LogEvent("\t IsSingleSheet:" + IsSingleSheet.ToString());
            Log835.GetLog().LogEvent("\t IsValidateDataBeforeSave:" + IsValidateDataBeforeSave.ToString());
            Log835.GetLog().LogEvent("\t IsFromWindow:" + IsFromWindow.ToString());
            Log835.GetLog().LogEvent("\t IsLiveConnection:" + isLiveConnection.ToString());
            ClearImportData();
            // The finally block puts the cursor back, and it also runs for each early return
            // inside the try, so no exit path leaves the wait cursor showing.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (String.IsNullOrEmpty(filePath))
                {
                    errormessage = "Please select file to import";
                    Log835.GetLog().LogEvent("\t Please select file to import");
                    return false;
                }

                // Without payment setup fields there is nothing to match the sheet against, so the
                // import stops here. The other five arrays are not tested; an empty one just
                // yields an empty field list, which then requires an empty table in the sheet.
                if (paymentNodes == null || paymentNodes.Count() == 0)
                {
                    errormessage = "Please verify excel import setup to import";
                    Log835.GetLog().LogEvent("\t Please verify excel import setup to import");
                    return false;
                }

                #region "Get Set up fiels to validate excel column"
                List<string> paymentFields = new List<string>();
                // Payment, claim and claim line entries hold a path with a backslash, and only the
                // part after the first backslash, upper-cased, is kept. For example
                // "Payment\CheckNo" gives "CHECKNO" and "A\B\C" gives "B\C". An entry with no
                // backslash is skipped, so it counts neither toward required columns nor the
                // column count check.
                for (int indexColumn = 1; indexColumn <= paymentNodes.Count(); indexColumn++)
                {
                    string[] splitArray = paymentNodes.Value(indexColumn, 1).StringValue.Split(new string[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (splitArray.Length > 1)
                    {
                        paymentFields.Add(Convert.ToString(splitArray[1]).ToUpper());
                    }
                }

                List<string> providerAdjustmentFields = new List<string>();
                // Adjustment entries are only upper-cased, so the whole entry text must equal a
                // sheet header, ignoring case, to pass the later column checks.
                for (int indexColumn = 1; indexColumn <= providerAdjustment.Count(); indexColumn++)
                {
                    string temp = providerAdjustment.Value(indexColumn, 1).StringValue;
                    providerAdjustmentFields.Add(temp.ToUpper());
                }
                List<string> claimsFields = new List<string>();
                for (int indexColumn = 1; indexColumn <= claimsNodes.Count(); indexColumn++)
                {
                    string[] splitArray = claimsNodes.Value(indexColumn, 1).StringValue.Split(new string[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (splitArray.Length > 1)
                    {
                        claimsFields.Add(Convert.ToString(splitArray[1]).ToUpper());
                    }
                }

                List<string> claimLevelAdjustmentFields = new List<string>();
                for (int indexColumn = 1; indexColumn <= claimLevelAdjustment.Count(); indexColumn++)
                {
                    string temp = claimLevelAdjustment.Value(indexColumn, 1).StringValue;
                    claimLevelAdjustmentFields.Add(temp.ToUpper());
                }

                // Claim line entries follow the same backslash rule as the payment and claim
                // entries above.
                List<string> claimLinesFields = new List<string>();
                for (int indexColumn = 1; indexColumn <= claimLinesNodes.Count(); indexColumn++)
                {
                    string[] splitArray = claimLinesNodes.Value(indexColumn, 1).StringValue.Split(new string[] { PathSeparator }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (splitArray.Length > 1)
                    {
                        claimLinesFields.Add(Convert.ToString(splitArray[1]).ToUpper());
                    }
                }
                List<string> claimLineAdjustmentFields = new List<string>();
                for (int indexColumn = 1; indexColumn <= paidclaimLinesAdjustment.Count(); indexColumn++)
                {
                    string temp = paidclaimLinesAdjustment.Value(indexColumn, 1).StringValue;
                    claimLineAdjustmentFields.Add(temp.ToUpper());
                }
                #endregion
                DataSet dataSet = null;

                // The extension alone picks the reader: ".csv" in any letter case goes to the text
                // reader. Anything else is opened as a workbook, read either as one sheet with row
                // markers or as one sheet per table.
                if (Path.GetExtension(filePath).ToLower() == ".csv")
                {
                    dataSet = ReadCSVFile(filePath);
                }
                else
                {
                    if (IsSingleSheet)
                    {
                        dataSet = ReadExcelSingleSheetFile(filePath);
                    }
                    else
                    {
                        dataSet = ReadExcelFile(filePath);
                    }
                }
                // A null set comes from a CSV or single-sheet file with a data row whose column 1
                // is not a known marker, or from the multi-sheet reader after it has shown its own
                // error box. Other reader exceptions skip this test and reach the catch below.
                if (dataSet == null)
                {                    
                    Log835.GetLog().LogEvent("\t Fail to read data");
                    errormessage = "You have selected invalid data file, Please check and try again.";
                    return false;
                }
                // All six tables exist whichever reader ran, because each reader adds them by name
                // before reading. These lookups therefore return tables even when the file had no
                // rows or header for them.
                DataTable dtPayment = dataSet.Tables["Payment"];
                DataTable dtProviderAdjustment = dataSet.Tables["ProviderAdjustment"];
                DataTable dtPaidClaims = dataSet.Tables["PaidClaims"];
                DataTable dtClaimLevelAdjustment = dataSet.Tables["ClaimLevelAdjustment"];
                DataTable dtPaidClaimLine = dataSet.Tables["PaidClaimLine"];
                DataTable dtPaidClaimLineAdjustment = dataSet.Tables["PaidClaimLineAdjustment"];
                // Rows whose fields are all DBNull or blank text are dropped by copying the other
                // rows into a new table with the same columns. If a table has rows but all are
                // blank, CopyToDataTable throws because it gets no rows, and the catch below
                // reports that message. The Rows.Count test keeps a table with no rows at all away
                // from CopyToDataTable, which would throw for it too.
                if (dtPayment.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtPayment.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    // The filtered copy replaces the original under the same name. Every later
                    // lookup is by name, so its new position at the end of the collection does not
                    // matter.
                    dtRemovedEmptyRow.TableName = "Payment";
                    dataSet.Tables.Remove("Payment");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                if (dtProviderAdjustment.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtProviderAdjustment.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    dtRemovedEmptyRow.TableName = "ProviderAdjustment";
                    dataSet.Tables.Remove("ProviderAdjustment");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                if (dtPaidClaims.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtPaidClaims.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    dtRemovedEmptyRow.TableName = "PaidClaims";
                    dataSet.Tables.Remove("PaidClaims");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                if (dtClaimLevelAdjustment.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtClaimLevelAdjustment.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    dtRemovedEmptyRow.TableName = "ClaimLevelAdjustment";
                    dataSet.Tables.Remove("ClaimLevelAdjustment");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                if (dtPaidClaimLine.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtPaidClaimLine.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    dtRemovedEmptyRow.TableName = "PaidClaimLine";
                    dataSet.Tables.Remove("PaidClaimLine");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                if (dtPaidClaimLineAdjustment.Rows.Count > 0)
                {
                    DataTable dtRemovedEmptyRow = dtPaidClaimLineAdjustment.Rows.Cast<DataRow>().
                            Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();
                    dtRemovedEmptyRow.TableName = "PaidClaimLineAdjustment";
                    dataSet.Tables.Remove("PaidClaimLineAdjustment");
                    dataSet.Tables.Add(dtRemovedEmptyRow);
                }
                // A payment table that never had rows skipped the blank-row filter and is caught
                // here; without payment rows there is nothing to anchor the child tables.
                if (dataSet.Tables["Payment"].Rows.Count == 0)
                {                   
                    Log835.GetLog().LogEvent("\t No record found to import or having invalid data, Please check data");
                    errormessage = "No record found to import or having invalid data, Please check data.";
                    return false;
                }

                // Structure checks run in order: sheet headers against the setup lists, then
                // against the database tables. Each stage logs its details itself and hands back
                // only a short message.
                if (!ValidateExcelFields(dataSet, paymentFields, providerAdjustmentFields, claimsFields, claimLevelAdjustmentFields, claimLinesFields, claimLineAdjustmentFields))
                {                    
                    Log835.GetLog().LogEvent("\t Selected file has invalid fields.");
                    errormessage = "Selected file has invalid fields.";
                    return false;
                }
                #region "Validation on Excel column not exists in Table"
                // All six tables are checked before deciding, so one run reports every missing
                // column across tables rather than stopping at the first one. A failed connection
                // adds one message for each table that has columns.
                List<string> lstErrorMessage = new List<string>();
                ValidateExcelColumnExistsInDB(dataSet.Tables["Payment"], TABLE_PAYMENT, isLiveConnection, ref lstErrorMessage);
                ValidateExcelColumnExistsInDB(dataSet.Tables["ProviderAdjustment"], TABLE_PROVIDER_ADJUSTMENT, isLiveConnection, ref lstErrorMessage);
                ValidateExcelColumnExistsInDB(dataSet.Tables["PaidClaims"], TABLE_CLAIM_NODE, isLiveConnection, ref lstErrorMessage);
                ValidateExcelColumnExistsInDB(dataSet.Tables["ClaimLevelAdjustment"], TABLE_CLAIM_LEVEL_ADJUSTMENT, isLiveConnection, ref lstErrorMessage);
                ValidateExcelColumnExistsInDB(dataSet.Tables["PaidClaimLine"], TABLE_CLAIM_LINE_NODES, isLiveConnection, ref lstErrorMessage);
                ValidateExcelColumnExistsInDB(dataSet.Tables["PaidClaimLineAdjustment"], TABLE_PAID_CLAIM_LINE_ADJUSTMENT, isLiveConnection, ref lstErrorMessage);
                // Any message stops the import; the detailed list goes to the log, and the caller
                // only receives a general text.
                if (lstErrorMessage.Count > 0)
                {
                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                    Log835.GetLog().LogEvent("\t \t BELOW COLUMN NOT EXISTS IN DATABASE TABLE");
                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                    foreach (string eMessage in lstErrorMessage)
                    {
                        Log835.GetLog().LogEvent("\t " + eMessage);
                    }
                    Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                    errormessage = "Some column not exists in databae.";
                    return false;
                }
                #endregion
                #region validate Data Before Save   
                // With validation on, each table with rows gets Import_ErrorMessage and
                // Import_Status columns, so ValidateDataBeforeSave can mark rows and
                // CheckErrorExists can read those marks later, one payment at a time.
                if (IsValidateDataBeforeSave)
                {
                    // The list stays empty, so no column is left out of the value checks.
                    List<string> excludedFields = new List<string>();
                    DataTable dt = dataSet.Tables["Payment"];
                    if (dt.Rows.Count > 0)
                    {
                        if (!dt.Columns.Contains(ERROR_MESSAGE))
                        {
                            dt.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dt.Columns.Contains(STATUS_COLUMN))
                        {
                            dt.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    DataTable dtPaymentAdjustment = dataSet.Tables["ProviderAdjustment"];
                    if (dtPaymentAdjustment.Rows.Count > 0)
                    {
                        if (!dtPaymentAdjustment.Columns.Contains(ERROR_MESSAGE))
                        {
                            dtPaymentAdjustment.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dtPaymentAdjustment.Columns.Contains(STATUS_COLUMN))
                        {
                            dtPaymentAdjustment.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    DataTable dtPaidClaim = dataSet.Tables["PaidClaims"];
                    if (dtPaidClaim.Rows.Count > 0)
                    {
                        if (!dtPaidClaim.Columns.Contains(ERROR_MESSAGE))
                        {
                            dtPaidClaim.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dtPaidClaim.Columns.Contains(STATUS_COLUMN))
                        {
                            dtPaidClaim.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    DataTable dtClaimLevel = dataSet.Tables["ClaimLevelAdjustment"];
                    if (dtClaimLevel.Rows.Count > 0)
                    {
                        if (!dtClaimLevel.Columns.Contains(ERROR_MESSAGE))
                        {
                            dtClaimLevel.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dtClaimLevel.Columns.Contains(STATUS_COLUMN))
                        {
                            dtClaimLevel.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    DataTable dtClaimLine = dataSet.Tables["PaidClaimLine"];
                    if (dtClaimLine.Rows.Count > 0)
                    {
                        if (!dtClaimLine.Columns.Contains(ERROR_MESSAGE))
                        {
                            dtClaimLine.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dtClaimLine.Columns.Contains(STATUS_COLUMN))
                        {
                            dtClaimLine.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    DataTable dtPaidLineAdjustment = dataSet.Tables["PaidClaimLineAdjustment"];
                    if (dtPaidLineAdjustment.Rows.Count > 0)
                    {
                        if (!dtPaidLineAdjustment.Columns.Contains(ERROR_MESSAGE))
                        {
                            dtPaidLineAdjustment.Columns.Add(ERROR_MESSAGE);
                        }
                        if (!dtPaidLineAdjustment.Columns.Contains(STATUS_COLUMN))
                        {
                            dtPaidLineAdjustment.Columns.Add(STATUS_COLUMN);
                        }
                    }
                    // The same table objects are removed and added back under their names. Later
                    // lookups are by name, so the added columns and contents carry through
                    // unchanged.
                    dataSet.Tables.Remove("Payment");
                    dataSet.Tables.Add(dt);
                    dataSet.Tables.Remove("ProviderAdjustment");
                    dataSet.Tables.Add(dtPaymentAdjustment);
                    dataSet.Tables.Remove("PaidClaims");
                    dataSet.Tables.Add(dtPaidClaim);
                    dataSet.Tables.Remove("ClaimLevelAdjustment");
                    dataSet.Tables.Add(dtClaimLevel);
                    dataSet.Tables.Remove("PaidClaimLine");
                    dataSet.Tables.Add(dtClaimLine);
                    dataSet.Tables.Remove("PaidClaimLineAdjustment");
                    dataSet.Tables.Add(dtPaidLineAdjustment);
                    // Each sheet table is checked against its own database table. Rows with
                    // problems get Failed and a message, while rows that pass keep an empty
                    // status, which the per-payment check treats as having no error.
                    ValidateDataBeforeSave(dataSet.Tables["Payment"], TABLE_PAYMENT, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                    ValidateDataBeforeSave(dataSet.Tables["ProviderAdjustment"], TABLE_PROVIDER_ADJUSTMENT, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                    ValidateDataBeforeSave(dataSet.Tables["PaidClaims"], TABLE_CLAIM_NODE, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                    ValidateDataBeforeSave(dataSet.Tables["ClaimLevelAdjustment"], TABLE_CLAIM_LEVEL_ADJUSTMENT, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                    ValidateDataBeforeSave(dataSet.Tables["PaidClaimLine"], TABLE_CLAIM_LINE_NODES, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                    ValidateDataBeforeSave(dataSet.Tables["PaidClaimLineAdjustment"], TABLE_PAID_CLAIM_LINE_ADJUSTMENT, ERROR_MESSAGE, STATUS_COLUMN, excludedFields, isLiveConnection);
                }
                #endregion
                Log835.GetLog().LogEvent("\t Start Import Data");
                // The private overload opens the connection, fills defaults, inserts rows and sets
                // errormessage: empty when it ran to the end, or a connection message. Per-row
                // outcomes stay in the status columns of dataSet.
                ImportData(dataSet, IsValidateDataBeforeSave, filePath, ref lstNewClaimId, isLiveConnection, out errormessage);
                Log835.GetLog().LogEvent("\t End Import Data");
                // The status form appears only for a run started from the window and only when the
                // private import reported no error. It is given the whole DataSet, including the
                // added status and error columns.
                if (String.IsNullOrEmpty(errormessage))
                {
                    if (IsFromWindow)
                    {
                        HIPAAMessageBox.ShowInformation("Data import process has completed", "Process Status");
                        Frm835ExcelImportStatus frm835ExcelImportStatus = new Frm835ExcelImportStatus(dataSet);
                        frm835ExcelImportStatus.ShowDialog();
                        frm835ExcelImportStatus.FormClosed += (s1, e1) =>
                        {
                        };
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from reading, checking or importing ends the run here, with the
                // exception's message passed back as errormessage.
                Log835.GetLog().LogEvent("\t ERROR OCCUR");
                Log835.GetLog().LogEvent("\t ERROR: " + e.Message);
                errormessage = e.Message;
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            }
            // True only when the private import left errormessage empty; failed payment rows alone
            // do not make this false.
            if (String.IsNullOrEmpty(errormessage))
            {
                return true;
            }
            return false;
        }

        #region "Read Excel file code"

        /// <summary>
        /// Read CSV file
        /// </summary>
        /// <param name="filePath">file path of excel file</param>
        /// <returns>Dataset</returns>
        private DataSet ReadCSVFile(string filePath)
        {
            // The six tables are created in a fixed order, so table index 0 to 5 matches header
            // rows 1 to 6 below. Row 1 names the Payment columns, row 2 the ProviderAdjustment
            // columns, and so on up to row 6 for PaidClaimLineAdjustment.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add("Payment");
            dataSet.Tables.Add("ProviderAdjustment");
            dataSet.Tables.Add("PaidClaims");
            dataSet.Tables.Add("ClaimLevelAdjustment");
            dataSet.Tables.Add("PaidClaimLine");
            dataSet.Tables.Add("PaidClaimLineAdjustment");

            DataTable dataTablePayment = dataSet.Tables[0];
            DataTable dataTableProviderAdjustment = dataSet.Tables[1];
            DataTable dataTablePaidClaims = dataSet.Tables[2];
            DataTable dataTableClaimLevelAdjustment = dataSet.Tables[3];
            DataTable dataTablePaidClaimLine = dataSet.Tables[4];
            DataTable dataTablePaidClaimLineAdjustment = dataSet.Tables[5];

            // Text is parsed with a copy of the thread's culture whose short date pattern is
            // dd-MM-yyyy and whose decimal separator is a comma. Fields are split on commas, and
            // double quotes enclose quoted fields. The copy is a new CultureInfo, so changing it
            // leaves the thread culture untouched.
            var format = new OfficeOpenXml.ExcelTextFormat();
            format.Delimiter = ',';
            format.Culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
            format.TextQualifier = '"';
            format.Culture.DateTimeFormat.ShortDatePattern = "dd-MM-yyyy";
            format.Culture.NumberFormat.NumberDecimalSeparator = ",";
            format.Encoding = new System.Text.UTF8Encoding();

            var m_Source = new FileInfo(filePath);
            using (var excelPackage = new ExcelPackage())
            {
                // The worksheet exists only in memory inside the using block and is never saved;
                // it only gives the text rows and cells by 1-based index.
                var worksheet = excelPackage.Workbook.Worksheets.Add("Sheet 1");
                var range = worksheet.Cells["A1"].LoadFromText(m_Source, format);
                // Dimension.End gives the last used row and column. Columns are walked up to the
                // widest row, so a shorter row just has null cells at its end.
                var totalColumn = worksheet.Dimension.End.Column;
                var totalRows = worksheet.Dimension.End.Row;
                for (int rw = 1; rw <= totalRows; rw++)
                {
                    // A row with an empty first cell is skipped entirely, header rows included.
                    // Each header row is expected to carry its marker in column 1, which is
                    // skipped as a column name, so the names start at column 2.
                    var firstColumnValue = Convert.ToString(worksheet.Cells[rw, 1].Value).Trim();
                    if (!String.IsNullOrEmpty(firstColumnValue))
                    {
                        DataRow dataRow = null;
                        // From row 7 on, column 1 must be one of the six markers, and it picks the
                        // table that gets a new row. Any other non-empty text there makes the
                        // whole read return null, which the caller reports as an invalid file.
                        if (rw > 6)
                        {
                            if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                dataRow = dataTablePayment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                dataRow = dataTableProviderAdjustment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                dataRow = dataTablePaidClaims.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                dataRow = dataTableClaimLevelAdjustment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                dataRow = dataTablePaidClaimLine.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                dataRow = dataTablePaidClaimLineAdjustment.NewRow();
                            }
                            if (dataRow == null)
                            {
                                return null;
                            }
                        }
                        for (int cl = 1; cl <= totalColumn; cl++)
                        {
                            if (worksheet.Cells[rw, cl].Value != null)
                            {
                                string value = string.Empty;
                                // Cells the loader typed as DateTime are turned back into text as
                                // short dates in the thread's current culture, not the parsing
                                // culture. A conversion error leaves the value empty, so that cell
                                // is then skipped.
                                if (worksheet.Cells[rw, cl].Value.GetType().Name == "DateTime")
                                {
                                    try
                                    {
                                        string dateValue = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                        if (!string.IsNullOrEmpty(dateValue) && Convert.ToString(dateValue).Trim().ToUpper() != "NULL")
                                            value = Convert.ToDateTime(dateValue).ToShortDateString();
                                    }
                                    catch
                                    {

                                    }
                                }
                                else
                                {
                                    value = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                }
                                // Empty values and marker texts are never stored. An empty data
                                // cell leaves the row field DBNull, and the marker in column 1
                                // never becomes data.
                                if (!String.IsNullOrEmpty(value) &&
                                    value != PREFIX_EDI_CLAIMPAYMENT
                                    && value != PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT
                                    && value != PREFIX_EDI_PAIDCLAIMS
                                    && value != PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT
                                    && value != PREFIX_EDI_PAIDCLAIMLINES
                                    && value != PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT
                                    )
                                {
                                    // Rows 1 to 6 are header rows, and each non-empty cell adds a
                                    // column to that row's table from left to right. Empty header
                                    // cells are skipped, so the data positions below line up with
                                    // the header only when the names run from column 2 with no
                                    // gaps.
                                    if (rw == 1)
                                    {
                                        dataTablePayment.Columns.Add(value);
                                    }
                                    else if (rw == 2)
                                    {
                                        dataTableProviderAdjustment.Columns.Add(value);
                                    }
                                    else if (rw == 3)
                                    {
                                        dataTablePaidClaims.Columns.Add(value);
                                    }
                                    else if (rw == 4)
                                    {
                                        dataTableClaimLevelAdjustment.Columns.Add(value);
                                    }
                                    else if (rw == 5)
                                    {
                                        dataTablePaidClaimLine.Columns.Add(value);
                                    }
                                    else if (rw == 6)
                                    {
                                        dataTablePaidClaimLineAdjustment.Columns.Add(value);
                                    }
                                    else
                                    {
                                        // Data in column cl goes to field cl - 2, since column 1
                                        // holds the marker and fields count from 0. Column 2 fills
                                        // field 0 and column 5 fills field 3. A cell past the
                                        // table's column count is dropped.
                                        int currentIndex = cl - 2;
                                        if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                                        {
                                            if (currentIndex < dataTablePayment.Columns.Count)
                                            {
                                                // The text NULL, in any letter case, is stored as
                                                // null rather than as the literal word.
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTableProviderAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                                        {
                                            if (currentIndex < dataTablePaidClaims.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTableClaimLevelAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                                        {
                                            if (currentIndex < dataTablePaidClaimLine.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTablePaidClaimLineAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Rows are added only from row 7 on, because header rows never create a
                        // DataRow. A table with no columns gives an empty ItemArray, so its rows
                        // are dropped. The six markers differ, so only one of the checks below can
                        // match.
                        if (dataRow != null && dataRow.ItemArray.Length > 0)
                        {
                            if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                dataTablePayment.Rows.Add(dataRow);
                            }
                            if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                dataTableProviderAdjustment.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                dataTablePaidClaims.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                dataTableClaimLevelAdjustment.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                dataTablePaidClaimLine.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                dataTablePaidClaimLineAdjustment.Rows.Add(dataRow);
                            }
                        }
                    }
                }
            }

            // Tables whose header row was missing or empty come back with no columns, and tables
            // with headers but no data rows come back empty.
            return dataSet;
        }

        /// <summary>
        /// Read single sheet for excel file
        /// </summary>
        /// <param name="filePath">File path of excel file</param>
        /// <returns>DataSet</returns>
        private DataSet ReadExcelSingleSheetFile(string filePath)
        {
            // Reads the first worksheet of a workbook laid out like the CSV file: six header rows,
            // then marker-led data rows. The workbook's own cell types are kept, so only cells
            // whose value comes back as a DateTime go through the date conversion.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add("Payment");
            dataSet.Tables.Add("ProviderAdjustment");
            dataSet.Tables.Add("PaidClaims");
            dataSet.Tables.Add("ClaimLevelAdjustment");
            dataSet.Tables.Add("PaidClaimLine");
            dataSet.Tables.Add("PaidClaimLineAdjustment");

            DataTable dataTablePayment = dataSet.Tables[0];
            DataTable dataTableProviderAdjustment = dataSet.Tables[1];
            DataTable dataTablePaidClaims = dataSet.Tables[2];
            DataTable dataTableClaimLevelAdjustment = dataSet.Tables[3];
            DataTable dataTablePaidClaimLine = dataSet.Tables[4];
            DataTable dataTablePaidClaimLineAdjustment = dataSet.Tables[5];
            // The workbook is opened from disk and disposed when reading ends. Values are copied
            // into the DataSet as text, so nothing refers to the package afterwards.
            using (var excelPackage = new ExcelPackage(new FileInfo(filePath)))
            {
                // Worksheets is indexed from 1 here, so this is the first sheet and any later
                // sheets are ignored.
                var worksheet = excelPackage.Workbook.Worksheets[1];
                // This method has no catch of its own. A sheet without a used range or a repeated
                // header name throws out to the public ImportData's catch, unlike the multi-sheet
                // reader.
                var totalColumn = worksheet.Dimension.End.Column;
                var totalRows = worksheet.Dimension.End.Row;
                for (int rw = 1; rw <= totalRows; rw++)
                {
                    // As in the CSV reader, a row with an empty first cell is skipped, even among
                    // rows 1 to 6, and then its table gets no columns.
                    var firstColumnValue = Convert.ToString(worksheet.Cells[rw, 1].Value).Trim();
                    if (!String.IsNullOrEmpty(firstColumnValue))
                    {
                        DataRow dataRow = null;
                        // A data row whose column 1 is not a marker aborts the whole read with
                        // null, not just that row.
                        if (rw > 6)
                        {
                            if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                dataRow = dataTablePayment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                dataRow = dataTableProviderAdjustment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                dataRow = dataTablePaidClaims.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                dataRow = dataTableClaimLevelAdjustment.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                dataRow = dataTablePaidClaimLine.NewRow();
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                dataRow = dataTablePaidClaimLineAdjustment.NewRow();
                            }
                            if (dataRow == null)
                            {
                                return null;
                            }
                        }
                        for (int cl = 1; cl <= totalColumn; cl++)
                        {
                            if (worksheet.Cells[rw, cl].Value != null)
                            {
                                string value = string.Empty;
                                if (worksheet.Cells[rw, cl].Value.GetType().Name == "DateTime")
                                {
                                    // A date that fails to convert leaves the value empty, so the
                                    // cell is skipped like a blank one.
                                    string dateValue = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                    if (!string.IsNullOrEmpty(dateValue) && Convert.ToString(dateValue).Trim().ToUpper() != "NULL")
                                    {
                                        try
                                        {
                                            value = Convert.ToDateTime(dateValue).ToShortDateString();

                                        }
                                        catch
                                        {
                                        }                                      
                                    }                                       
                                }
                                else
                                {
                                    // Other values keep the text their ToString gives, trimmed, so
                                    // numbers come through in the current culture's format.
                                    value = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                }
                                if (!String.IsNullOrEmpty(value) &&
                                    value != PREFIX_EDI_CLAIMPAYMENT
                                    && value != PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT
                                    && value != PREFIX_EDI_PAIDCLAIMS
                                    && value != PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT
                                    && value != PREFIX_EDI_PAIDCLAIMLINES
                                    && value != PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT
                                    )
                                {
                                    // Header rows map to tables in the same order as in
                                    // ReadCSVFile: row 1 Payment through row 6
                                    // PaidClaimLineAdjustment.
                                    if (rw == 1)
                                    {
                                        dataTablePayment.Columns.Add(value);
                                    }
                                    else if (rw == 2)
                                    {
                                        dataTableProviderAdjustment.Columns.Add(value);
                                    }
                                    else if (rw == 3)
                                    {
                                        dataTablePaidClaims.Columns.Add(value);
                                    }
                                    else if (rw == 4)
                                    {
                                        dataTableClaimLevelAdjustment.Columns.Add(value);
                                    }
                                    else if (rw == 5)
                                    {
                                        dataTablePaidClaimLine.Columns.Add(value);
                                    }
                                    else if (rw == 6)
                                    {
                                        dataTablePaidClaimLineAdjustment.Columns.Add(value);
                                    }
                                    else
                                    {
                                        // Column 1 holds the marker, so column cl fills field cl -
                                        // 2. For a table with 3 columns, columns 2 to 4 fill
                                        // fields 0 to 2 and anything from column 5 on is ignored.
                                        int currentIndex = cl - 2;
                                        if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                                        {
                                            if (currentIndex < dataTablePayment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTableProviderAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                                        {
                                            if (currentIndex < dataTablePaidClaims.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTableClaimLevelAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                                        {
                                            if (currentIndex < dataTablePaidClaimLine.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                        else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                                        {
                                            if (currentIndex < dataTablePaidClaimLineAdjustment.Columns.Count)
                                            {
                                                dataRow[currentIndex] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A marker row is added even when all its data cells were blank; such rows
                        // are dropped later by the blank-row filter in ImportData.
                        if (dataRow != null && dataRow.ItemArray.Length > 0)
                        {
                            if (firstColumnValue == PREFIX_EDI_CLAIMPAYMENT)
                            {
                                dataTablePayment.Rows.Add(dataRow);
                            }
                            if (firstColumnValue == PREFIX_EDI_PROVIDER_LEVEL_ADJUSTMENT)
                            {
                                dataTableProviderAdjustment.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMS)
                            {
                                dataTablePaidClaims.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_CLAIM_LEVEL_ADJUSTMENT)
                            {
                                dataTableClaimLevelAdjustment.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAIDCLAIMLINES)
                            {
                                dataTablePaidClaimLine.Rows.Add(dataRow);
                            }
                            else if (firstColumnValue == PREFIX_EDI_PAID_CLAIM_LINE_ADJUSTMENT)
                            {
                                dataTablePaidClaimLineAdjustment.Rows.Add(dataRow);
                            }
                        }
                    }
                }
            }
            return dataSet;
        }
        /// <summary>
        /// Read Excel file
        /// </summary>
        /// <param name="filepath">file path</param>
        /// <returns>Dataset</returns>
        private DataSet ReadExcelFile(string filepath)
        {
            // Multi-sheet layout: sheet n fills table n - 1, so sheets must come in the order
            // Payment, ProviderAdjustment, PaidClaims, ClaimLevelAdjustment, PaidClaimLine,
            // PaidClaimLineAdjustment. Each sheet's row 1 is its header and every later row is
            // data, with no marker column.
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add("Payment");
            dataSet.Tables.Add("ProviderAdjustment");
            dataSet.Tables.Add("PaidClaims");
            dataSet.Tables.Add("ClaimLevelAdjustment");          
            dataSet.Tables.Add("PaidClaimLine");
            dataSet.Tables.Add("PaidClaimLineAdjustment");
          
            try
            {
                using (var excelPackage = new ExcelPackage(new FileInfo(filepath)))
                {
                    // With more than six sheets, Tables[6] throws on the seventh, which the catch
                    // turns into an error box and a null result. Fewer sheets leave the remaining
                    // tables without columns or rows.
                    var NoOfSheet = excelPackage.Workbook.Worksheets.Count();
                    for (int pkgsheet = 1; pkgsheet <= NoOfSheet; pkgsheet++)
                    {
                        // The table is chosen by position, not by sheet name, so renaming a sheet
                        // changes nothing but reordering sheets sends their data into a different
                        // table.
                        DataTable dt = dataSet.Tables[pkgsheet - 1];
                        var worksheet = excelPackage.Workbook.Worksheets[pkgsheet];
                        // A sheet with no used range has no Dimension and is skipped, leaving its
                        // table with no columns.
                        if (worksheet.Dimension != null)
                        {
                            int totalColumn = worksheet.Dimension.End.Column;
                            int totalRows = worksheet.Dimension.End.Row;
                            for (int rw = 1; rw <= totalRows; rw++)
                            {
                                if (rw == 1)
                                {
                                    // Every header cell becomes a column, empty or not, trimmed
                                    // but not upper-cased. A repeated name makes Columns.Add throw
                                    // and ends the read through the catch below.
                                    for (int cl = 1; cl <= totalColumn; cl++)
                                    {
                                        string value = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                        dt.Columns.Add(value);
                                    }
                                }
                                else
                                {
                                    // Every row after the header is added, blank or not, and blank
                                    // rows are removed later by ImportData. Column cl maps to
                                    // field cl - 1 because there is no marker column.
                                    DataRow dataRow = dt.NewRow();
                                    for (int cl = 1; cl <= totalColumn; cl++)
                                    {
                                        if (worksheet.Cells[rw, cl].Value != null)
                                        {
                                            // A date cell that converts is stored as a short date
                                            // string in the thread culture. The text NULL and a
                                            // failed conversion both leave the field DBNull.
                                            if (worksheet.Cells[rw, cl].Value.GetType().Name == "DateTime")
                                            {
                                                try
                                                {
                                                    var temp = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                                    if (!string.IsNullOrEmpty(temp) && Convert.ToString(temp).Trim().ToUpper() != "NULL")
                                                        dataRow[cl - 1] = Convert.ToDateTime(temp).ToShortDateString();

                                                }
                                                catch
                                                {

                                                }
                                            }
                                            else
                                            {
                                                //Get cell value
                                                var value = worksheet.Cells[rw, cl].Value?.ToString().Trim();
                                                // Non-empty text other than NULL is stored trimmed;
                                                // NULL in any letter case becomes null.
                                                dataRow[cl - 1] = String.IsNullOrEmpty(value) || Convert.ToString(value).Trim().ToUpper() == "NULL" ? null : value;
                                            }
                                        }
                                    }
                                    dt.Rows.Add(dataRow);
                                }
                            }
                        }
                    }
                }
                return dataSet;
            }
            catch (Exception e)
            {
                // The error is shown here, and the caller then adds its own invalid-file message
                // because null is returned.
                HIPAAMessageBox.ShowError(e.Message, "Error");
                return null;
            }
        }
        #endregion

        #region "Validation"
        /// <summary>
        /// Validates excel column with entry point file
        /// </summary>
        /// <param name="dataSet">dataset</param>
        /// <param name="paymentFields">payment fields</param>
        /// <param name="providerAdjustmentFields">provider adjustment fields</param>
        /// <param name="claimsFields">claim fields</param>
        /// <param name="claimLevelAdjustmentFields">claim level adjustment fields</param>
        /// <returns>is excel correct</returns>
        private bool ValidateExcelFields(DataSet dataSet, List<string> paymentFields, List<string> providerAdjustmentFields, List<string> claimsFields, List<string> claimLevelAdjustmentFields,
                    List<string> claimLinesFields, List<string> claimLineAdjustmentFields)
        {
            // Payment check: the sheet may carry one column beyond the setup, PaymentId, which is
            // exempt from the setup lookup. With 10 setup paths the sheet must have exactly 11
            // columns, every other sheet column must be a setup field, and every setup field must
            // be in the sheet.
            DataTable dataTablePayment = dataSet.Tables["Payment"];
            List<string> excelPaymentFields = new List<string>();
            foreach (DataColumn dtPaymentColumn in dataTablePayment.Columns)
            {
                // Names are upper-cased on both sides before comparing, so header letter case does
                // not matter.
                excelPaymentFields.Add(Convert.ToString(dtPaymentColumn).ToUpper());
            }
            bool IsColumnCountSame = true;
            if (dataTablePayment.Columns.Count != paymentFields.Count + 1)
            {
                IsColumnCountSame = false;
            }
            bool IsSpreedSheetPaymentFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFound = new StringBuilder();
            foreach (DataColumn dtPaymentColumn in dataTablePayment.Columns)
            {
                if (!paymentFields.Contains(Convert.ToString(dtPaymentColumn.ColumnName).ToUpper()) && !dtPaymentColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase))
                {
                    sbColumnNoFound.Append(dtPaymentColumn.ColumnName + ",");
                    IsSpreedSheetPaymentFieldsExistsInSetup = false;
                }
            }
            bool IsSetupPaymentFieldExistsInSpreedSheet = true;
            StringBuilder sbpaymentColumnNoFoundInSpreedSheet = new StringBuilder();
            // The reverse direction catches a sheet with the right count but a wrong name: a sheet
            // with extra column X in place of setup field Y fails here for Y and above for X.
            foreach (string paymentColumn in paymentFields)
            {
                if (!excelPaymentFields.Contains(paymentColumn))
                {
                    IsSetupPaymentFieldExistsInSpreedSheet = false;
                    sbpaymentColumnNoFoundInSpreedSheet.Append(paymentColumn + ",");
                }
            }

            // Provider adjustment columns must match the setup list one to one. Count and names
            // are checked in both directions, and no key column is exempt, because this list is
            // not split on a backslash.
            DataTable dtPaymentAdjustment = dataSet.Tables["ProviderAdjustment"];
            List<string> excelProviderAdjustmentFields = new List<string>();
            foreach (DataColumn dtPaymentColumn in dtPaymentAdjustment.Columns)
            {
                excelProviderAdjustmentFields.Add(Convert.ToString(dtPaymentColumn).ToUpper());
            }
            bool IsProviderAdjustmentColumnCountSame = true;
            if (dtPaymentAdjustment.Columns.Count != providerAdjustmentFields.Count)
            {
                IsProviderAdjustmentColumnCountSame = false;
            }
            bool IsSpreedSheetProviderAdjustmentFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFoundProviderAdjustment = new StringBuilder();
            foreach (DataColumn dtColumn in dtPaymentAdjustment.Columns)
            {
                if (!providerAdjustmentFields.Contains(Convert.ToString(dtColumn.ColumnName).ToUpper()))
                {
                    sbColumnNoFoundProviderAdjustment.Append(dtColumn.ColumnName + ",");
                    IsSpreedSheetProviderAdjustmentFieldsExistsInSetup = false;
                }
            }
            bool IsSetupProviderAdjustmentFieldExistsInSpreedSheet = true;
            StringBuilder sbColumnNoFoundSetupProviderAdjustment = new StringBuilder();
            foreach (string provideradjColumn in providerAdjustmentFields)
            {
                if (!excelProviderAdjustmentFields.Contains(provideradjColumn))
                {
                    IsSetupProviderAdjustmentFieldExistsInSpreedSheet = false;
                    sbColumnNoFoundSetupProviderAdjustment.Append(provideradjColumn + ",");
                }
            }
            // Claim sheets may add two key columns, PaymentId linking to the payment row and Id
            // naming the claim for its children, so the count is the setup count plus 2. With 20
            // setup paths the sheet needs 22 columns.
            DataTable dtPaidClaims = dataSet.Tables["PaidClaims"];
            List<string> excelClaimFields = new List<string>();
            foreach (DataColumn dtPaidClaimColumn in dtPaidClaims.Columns)
            {
                excelClaimFields.Add(Convert.ToString(dtPaidClaimColumn).ToUpper());
            }
            bool IsClaimColumnCountSame = true;
            if (dtPaidClaims.Columns.Count != claimsFields.Count + 2)
            {
                IsClaimColumnCountSame = false;
            }
            bool IsSpreedSheetClaimFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFoundClaim = new StringBuilder();
            foreach (DataColumn dtColumn in dtPaidClaims.Columns)
            {
                // PaymentId and Id are exempt here in any letter case; every other claim column
                // must be a setup field.
                if (!claimsFields.Contains(Convert.ToString(dtColumn.ColumnName).ToUpper()) && !dtColumn.ColumnName.Equals("PaymentId", StringComparison.OrdinalIgnoreCase) && !dtColumn.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                {
                    sbColumnNoFoundClaim.Append(dtColumn.ColumnName + ",");
                    IsSpreedSheetClaimFieldsExistsInSetup = false;
                }
            }
            bool IS_SetupClaimFieldExistsInSpreedSheet = true;
            StringBuilder sbColumnNoFoundSetupClaim = new StringBuilder();
            foreach (string claimColumn in claimsFields)
            {
                if (!excelClaimFields.Contains(claimColumn))
                {
                    IS_SetupClaimFieldExistsInSpreedSheet = false;
                    sbColumnNoFoundSetupClaim.Append(claimColumn + ",");
                }
            }

            // Claim adjustment columns, like provider adjustment columns, must equal the whole
            // setup list. A ClaimId column, which the import uses to link these rows to their
            // claim, has to be part of that list to pass.
            DataTable dtClaimLevelAdjustment = dataSet.Tables["ClaimLevelAdjustment"];
            List<string> excelClaimLevelAdjustmentFields = new List<string>();
            foreach (DataColumn dtPaidClaimColumn in dtClaimLevelAdjustment.Columns)
            {
                excelClaimLevelAdjustmentFields.Add(Convert.ToString(dtPaidClaimColumn).ToUpper());
            }
            bool IsClaimLevelAdjustmentColumnCountSame = true;
            if (dtClaimLevelAdjustment.Columns.Count != claimLevelAdjustmentFields.Count)
            {
                IsClaimLevelAdjustmentColumnCountSame = false;
            }
            bool ISSpreedSheetClaimLevelAdjustmentFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFoundClaimLevel = new StringBuilder();
            foreach (DataColumn dtColumn in dtClaimLevelAdjustment.Columns)
            {
                if (!claimLevelAdjustmentFields.Contains(Convert.ToString(dtColumn.ColumnName).ToUpper()))
                {
                    sbColumnNoFoundClaimLevel.Append(dtColumn.ColumnName + ",");
                    ISSpreedSheetClaimLevelAdjustmentFieldsExistsInSetup = false;
                }
            }
            bool IS_SetupClaimLevelAdjustmentFieldExistsInSpreedSheet = true;
            StringBuilder sbColumnNoFoundSetupClaimLevel = new StringBuilder();
            foreach (string setupColumn in claimLevelAdjustmentFields)
            {
                if (!excelClaimLevelAdjustmentFields.Contains(setupColumn))
                {
                    IS_SetupClaimLevelAdjustmentFieldExistsInSpreedSheet = false;
                    sbColumnNoFoundSetupClaimLevel.Append(setupColumn + ",");
                }
            }
            // Claim line sheets may add ClaimId and LineId beyond the setup, so the count is the
            // setup count plus 2, the same allowance as for claims but with other key names.
            DataTable dtPaidClaimLine = dataSet.Tables["PaidClaimLine"];
            List<string> excelPaidClaimLineFields = new List<string>();
            foreach (DataColumn dtPaidClaimColumn in dtPaidClaimLine.Columns)
            {
                excelPaidClaimLineFields.Add(Convert.ToString(dtPaidClaimColumn).ToUpper());
            }
            bool IsPaidClaimLineColumnCountSame = true;
            if (dtPaidClaimLine.Columns.Count != claimLinesFields.Count + 2)
            {
                IsPaidClaimLineColumnCountSame = false;
            }
            bool ISSpreedShetClaimLineFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFoundClaimLine = new StringBuilder();
            foreach (DataColumn dtColumn in dtPaidClaimLine.Columns)
            {
                if (!claimLinesFields.Contains(Convert.ToString(dtColumn.ColumnName).ToUpper()) && !dtColumn.ColumnName.Equals("ClaimId", StringComparison.OrdinalIgnoreCase) && !dtColumn.ColumnName.Equals(LineId, StringComparison.OrdinalIgnoreCase))
                {
                    sbColumnNoFoundClaimLine.Append(dtColumn.ColumnName + ",");
                    ISSpreedShetClaimLineFieldsExistsInSetup = false;
                }
            }
            bool IS_SetupClaimLineFieldExistsInSpreedSheet = true;
            StringBuilder sbColumnNoFoundClaimLineInexcel = new StringBuilder();
            foreach (string setupColumn in claimLinesFields)
            {
                if (!excelPaidClaimLineFields.Contains(setupColumn))
                {
                    IS_SetupClaimLineFieldExistsInSpreedSheet = false;
                    sbColumnNoFoundClaimLineInexcel.Append(setupColumn + ",");
                }
            }
            // Line adjustment columns must equal their setup list, so a LineId link column, when
            // the sheet has one, is one of the setup entries.
            DataTable dtPaidClaimLineAdjustment = dataSet.Tables["PaidClaimLineAdjustment"];
            List<string> excelPaidClaimLineAdjustmentFields = new List<string>();
            foreach (DataColumn dtPaidClaimColumn in dtPaidClaimLineAdjustment.Columns)
            {
                excelPaidClaimLineAdjustmentFields.Add(Convert.ToString(dtPaidClaimColumn).ToUpper());
            }
            bool IsPaidClaimLineAdjustmentColumnCountSame = true;
            if (dtPaidClaimLineAdjustment.Columns.Count != claimLineAdjustmentFields.Count)
            {
                IsPaidClaimLineAdjustmentColumnCountSame = false;
            }
            bool IsSpreedShetClaimLineAdjustmentFieldsExistsInSetup = true;
            StringBuilder sbColumnNoFoundClaimLineAdjustment = new StringBuilder();
            foreach (DataColumn dtColumn in dtPaidClaimLineAdjustment.Columns)
            {
                if (!claimLineAdjustmentFields.Contains(Convert.ToString(dtColumn.ColumnName).ToUpper()))
                {
                    sbColumnNoFoundClaimLineAdjustment.Append(dtColumn.ColumnName + ",");
                    IsSpreedShetClaimLineAdjustmentFieldsExistsInSetup = false;
                }
            }
            bool IS_SetupClaimLineAdjustmentFieldExistsInSpreedSheet = true;
            StringBuilder sbColumnNoFoundSetupClaimLineAdjustment = new StringBuilder();
            foreach (string setupColumn in claimLineAdjustmentFields)
            {
                if (!excelPaidClaimLineAdjustmentFields.Contains(setupColumn))
                {
                    IS_SetupClaimLineAdjustmentFieldExistsInSpreedSheet = false;
                    sbColumnNoFoundSetupClaimLineAdjustment.Append(setupColumn + ",");
                }
            }

            // Every failed check is logged before the result is decided, so one run lists all
            // column problems across the six tables.
            if (!IsColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup payment column count does not match.");
            }
            if (!IsProviderAdjustmentColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup Provider Adjustment column count does not match.");
            }
            if (!IsClaimColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claims column count does not match.");
            }
            if (!IsClaimLevelAdjustmentColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup Claim level adjustment column count does not match.");
            }
            if (!IsPaidClaimLineColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claim lines column count does not match.");
            }
            if (!IsPaidClaimLineAdjustmentColumnCountSame)
            {
                Log835.GetLog().LogEvent("\t Spread sheet column and Spread sheet setup claim lines adjustment column count does not match.");
            }
            if (!IsSpreedSheetPaymentFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Payment Column not exists in SetUp:" + sbColumnNoFound.ToString().TrimEnd(','));
            }
            if (!IsSpreedSheetProviderAdjustmentFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Provider adjustment Column not exists in SetUp:" + sbColumnNoFoundProviderAdjustment.ToString().TrimEnd(','));
            }
            if (!IsSpreedSheetClaimFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Claim Column not exists in SetUp:" + sbColumnNoFoundClaim.ToString().TrimEnd(','));
            }
            if (!ISSpreedSheetClaimLevelAdjustmentFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Claim level adjustment Column not exists in SetUp:" + sbColumnNoFoundClaimLevel.ToString().TrimEnd(','));
            }
            if (!ISSpreedShetClaimLineFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Claim Lines Column not exists in SetUp:" + sbColumnNoFoundClaimLine.ToString().TrimEnd(','));
            }
            if (!IsSpreedShetClaimLineAdjustmentFieldsExistsInSetup)
            {
                Log835.GetLog().LogEvent("\t Claim Lines level adjustment Column not exists in SetUp:" + sbColumnNoFoundClaimLineAdjustment.ToString().TrimEnd(','));
            }
            if (!IsSetupPaymentFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Payment Column not exists in Spread sheet:" + sbpaymentColumnNoFoundInSpreedSheet.ToString().TrimEnd(','));
            }
            if (!IsSetupProviderAdjustmentFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Provider level adjustment Column not exists in Spread sheet:" + sbColumnNoFoundSetupProviderAdjustment.ToString().TrimEnd(','));
            }
            if (!IS_SetupClaimFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Claim Column not exists in Spread sheet:" + sbColumnNoFoundSetupClaim.ToString().TrimEnd(','));
            }
            if (!IS_SetupClaimLevelAdjustmentFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Claim level adjustment Column not exists in Spread sheet:" + sbColumnNoFoundSetupClaimLevel.ToString().TrimEnd(','));
            }
            if (!IS_SetupClaimLineFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Claim Lines Column not exists in Spread sheet:" + sbColumnNoFoundClaimLineInexcel.ToString().TrimEnd(','));
            }
            if (!IS_SetupClaimLineAdjustmentFieldExistsInSpreedSheet)
            {
                Log835.GetLog().LogEvent("\t Claim Lines level adjustment Column not exists in Spread sheet:" + sbColumnNoFoundSetupClaimLineAdjustment.ToString().TrimEnd(','));
            }
            // All eighteen flags, three per table for count, sheet-in-setup and setup-in-sheet,
            // must hold. A table left without columns, such as from an empty sheet, fails whenever
            // its setup list is not empty.
            if (IsColumnCountSame && IsSpreedSheetPaymentFieldsExistsInSetup
                && IsSetupPaymentFieldExistsInSpreedSheet && IsProviderAdjustmentColumnCountSame
                && IsSpreedSheetProviderAdjustmentFieldsExistsInSetup && IsSetupProviderAdjustmentFieldExistsInSpreedSheet
                && IsClaimColumnCountSame && IsSpreedSheetClaimFieldsExistsInSetup && IS_SetupClaimFieldExistsInSpreedSheet
                && IsClaimLevelAdjustmentColumnCountSame && ISSpreedSheetClaimLevelAdjustmentFieldsExistsInSetup
                && IS_SetupClaimLevelAdjustmentFieldExistsInSpreedSheet
                && IsPaidClaimLineColumnCountSame && ISSpreedShetClaimLineFieldsExistsInSetup
                && IS_SetupClaimLineFieldExistsInSpreedSheet
                && IsPaidClaimLineAdjustmentColumnCountSame && IsSpreedShetClaimLineAdjustmentFieldsExistsInSetup
                && IS_SetupClaimLineAdjustmentFieldExistsInSpreedSheet)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Validate excel column exists in database or not
        /// </summary>
        /// <param name="dt">data table</param>
        /// <param name="tableName">table name</param>
        /// <param name="isLiveConnection">connection type live/test</param>
        /// <param name="lstErrorMessage">store error message</param>
        public void ValidateExcelColumnExistsInDB(DataTable dt, string tableName, bool isLiveConnection, ref List<string> lstErrorMessage)
        {
            // Problems are added to the shared list instead of thrown, so the caller can run all
            // six tables and decide once. An exception becomes its message in the list.
            try
            {
                List<string> lstNotExistsColumn = new List<string>();
                // A table with no columns needs no schema, so it opens no connection and adds no
                // message.
                if (dt.Columns.Count > 0)
                {
                    // Live chooses type P and test type T; OpenConnection reuses an open
                    // connection of the same type across the six calls.
                    if (!OpenConnection(isLiveConnection ? "P" : "T"))
                    {
                        // With no connection this table's columns go unchecked, and this message
                        // is added once for each table that reaches this point.
                        lstErrorMessage.Add("No connection with database");
                    }
                    else
                    {
                        //select first record
                        DbCommand dbCommand = _db.provider.CreateCommand();
                        // FillSchema supplies the database column set from this one-row query, so
                        // the check works even when the database table holds no rows.
                        dbCommand.CommandText = "SELECT TOP 1 * FROM " + tableName;
                        dbCommand.Connection = _db.CurrentConnection;
                        //Get data set structure
                        DbDataAdapter dataAdapter = _db.provider.CreateDataAdapter();
                        dataAdapter.SelectCommand = dbCommand;
                        DataTable dataTable = new DataTable(tableName);
                        dataAdapter.FillSchema(dataTable, SchemaType.Mapped);
                        dataAdapter.Fill(dataTable);
                        foreach (DataColumn dataColumn in dt.Columns)
                        {
                            string columnName = dataColumn.ColumnName;
                            // The status and error columns and the PaymentID and LineId keys are
                            // not looked up, in any letter case. ClaimId and Id are not exempt, so
                            // the database tables need columns with those names when the sheet has
                            // them.
                            if (!columnName.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase)
                                && !columnName.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase)
                                && !columnName.Equals(PaymentId, StringComparison.OrdinalIgnoreCase)
                                && !columnName.Equals(LineId, StringComparison.OrdinalIgnoreCase))
                            {
                                if (!dataTable.Columns.Contains(columnName))
                                    lstNotExistsColumn.Add(columnName);
                            }
                        }
                    }
                }
                if (lstNotExistsColumn.Any())
                {
                    // One message per table, listing all its missing columns, for example "Foo,Bar
                    // column is not exists in EDI_PaidClaims table."
                    lstErrorMessage.Add(String.Join(",", lstNotExistsColumn) + " column is not exists in " + tableName + " table.");
                }
            }
            catch (Exception e)
            {
                lstErrorMessage.Add(e.Message);
            }
        }
        /// <summary>
        /// Validate Data before save
        /// </summary>
        /// <param name="dt">datatable for 835</param>
        /// <param name="tableName">table Name</param>
        /// <param name="errorMessage">error message column name</param>
        /// <param name="isLiveConnection">connection type live/test</param>
        public void ValidateDataBeforeSave(DataTable dt, string tableName, string errorMessage, string status, List<string> excludeFields, bool isLiveConnection)
        {
            // Any exception is swallowed at the end, so rows checked so far keep their marks and
            // the rest stay unmarked. A failed connection also returns quietly after adding the
            // two columns, with no row marked.
            try
            {
                if (dt.Rows.Count > 0)
                {
                    // The four builders collect the current row's messages and are cleared after
                    // each row, so every row's message lists only its own problems.
                    StringBuilder sbLengthAllow = new StringBuilder();
                    StringBuilder sbWrongDataType = new StringBuilder();
                    StringBuilder sbRequiredFileds = new StringBuilder();
                    StringBuilder sbMammalSetValue = new StringBuilder();
                    // add two column in data table
                    if (!dt.Columns.Contains(errorMessage))
                    {
                        dt.Columns.Add(errorMessage);
                    }
                    if (!dt.Columns.Contains(status))
                    {
                        dt.Columns.Add(status);
                    }
                    if (!OpenConnection(isLiveConnection ? "P" : "T"))
                    {
                        return;
                    }
                    //select first record
                    DbCommand dbCommand = _db.provider.CreateCommand();
                    // The schema gives each column's .NET type, MaxLength and AllowDBNull, which
                    // drive every check below.
                    dbCommand.CommandText = "SELECT TOP 1 * FROM " + tableName;
                    dbCommand.Connection = _db.CurrentConnection;
                    //Get data set structure
                    DbDataAdapter dataAdapter = _db.provider.CreateDataAdapter();
                    dataAdapter.SelectCommand = dbCommand;
                    DataTable dataTable = new DataTable(tableName);
                    dataAdapter.FillSchema(dataTable, SchemaType.Mapped);
                    dataAdapter.Fill(dataTable);
                    // Every row is checked against every column, so one row can collect several
                    // messages of different kinds before it is marked.
                    foreach (DataRow row in dt.Rows)
                    {
                        foreach (DataColumn dataColumn in dt.Columns)
                        {
                            string strColumnName = dataColumn.ColumnName;
                            // DBNull converts to an empty string here, so missing cells and blank
                            // text are treated alike.
                            string strColumnValue = row[dataColumn].ToString();
                            if (!excludeFields.Any(s => s.Equals(strColumnName, StringComparison.OrdinalIgnoreCase))
                                && !strColumnName.Equals(errorMessage, StringComparison.OrdinalIgnoreCase)
                                && !strColumnName.Equals(status, StringComparison.OrdinalIgnoreCase))
                            {
                                // Sheet columns not in the database table are ignored here. The
                                // earlier schema check already rejects them, apart from the exempt
                                // key columns.
                                if (dataTable.Columns.Contains(strColumnName))
                                {
                                    // A NOT NULL column with a blank value is reported as
                                    // required, and the row is still checked against its other
                                    // columns.
                                    if (dataTable.Columns[strColumnName].AllowDBNull == false && string.IsNullOrWhiteSpace(strColumnValue))
                                    {
                                        sbRequiredFileds.Append(strColumnName + " is Required;" + Environment.NewLine);
                                    }

                                    // Checks branch on the database column's .NET type. Types not
                                    // listed below, such as Int32, get only the required check.
                                    if (!String.IsNullOrWhiteSpace(strColumnName))
                                    {
                                        if (dataTable.Columns[strColumnName].DataType == typeof(System.String))
                                        {
                                            // Blank text is set to null so it reaches the insert
                                            // as NULL; otherwise the length is checked. With
                                            // MaxLength 10, a 12-character value in column Name
                                            // gives "Name Length is higher, allow length is 10;".
                                            // A MaxLength of 0 or less is not checked.
                                            if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                            {
                                                row[strColumnName] = null;
                                            }
                                            else
                                            {
                                                int columnLength = dataTable.Columns[strColumnName].MaxLength;
                                                if (columnLength > 0 && columnLength < strColumnValue.Length)
                                                {
                                                    sbLengthAllow.Append(strColumnName + " Length is higher, allow length is " + columnLength.ToString() + ";" + Environment.NewLine);
                                                }
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.Boolean))
                                        {
                                            // Convert.ToBoolean accepts only the words True or
                                            // False, in any letter case and with surrounding
                                            // spaces, so a cell holding 1 or Y is reported as not
                                            // a bool.
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    // Blank values in typed columns are also set to null
                                                    // so they go in as NULL instead of failing a
                                                    // conversion.
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                    Convert.ToBoolean(strColumnValue.Trim());
                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a bool value;" + Environment.NewLine);
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.Int64))
                                        {
                                            // Parsing uses the current culture, and a value with a
                                            // fractional part such as "12.5" does not convert to a
                                            // long, so it is reported.
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                    Convert.ToInt64(strColumnValue.Trim());

                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a long value;" + Environment.NewLine);
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.Double))
                                        {
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                    Convert.ToDouble(strColumnValue.Trim());

                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a long value;" + Environment.NewLine);
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.DateTime))
                                        {
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                {

                                                    // The first conversion only tests the value; the
                                                    // next line writes it back as a short date string in
                                                    // the current culture, so later steps see that form.
                                                    Convert.ToDateTime(strColumnValue.Trim());
                                                    row[strColumnName] = Convert.ToDateTime(strColumnValue.Trim()).ToShortDateString();

                                                }
                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a DataTime value;" + Environment.NewLine);
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.TimeSpan))
                                        {
                                            // TimeSpan columns are tested with Convert.ToDateTime,
                                            // so a value passes when it parses as a date or a time
                                            // of day.
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                    Convert.ToDateTime(strColumnValue.Trim());
                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a TimeSpan value;" + Environment.NewLine);
                                            }
                                        }
                                        else if (dataTable.Columns[strColumnName].DataType == typeof(System.Decimal))
                                        {
                                            try
                                            {
                                                if (String.IsNullOrEmpty(strColumnValue.Trim()))
                                                {
                                                    row[strColumnName] = null;
                                                }
                                                else
                                                    Convert.ToDecimal(strColumnValue.Trim());
                                            }
                                            catch
                                            {
                                                sbWrongDataType.Append(strColumnName + " is not a Decimal value;" + Environment.NewLine);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Messages are joined in a fixed order, length, then type, then required,
                        // with a space between groups. A row with no messages keeps its status
                        // unset.
                        if (sbLengthAllow.Length > 0 || sbWrongDataType.Length > 0 || sbRequiredFileds.Length > 0 || sbMammalSetValue.Length > 0)
                        {
                            row[status] = ROW_PROCESS_FAILED;
                            row[errorMessage] = sbLengthAllow.ToString() + " " + sbWrongDataType.ToString() + " " + sbRequiredFileds.ToString() + " " + sbMammalSetValue.ToString();
                        }
                        sbLengthAllow.Clear();
                        sbWrongDataType.Clear();
                        sbRequiredFileds.Clear();
                        sbMammalSetValue.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Import data"
        /// <summary>
        /// Import data
        /// </summary>
        /// <param name="ds">dataset</param>
        /// <param name="IsValidateDataBeforeSave">validate data before save</param>
        /// <param name="filepath">file path</param>
        /// <param name="lstIds">return claim id list</param>
        /// <param name="isLiveConnection">connection type</param>
        /// <param name="errormessage">error message</param>
        private void ImportData(DataSet ds, bool IsValidateDataBeforeSave, string filepath, ref List<string> lstIds, bool isLiveConnection, out string errormessage)
        {
            //Open database connection
            if (!OpenConnection(isLiveConnection ? "P" : "T"))
            {
                // Without a connection nothing is written; this message goes back to the public
                // ImportData, which then returns false and shows no status form.
                errormessage = "No connection with database";
                return;
            }
            DefaultKeyValue defaultKeyValue = new DefaultKeyValue();
            // Registry defaults keyed by column name; the dictionary may be null, which every use
            // below tests first.
            Dictionary<string, string> defaultValueDict = Common.ConvertElelemtToDict(_reg.RegistryValue(DEFAULT_KEY_VALUE));
            try
            {
                DataTable dtPayment = ds.Tables["Payment"];
                DataTable dtPaymentProviderAdjustment = ds.Tables["ProviderAdjustment"];
                DataTable dtPaidClaims = ds.Tables["PaidClaims"];
                DataTable dtClaimLevelAdjustment = ds.Tables["ClaimLevelAdjustment"];
                DataTable dtPaidClaimLine = ds.Tables["PaidClaimLine"];
                DataTable dtPaidClaimLineAdjustment = ds.Tables["PaidClaimLineAdjustment"];
                // Payment defaults: an entry is used only when the table has a column named by its
                // key and the same map also holds that key in upper case. The value under the
                // upper-case key names the column whose blank cells get defaultValueDict's value
                // for that name. A named column missing from the table is added first, then
                // filled.
                foreach (KeyValuePair<string, string> defaultValue in defaultKeyValue.getPaymentDefaultKeyValue())
                {
                    if (dtPayment.Columns.Contains(defaultValue.Key))
                    {
                        if (defaultKeyValue.getPaymentDefaultKeyValue().ContainsKey(defaultValue.Key.ToUpper()))
                        {
                            string columnName = defaultKeyValue.getPaymentDefaultKeyValue()[defaultValue.Key.ToUpper()];
                            if (dtPayment.Columns.Contains(columnName))
                            {
                                foreach (DataRow dr in dtPayment.Rows)
                                {
                                    // Only blank cells are filled, so a value in the file always
                                    // wins over the registry default.
                                    if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                    {
                                        dr[columnName] = defaultValueDict[columnName];
                                    }
                                }
                            }
                            else
                            {
                                // A column added here is empty in every row, so each row gets the
                                // registry default for it when one exists.
                                dtPayment.Columns.Add(columnName);
                                if (defaultValueDict != null)
                                {
                                    foreach (DataRow dr in dtPayment.Rows)
                                    {
                                        if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                        {
                                            dr[columnName] = defaultValueDict[columnName];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Claim rows get the same default filling, driven by the claim map.
                foreach (KeyValuePair<string, string> defaultValue in defaultKeyValue.getClaimDefaultKeyValue())
                {
                    if (dtPaidClaims.Columns.Contains(defaultValue.Key))
                    {
                        if (defaultKeyValue.getClaimDefaultKeyValue().ContainsKey(defaultValue.Key.ToUpper()))
                        {
                            string columnName = defaultKeyValue.getClaimDefaultKeyValue()[defaultValue.Key.ToUpper()];
                            if (dtPaidClaims.Columns.Contains(columnName))
                            {
                                foreach (DataRow dr in dtPaidClaims.Rows)
                                {
                                    if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                    {
                                        dr[columnName] = defaultValueDict[columnName];
                                    }
                                }
                            }
                            else
                            {
                                dtPaidClaims.Columns.Add(columnName);
                                if (defaultValueDict != null)
                                {
                                    foreach (DataRow dr in dtPaidClaims.Rows)
                                    {
                                        if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                        {
                                            dr[columnName] = defaultValueDict[columnName];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Claim lines get the same treatment; the provider and adjustment tables get no
                // defaults.
                foreach (KeyValuePair<string, string> defaultValue in defaultKeyValue.getClaimLineDefaultKeyValue())
                {
                    if (dtPaidClaimLine.Columns.Contains(defaultValue.Key))
                    {
                        if (defaultKeyValue.getClaimLineDefaultKeyValue().ContainsKey(defaultValue.Key.ToUpper()))
                        {
                            string columnName = defaultKeyValue.getClaimLineDefaultKeyValue()[defaultValue.Key.ToUpper()];
                            if (dtPaidClaimLine.Columns.Contains(columnName))
                            {
                                foreach (DataRow dr in dtPaidClaimLine.Rows)
                                {
                                    if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                    {
                                        dr[columnName] = defaultValueDict[columnName];
                                    }
                                }
                            }
                            else
                            {
                                dtPaidClaimLine.Columns.Add(columnName);
                                if (defaultValueDict != null)
                                {
                                    foreach (DataRow dr in dtPaidClaimLine.Rows)
                                    {
                                        if (defaultValueDict != null && string.IsNullOrEmpty(Convert.ToString(dr[columnName])) && defaultValueDict.ContainsKey(columnName))
                                        {
                                            dr[columnName] = defaultValueDict[columnName];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The same table objects are put back under their names. The catch after this
                // block swallows any error, so a failure while filling defaults lets the inserts
                // run with whatever defaults were already applied.
                ds.Tables.Remove("Payment");
                ds.Tables.Add(dtPayment);
                ds.Tables.Remove("ProviderAdjustment");
                ds.Tables.Add(dtPaymentProviderAdjustment);
                ds.Tables.Remove("PaidClaims");
                ds.Tables.Add(dtPaidClaims);
                ds.Tables.Remove("ClaimLevelAdjustment");
                ds.Tables.Add(dtClaimLevelAdjustment);
                ds.Tables.Remove("PaidClaimLine");
                ds.Tables.Add(dtPaidClaimLine);
                ds.Tables.Remove("PaidClaimLineAdjustment");
                ds.Tables.Add(dtPaidClaimLineAdjustment);
            }
            catch { }
            #region Insert Payment Records
            DataTable dt = ds.Tables["Payment"];
            // Insert columns are the payment sheet's columns minus status, error and PaymentID,
            // taken before the status and error columns are added below. The values list is built
            // in this same order, which ExecuteInsert relies on to pair them.
            List<string> lstFields = dt.Columns.Cast<DataColumn>().Where(p => p.ColumnName != STATUS_COLUMN && p.ColumnName != ERROR_MESSAGE && p.ColumnName != PaymentId).Select(p => p.ColumnName).ToList(); ;
            if (!dt.Columns.Contains(ERROR_MESSAGE))
            {
                dt.Columns.Add(ERROR_MESSAGE);
            }
            if (!dt.Columns.Contains(STATUS_COLUMN))
            {
                dt.Columns.Add(STATUS_COLUMN);
            }
            string ssql = string.Empty;
            string paymentId = string.Empty;
            long currentPaymetTableId = 0;
            // Each payment row is handled on its own: a failure rolls back only this payment's
            // rows and the loop moves on to the next payment.
            foreach (DataRow dtRow in dt.Rows)
            {
                ssql = string.Empty;
                paymentId = string.Empty;
                try
                {
                    // Failed is set first, so any path that does not reach a successful insert and
                    // id read, including a caught exception, leaves the row Failed.
                    dtRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                    // The sheet's payment key, used to find this payment's child rows; the
                    // database id read after the insert replaces it in those children.
                    paymentId = dtRow["PaymentId"].ToString();
                    currentPaymetTableId = 0;
                    bool isErrorExists = false;
                    // With validation on, the sheet PaymentId must parse as a long. A payment is
                    // skipped when its row has an error message or any of its child rows was
                    // marked Failed. Otherwise UpdateAllTableStatus first marks the whole tree
                    // Failed, so after the inserts only rows actually written show Success.
                    if (IsValidateDataBeforeSave)
                    {
                        isErrorExists = CheckErrorExists(Convert.ToInt64(paymentId), ds);
                        if (!isErrorExists)
                        {
                            UpdateAllTableStatus(Convert.ToInt64(paymentId), ds);
                        }
                    }
                    // A skipped payment keeps Failed and its validation message, and none of its
                    // rows are written.
                    if (!isErrorExists)
                    {
                        List<object> paymentValues = new List<object>();
                        foreach (string colName in lstFields)
                        {
                            if (colName != PaymentId)
                            {
                                // Empty cells go in as NULL; other values pass through
                                // Common.RemoveSpecialCharacter before the insert.
                                if (string.IsNullOrEmpty(Convert.ToString(dtRow[colName])))
                                {
                                    paymentValues.Add(null);
                                }
                                else
                                {
                                    paymentValues.Add(Common.RemoveSpecialCharacter(Convert.ToString(dtRow[colName])));
                                }
                            }
                        }
                        // A positive affected-row count means the row was written. The id read
                        // from GetLastID for this table becomes the parent key for every child
                        // insert below. If that id does not parse as a long, nothing else is
                        // written for this payment and the row stays Failed with no message.
                        if (ExecuteInsert(TABLE_PAYMENT, lstFields, paymentValues) > 0)
                        {
                            if (long.TryParse(_db.GetLastID(true, TABLE_PAYMENT, ""), out currentPaymetTableId))
                            {
                                //update status;
                                dtRow[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                // Provider adjustments: the column list is taken before the
                                // status, error and PaymentID columns are added. A sheet without
                                // PaymentID therefore inserts no key and selects no rows.
                                DataTable dtProviderLevel = ds.Tables["ProviderAdjustment"];
                                if (dtProviderLevel != null && dtProviderLevel.Rows.Count > 0 && dtProviderLevel.Columns.Count > 0)
                                {
                                    List<string> lstProviderAdjustment = dtProviderLevel.Columns.Cast<DataColumn>().Where(m => m.ColumnName != STATUS_COLUMN && m.ColumnName != ERROR_MESSAGE).Select(p => p.ColumnName).ToList(); ;
                                    if (!dtProviderLevel.Columns.Contains(ERROR_MESSAGE))
                                    {
                                        dtProviderLevel.Columns.Add(ERROR_MESSAGE);
                                    }
                                    if (!dtProviderLevel.Columns.Contains(STATUS_COLUMN))
                                    {
                                        dtProviderLevel.Columns.Add(STATUS_COLUMN);
                                    }
                                    if (!dtProviderLevel.Columns.Contains(PaymentId))
                                    {
                                        dtProviderLevel.Columns.Add(PaymentId);
                                    }
                                    List<object> providerAdjustmentValues = new List<object>();
                                    // Rows are matched on the sheet's PaymentID, which is put into
                                    // the filter expression as is. It must be numeric text;
                                    // otherwise Select throws and the payment goes to the rollback
                                    // below.
                                    DataRow[] drProviderAdjustment = dtProviderLevel.Select("PaymentID = " + paymentId + "");//PaymentId
                                    foreach (DataRow dr in drProviderAdjustment)
                                    {
                                        foreach (string s in lstProviderAdjustment)
                                        {
                                            if (!s.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !s.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The PaymentID field gets the payment's new
                                                // database id instead of the sheet key, at the same
                                                // position as its column in lstProviderAdjustment.
                                                if (s == PaymentId)//PaymentId
                                                {
                                                    providerAdjustmentValues.Add(currentPaymetTableId.ToString());
                                                }
                                                else
                                                {
                                                    if (string.IsNullOrEmpty(Convert.ToString(dr[s])))
                                                    {
                                                        providerAdjustmentValues.Add(null);
                                                    }
                                                    else
                                                    {
                                                        providerAdjustmentValues.Add(Common.RemoveSpecialCharacter(Convert.ToString(dr[s])));
                                                    }
                                                }
                                            }
                                        }
                                        // The values list is shared across adjustment rows and
                                        // cleared after every insert attempt, so each insert
                                        // carries exactly one row's values.
                                        if (providerAdjustmentValues.Count > 0)
                                        {
                                            if (ExecuteInsert(TABLE_PROVIDER_ADJUSTMENT, lstProviderAdjustment, providerAdjustmentValues) > 0)
                                            {
                                                providerAdjustmentValues.Clear();
                                                int currentProviderLevelAdjustment = 0;
                                                if (int.TryParse(_db.GetLastID(true, TABLE_PROVIDER_ADJUSTMENT, ""), out currentProviderLevelAdjustment))
                                                {
                                                    dr[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                }
                                            }
                                            else
                                            {
                                                providerAdjustmentValues.Clear();
                                                dr[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }
                                    }
                                }

                                #region "Paid Claim"
                                // Claims are handled whether or not there were provider
                                // adjustments. Each claim found by the sheet's PaymentID is
                                // inserted, and only a claim whose insert and id read succeed goes
                                // on to its adjustments, lines and line adjustments.
                                DataTable dtPaidClaim = ds.Tables["PaidClaims"];
                                if (dtPaidClaim.Rows.Count > 0 && dtPaidClaim.Columns.Count > 0)
                                {
                                    if (!dtPaidClaim.Columns.Contains(ERROR_MESSAGE))
                                    {
                                        dtPaidClaim.Columns.Add(ERROR_MESSAGE);
                                    }
                                    if (!dtPaidClaim.Columns.Contains(STATUS_COLUMN))
                                    {
                                        dtPaidClaim.Columns.Add(STATUS_COLUMN);
                                    }
                                    if (!dtPaidClaim.Columns.Contains("PaymentId"))
                                    {
                                        dtPaidClaim.Columns.Add("PaymentId");
                                    }
                                    if (!dtPaidClaim.Columns.Contains("Id"))
                                    {
                                        dtPaidClaim.Columns.Add("Id");
                                    }
                                    // Id is left out of the insert because the database assigns
                                    // the claim's id. PaymentId was added above if missing, so it
                                    // is always in the list and is rewritten to the new payment
                                    // id.
                                    List<string> lstPaidClaimsColumn = dtPaidClaim.Columns.Cast<DataColumn>().Where(m => m.ColumnName != STATUS_COLUMN && m.ColumnName != ERROR_MESSAGE && !m.ColumnName.Equals("Id", StringComparison.OrdinalIgnoreCase)).Select(p => p.ColumnName).ToList(); ;
                                    string paidClaimId = string.Empty;
                                    long currentClaimId = 0;
                                    bool isPaidClaimInserted = false;
                                    List<object> paidClaimValues = new List<object>();
                                    // Claims are matched the same way as provider adjustments, on
                                    // the sheet's PaymentID.
                                    DataRow[] drPaidClaim = dtPaidClaim.Select("PaymentID = " + paymentId + "");//PaymentId
                                    foreach (DataRow dr1 in drPaidClaim)
                                    {
                                        isPaidClaimInserted = false;
                                        if (dtPaidClaim.Columns.Contains("Id"))
                                        {
                                            // paidClaimId keeps the sheet's claim Id, which
                                            // selects this claim's adjustment and line rows by
                                            // their ClaimId.
                                            paidClaimId = dr1["Id"].ToString();
                                        }
                                        paidClaimValues.Clear();
                                        foreach (string s in lstPaidClaimsColumn)
                                        {
                                            // These five date columns are rewritten as short date
                                            // strings in the current culture; a value that does
                                            // not parse throws and rolls back the whole payment.
                                            // Other claim values skip RemoveSpecialCharacter and
                                            // go in as read, with blanks as NULL.
                                            if (s.Equals("FiscalPeriodDate", StringComparison.OrdinalIgnoreCase)
                                                || s.Equals("ReceivedDate", StringComparison.OrdinalIgnoreCase)
                                                || s.Equals("StatementBegin", StringComparison.OrdinalIgnoreCase)
                                                || s.Equals("StatementEnd", StringComparison.OrdinalIgnoreCase)
                                                || s.Equals("ExpirationDate", StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (!string.IsNullOrEmpty(dr1[s].ToString()))
                                                {
                                                    paidClaimValues.Add(Convert.ToDateTime(dr1[s].ToString()).ToShortDateString());
                                                }
                                                else
                                                    paidClaimValues.Add(null);
                                            }
                                            else if (s.Equals(PaymentId, StringComparison.OrdinalIgnoreCase))
                                            {
                                                paidClaimValues.Add(currentPaymetTableId.ToString());
                                            }
                                            else
                                            {
                                                paidClaimValues.Add(string.IsNullOrEmpty(dr1[s].ToString()) ? null : dr1[s].ToString());
                                            }
                                        }
                                        if (paidClaimValues.Count > 0)
                                        {
                                            if (ExecuteInsert(TABLE_CLAIM_NODE, lstPaidClaimsColumn, paidClaimValues) > 0)
                                            {
                                                paidClaimValues.Clear();
                                                long currentClaimLevelAdjustment = 0;
                                                // The id read into currentClaimLevelAdjustment
                                                // becomes currentClaimId, the parent key for this
                                                // claim's adjustments and lines.
                                                if (long.TryParse(_db.GetLastID(true, TABLE_CLAIM_NODE, ""), out currentClaimLevelAdjustment))
                                                {
                                                    dr1[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                    isPaidClaimInserted = true;
                                                    currentClaimId = currentClaimLevelAdjustment;
                                                }
                                            }
                                            else
                                            {
                                                paidClaimValues.Clear();
                                                dr1[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }
                                        // A claim whose insert or id read failed skips all its
                                        // children, leaving their statuses as they were.
                                        if (isPaidClaimInserted)
                                        {
                                            DataTable dtClaimLevel = ds.Tables["ClaimLevelAdjustment"];
                                            if (dtClaimLevel != null && dtClaimLevel.Rows.Count > 0 && dtClaimLevel.Columns.Count > 0)
                                            {
                                                if (!dtClaimLevel.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    dtClaimLevel.Columns.Add(ERROR_MESSAGE);
                                                }
                                                if (!dtClaimLevel.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    dtClaimLevel.Columns.Add(STATUS_COLUMN);
                                                }
                                                if (!dtClaimLevel.Columns.Contains("ClaimId"))
                                                {
                                                    dtClaimLevel.Columns.Add("ClaimId");
                                                }
                                                // ClaimId was added above if missing, so it stays in
                                                // the insert list and carries the new claim id.
                                                List<string> lstCalimLevelAdjustment = dtClaimLevel.Columns.Cast<DataColumn>().Where(m => m.ColumnName != STATUS_COLUMN && m.ColumnName != ERROR_MESSAGE).Select(p => p.ColumnName).ToList(); ;
                                                List<object> calimLevelAdjustmentValues = new List<object>();
                                                // Adjustments are matched on the sheet's claim Id in
                                                // their ClaimId column, and that field is then
                                                // replaced by the new claim id.
                                                DataRow[] drCalimLevelAdjustment = dtClaimLevel.Select("ClaimId = " + paidClaimId + "");
                                                foreach (DataRow dr2 in drCalimLevelAdjustment)
                                                {
                                                    foreach (string s in lstCalimLevelAdjustment)
                                                    {
                                                        if (s.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            calimLevelAdjustmentValues.Add(currentClaimId.ToString());
                                                        }
                                                        else if (string.IsNullOrEmpty(Convert.ToString(dr2[s])))
                                                        {
                                                            calimLevelAdjustmentValues.Add(null);
                                                        }
                                                        else
                                                        {
                                                            calimLevelAdjustmentValues.Add(Common.RemoveSpecialCharacter(Convert.ToString(dr2[s])));
                                                        }
                                                    }
                                                    if (calimLevelAdjustmentValues.Count > 0)
                                                    {
                                                        if (ExecuteInsert(TABLE_CLAIM_LEVEL_ADJUSTMENT, lstCalimLevelAdjustment, calimLevelAdjustmentValues) > 0)
                                                        {
                                                            calimLevelAdjustmentValues.Clear();
                                                            long currentClaimLevelNo = 0;
                                                            if (long.TryParse(_db.GetLastID(true, TABLE_CLAIM_LEVEL_ADJUSTMENT, ""), out currentClaimLevelNo))
                                                            {
                                                                dr2[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            calimLevelAdjustmentValues.Clear();
                                                            dr2[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }
                                            DataTable dtCalimLines = ds.Tables["PaidClaimLine"];
                                            // paidClameLineTableId holds the current line's sheet
                                            // LineId, and paidClameLineTableIdInSuccess the
                                            // database id read after the latest successful line
                                            // insert.
                                            long paidClameLineTableId = 0;
                                            long paidClameLineTableIdInSuccess = 0;
                                            // The database ID of each line of this claim by its file LineId.
                                            var paidClaimLineTableIds = new Dictionary<long, long>();
                                            if (dtCalimLines != null && dtCalimLines.Rows.Count > 0 && dtCalimLines.Columns.Count > 0)
                                            {
                                                if (!dtCalimLines.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    dtCalimLines.Columns.Add(ERROR_MESSAGE);
                                                }
                                                if (!dtCalimLines.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    dtCalimLines.Columns.Add(STATUS_COLUMN);
                                                }
                                                if (!dtCalimLines.Columns.Contains("ClaimId"))
                                                {
                                                    dtCalimLines.Columns.Add("ClaimId");
                                                }
                                                if (!dtCalimLines.Columns.Contains(LineId))
                                                {
                                                    dtCalimLines.Columns.Add(LineId);
                                                }
                                                // LineId is dropped from the insert columns because
                                                // the database assigns line ids. It stays in the
                                                // table to link the line adjustments.
                                                List<string> lstCalimLines = dtCalimLines.Columns.Cast<DataColumn>().Where(m => m.ColumnName != STATUS_COLUMN && m.ColumnName != ERROR_MESSAGE && !m.ColumnName.Equals(LineId, StringComparison.OrdinalIgnoreCase)).Select(p => p.ColumnName).ToList(); ;
                                                List<object> calimLinesValues = new List<object>();
                                                // Lines are matched by the sheet's claim Id, like
                                                // claim adjustments.
                                                DataRow[] drCalimLines = dtCalimLines.Select("ClaimId = " + paidClaimId + "");
                                                foreach (DataRow dr2 in drCalimLines)
                                                {
                                                    if (dtCalimLines.Columns.Contains(LineId))
                                                    {
                                                        // Every line row needs a numeric LineId; a blank or
                                                        // non-numeric value throws here and rolls back the
                                                        // payment.
                                                        paidClameLineTableId = Convert.ToInt64(dr2[LineId].ToString());
                                                    }
                                                    foreach (string s in lstCalimLines)
                                                    {
                                                        // ClaimId gets the new claim id at its own position,
                                                        // keeping the values aligned with lstCalimLines.
                                                        if (!s.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            if (string.IsNullOrEmpty(Convert.ToString(dr2[s])))
                                                            {
                                                                calimLinesValues.Add(null);
                                                            }
                                                            else
                                                            {
                                                                calimLinesValues.Add(Common.RemoveSpecialCharacter(Convert.ToString(dr2[s])));
                                                            }
                                                        }
                                                        else if (s.Equals("ClaimId", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            calimLinesValues.Add(currentClaimId.ToString());
                                                        }
                                                    }
                                                    if (calimLinesValues.Count > 0)
                                                    {
                                                        if (ExecuteInsert(TABLE_CLAIM_LINE_NODES, lstCalimLines, calimLinesValues) > 0)
                                                        {
                                                            calimLinesValues.Clear();
                                                            long currentClaimLinesNo = 0;
                                                            if (long.TryParse(_db.GetLastID(true, TABLE_CLAIM_LINE_NODES, ""), out currentClaimLinesNo))
                                                            {
                                                                dr2[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                                paidClameLineTableIdInSuccess = currentClaimLinesNo;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            calimLinesValues.Clear();
                                                            dr2[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                    // Records, under this sheet LineId, the value of
                                                    // paidClameLineTableIdInSuccess after the line's
                                                    // insert; the adjustments below look their parent id
                                                    // up here. For sheet LineIds 1 and 2 inserted as 501
                                                    // and 502 the map is {1→501, 2→502}. A repeated
                                                    // LineId within one claim keeps the last entry.
                                                    paidClaimLineTableIds[paidClameLineTableId] = paidClameLineTableIdInSuccess;
                                                }
                                            }


                                            // Line adjustments run once for each inserted claim,
                                            // after all its lines are done.
                                            DataTable dtClaimLinesAdjustment = ds.Tables["PaidClaimLineAdjustment"];
                                            if (dtClaimLinesAdjustment != null && dtClaimLinesAdjustment.Rows.Count > 0 && dtClaimLinesAdjustment.Columns.Count > 0)
                                            {
                                                if (!dtClaimLinesAdjustment.Columns.Contains(ERROR_MESSAGE))
                                                {
                                                    dtClaimLinesAdjustment.Columns.Add(ERROR_MESSAGE);
                                                }
                                                if (!dtClaimLinesAdjustment.Columns.Contains(STATUS_COLUMN))
                                                {
                                                    dtClaimLinesAdjustment.Columns.Add(STATUS_COLUMN);
                                                }
                                                if (!dtClaimLinesAdjustment.Columns.Contains(LineId))
                                                {
                                                    dtClaimLinesAdjustment.Columns.Add(LineId);
                                                }
                                                // LineId was added above if missing, so it is always
                                                // in the column list and is the only key column
                                                // handled specially below.
                                                List<string> lstClaimLinesAdjustment = dtClaimLinesAdjustment.Columns.Cast<DataColumn>().Where(m => m.ColumnName != STATUS_COLUMN && m.ColumnName != ERROR_MESSAGE).Select(p => p.ColumnName).ToList(); ;
                                                List<object> claimLinesAdjustmentValues = new List<object>();
                                                // The adjustments of each line of the claim, selected
                                                // by its file LineId, line by line. They are inserted
                                                // after all lines of the claim have been handled.
                                                DataRow[] drClaimLinesAdjustment = paidClaimLineTableIds.Keys.SelectMany(id => dtClaimLinesAdjustment.Select("LineId = " + id + "")).ToArray();
                                                // Each adjustment is matched by its LineId alone,
                                                // with no ClaimId filter. Sheet LineIds are
                                                // therefore expected to be unique across the whole
                                                // sheet for each adjustment to attach to its own
                                                // line.
                                                foreach (DataRow dr2 in drClaimLinesAdjustment)
                                                {
                                                    foreach (string s in lstClaimLinesAdjustment)
                                                    {
                                                        if (!s.Equals(STATUS_COLUMN, StringComparison.OrdinalIgnoreCase) && !s.Equals(LineId, StringComparison.OrdinalIgnoreCase) && !s.Equals(ERROR_MESSAGE, StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            if (string.IsNullOrEmpty(Convert.ToString(dr2[s])))
                                                            {
                                                                claimLinesAdjustmentValues.Add(null);
                                                            }
                                                            else
                                                            {
                                                                claimLinesAdjustmentValues.Add(Common.RemoveSpecialCharacter(Convert.ToString(dr2[s])));
                                                            }
                                                        }
                                                        // The LineId value is swapped for the database id
                                                        // mapped to it, at LineId's position in
                                                        // lstClaimLinesAdjustment, so values stay aligned
                                                        // with columns. With {7→902}, an adjustment row with
                                                        // LineId 7 is written with 902. Rows were selected
                                                        // by the map's own keys, so the lookup finds its
                                                        // entry.
                                                        if (s.Equals(LineId, StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            paidClameLineTableId = paidClameLineTableIdInSuccess;
                                                            claimLinesAdjustmentValues.Add(paidClaimLineTableIds[Convert.ToInt64(dr2[LineId].ToString())].ToString());
                                                        }
                                                    }
                                                    if (claimLinesAdjustmentValues.Count > 0)
                                                    {
                                                        if (ExecuteInsert(TABLE_PAID_CLAIM_LINE_ADJUSTMENT, lstClaimLinesAdjustment, claimLinesAdjustmentValues) > 0)
                                                        {
                                                            claimLinesAdjustmentValues.Clear();
                                                            long currentClaimLinesAdjustmentNo = 0;
                                                            if (long.TryParse(_db.GetLastID(true, TABLE_PAID_CLAIM_LINE_ADJUSTMENT, ""), out currentClaimLinesAdjustmentNo))
                                                            {
                                                                dr2[STATUS_COLUMN] = ROW_PROCESS_SUCCESS;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            claimLinesAdjustmentValues.Clear();
                                                            dr2[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        else
                        {
                            // Reached when the payment insert reported no affected rows; the
                            // message records that case for the status form.
                            dtRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                            dtRow[ERROR_MESSAGE] = "Inserted record return id is 0";
                        }
                    }

                }
                catch (Exception ex)
                {
                    // On any exception the whole payment tree is marked Failed, with the message
                    // on the payment row only, then removed from the database child-first: line
                    // adjustments, lines, claim adjustments, claims, provider adjustments,
                    // payment. If the error came before the payment's id was read, the statements
                    // are built with 0.
                    string errorMessageEx = string.IsNullOrEmpty(ex.Message) ? string.Empty : ex.Message;
                    //update other tables success and failed entries
                    UpdateAllTableStatus(Convert.ToInt64(paymentId), ds, errorMessageEx);
                    string sqlDeleteQuery = "DELETE FROM " + TABLE_PAID_CLAIM_LINE_ADJUSTMENT + " WHERE LineID IN(SELECT ID FROM " + TABLE_CLAIM_LINE_NODES + " WHERE ClaimId IN (SELECT ID FROM " + TABLE_CLAIM_NODE + " WHERE PaymentID = " + currentPaymetTableId.ToString() + ")) " +
                        "DELETE FROM " + TABLE_CLAIM_LINE_NODES + " WHERE ClaimId IN(SELECT ID FROM " + TABLE_CLAIM_NODE + " WHERE PaymentID = " + currentPaymetTableId.ToString() + ") " +
                        "DELETE FROM " + TABLE_CLAIM_LEVEL_ADJUSTMENT + " WHERE ClaimId IN(SELECT ID FROM " + TABLE_CLAIM_NODE + " WHERE PaymentID = " + currentPaymetTableId.ToString() + ") " +
                        "DELETE FROM " + TABLE_CLAIM_NODE + " WHERE PaymentID = " + currentPaymetTableId.ToString() +
                        "DELETE FROM " + TABLE_PROVIDER_ADJUSTMENT + " WHERE PaymentID = " + currentPaymetTableId.ToString() +
                        "DELETE FROM " + TABLE_PAYMENT + " WHERE ID = " + currentPaymetTableId.ToString();
                    _db.ExecuteCommand(sqlDeleteQuery, true);
                }
            }
            #endregion
            // Totals count payment rows only. Every processed row was first set to Failed, so each
            // ends as Success or Failed.
            DataTable dt1 = ds.Tables["Payment"];
            int totalSuccess = dt1.Select("Import_Status = 'Success'").Length;
            int totalFailed = dt1.Select("Import_Status = 'Failed'").Length;
            TotalNoOfSuccessClaims = totalSuccess;
            TotalNoOfFailClaims = totalFailed;
            Log835.GetLog().LogEvent("\t Number of Record in Spread sheet:" + dt1.Rows.Count.ToString());
            Log835.GetLog().LogEvent("\t " + totalSuccess.ToString() + " claim was imported to a database.");
            Log835.GetLog().LogEvent("\t " + totalFailed.ToString() + " claim was failed to import to a database.");
            // Closed once all payment rows have been handled.
            _db.CloseConnection();

            // An empty errormessage tells the public ImportData that the run finished, even if
            // some payments failed; those results are in the status columns.
            errormessage = string.Empty;
            return;
        }

        /// <summary>
        /// Insert one record with parameterized values
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <param name="columns">column names</param>
        /// <param name="values">column values, null for NULL</param>
        private int ExecuteInsert(string tableName, List<string> columns, List<object> values)
        {
            // Values become parameters @p0, @p1, ... in list order, and column names are bracketed
            // with any ] doubled, so the two lists must have the same count and order. Columns A
            // and B with values "x" and null give INSERT INTO T ([A], [B]) VALUES (@p0, @p1), with
            // @p1 sent as DBNull. Returns the affected-row count.
            using (DbCommand dbCommand = _db.provider.CreateCommand())
            {
                dbCommand.Connection = _db.CurrentConnection;
                List<string> parameterNames = new List<string>();
                for (int i = 0; i < values.Count; i++)
                {
                    DbParameter parameter = dbCommand.CreateParameter();
                    parameter.ParameterName = "@p" + i.ToString();
                    parameter.Value = values[i] ?? DBNull.Value;
                    dbCommand.Parameters.Add(parameter);
                    parameterNames.Add(parameter.ParameterName);
                }
                dbCommand.CommandText = "INSERT INTO " + tableName + " (" + String.Join(", ", columns.Select(c => "[" + c.Replace("]", "]]") + "]")) + ") VALUES (" + String.Join(", ", parameterNames) + ")";
                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Open DB connection either Live or Test
        /// </summary>
        /// <param name="connectionType">Live/Test</param>
        private bool OpenConnection(string connectionType)
        {
            // A different type closes the open connection and reopens it; the same type reuses it
            // while open and reopens it when closed. Both types make the same
            // OpenDataConnection(false) call. Success needs a non-null, open connection
            // afterwards; a thrown error is logged and gives false.
            try
            {
                if (_db.CurrentConnection != null)
                {
                    if (connectionType != ConnectionType)
                    {
                        _db.CurrentConnection.Close();
                    }
                    else if (_db.CurrentConnection.State == ConnectionState.Open)
                    {
                        return true;
                    }
                }
                // The type is recorded before opening, so it counts as current on the next call
                // even when this attempt fails.
                ConnectionType = connectionType;
                if (connectionType == "T")
                {
                    _db.OpenDataConnection(false);
                }
                else if (connectionType == "P")
                {
                    _db.OpenDataConnection(false);
                }
            }
            catch (Exception ex)
            {
                Log835.GetLog().ErrorMessage("Read from database: Can not connect to a database!" + Environment.NewLine + ex.Message);
                return false;
            }

            if (_db.CurrentConnection == null || (_db.CurrentConnection.State != ConnectionState.Open))
            {
                Log835.GetLog().ErrorMessage("Read from database: Can not connect to a database!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check error isn a claim
        /// </summary>
        /// <param name="paymentId">payment id</param>
        /// <param name="dataSet">dataset</param>
        private bool CheckErrorExists(long paymentId, DataSet dataSet)
        {
            // Walks one payment's tree by the sheet's keys: the payment row, provider adjustments
            // and claims by PaymentId, claim adjustments and lines by the claim's Id, line
            // adjustments by each line's LineId. The payment fails on a non-empty error message
            // and every other row on the status Failed. The first hit logs and returns true; any
            // exception returns false, as if no error were found.
            bool result = false;
            try
            {
                DataTable dtPayment = dataSet.Tables["Payment"];
                // Status and error columns are added when missing, so the reads below find them
                // instead of throwing on an unknown column.
                if (dtPayment.Rows.Count > 0)
                {
                    //to update status and error message column added id data table not created with this column
                    if (!dtPayment.Columns.Contains(ERROR_MESSAGE))
                    {
                        dtPayment.Columns.Add(ERROR_MESSAGE);
                    }
                    if (!dtPayment.Columns.Contains(STATUS_COLUMN))
                    {
                        dtPayment.Columns.Add(STATUS_COLUMN);
                    }
                }
                //Payment
                DataRow[] drPayment = dtPayment.Select("PaymentId = " + paymentId + "");//PaymentId
                if (drPayment != null)
                {
                    foreach (DataRow dr in drPayment)
                    {
                        //status of Payment table
                        if (!string.IsNullOrEmpty(Convert.ToString(dr[ERROR_MESSAGE])))
                        {
                            Log835.GetLog().LogEvent("\t ***************************************************************************************");
                            Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                            Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");

                            Log835.GetLog().LogEvent("\t ***************************************************************************************");
                            Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                            Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                            return true;
                        }
                        //provider adjustment
                        DataTable dtProviderAdjustment = dataSet.Tables["ProviderAdjustment"];
                        if (dtProviderAdjustment.Rows.Count > 0)
                        {
                            //to update status and error message column added id data table not created with this column
                            if (!dtProviderAdjustment.Columns.Contains(ERROR_MESSAGE))
                            {
                                dtProviderAdjustment.Columns.Add(ERROR_MESSAGE);
                            }
                            if (!dtProviderAdjustment.Columns.Contains(STATUS_COLUMN))
                            {
                                dtProviderAdjustment.Columns.Add(STATUS_COLUMN);
                            }
                            DataRow[] drProviderAdjustment = dtProviderAdjustment.Select("PaymentId = " + paymentId + "");//PaymentId
                            if (drProviderAdjustment != null)
                            {
                                foreach (DataRow drPA in drProviderAdjustment)
                                {
                                    string errorMsgProviderAdjustment = Convert.ToString(drPA[STATUS_COLUMN]);
                                    if (!string.IsNullOrEmpty(errorMsgProviderAdjustment) && errorMsgProviderAdjustment.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                    {
                                        Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                        Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                                        Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");
                                        Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                        Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                                        Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                                        return true;
                                    }
                                }
                            }
                        }
                        //claims node
                        DataTable dtPaidClaims = dataSet.Tables["PaidClaims"];
                        if (dtPaidClaims.Rows.Count > 0)
                        {
                            //to update status and error message column added id data table not created with this column
                            if (!dtPaidClaims.Columns.Contains(ERROR_MESSAGE))
                            {
                                dtPaidClaims.Columns.Add(ERROR_MESSAGE);
                            }
                            if (!dtPaidClaims.Columns.Contains(STATUS_COLUMN))
                            {
                                dtPaidClaims.Columns.Add(STATUS_COLUMN);
                            }
                            DataRow[] drClaims = dtPaidClaims.Select("PaymentId = " + paymentId + "");//PaymentId
                            if (drClaims != null)
                            {
                                foreach (DataRow drPaidClaim in drClaims)
                                {
                                    string PaidClaimStatus = Convert.ToString(drPaidClaim[STATUS_COLUMN]);
                                    if (!string.IsNullOrEmpty(PaidClaimStatus) && PaidClaimStatus.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                    {
                                        Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                        Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                                        Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");

                                        Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                        Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                                        Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                                        return true;
                                    }
                                    // A blank claim Id makes Convert.ToInt64 throw, and the outer
                                    // catch turns that into a false result.
                                    long currentPaidClaimId = Convert.ToInt64(drPaidClaim["Id"]);
                                    //Claim Level Adjustments
                                    DataTable paidClaimLevelAdjustment = dataSet.Tables["ClaimLevelAdjustment"];
                                    if (paidClaimLevelAdjustment.Rows.Count > 0)
                                    {
                                        if (!paidClaimLevelAdjustment.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            paidClaimLevelAdjustment.Columns.Add(ERROR_MESSAGE);
                                        }
                                        if (!paidClaimLevelAdjustment.Columns.Contains(STATUS_COLUMN))
                                        {
                                            paidClaimLevelAdjustment.Columns.Add(STATUS_COLUMN);
                                        }
                                        DataRow[] claimLevelAdjustmentRows = paidClaimLevelAdjustment.Select("ClaimId = " + currentPaidClaimId + "");
                                        if (claimLevelAdjustmentRows != null)
                                        {
                                            foreach (DataRow dr1 in claimLevelAdjustmentRows)
                                            {
                                                string ClaimLevelAdjustmentStatus = Convert.ToString(dr1[STATUS_COLUMN]);
                                                if (!string.IsNullOrEmpty(ClaimLevelAdjustmentStatus) && ClaimLevelAdjustmentStatus.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                    Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                                                    Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");
                                                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                    Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                                                    Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                    //Claim Level Lines
                                    DataTable dtClaimLine = dataSet.Tables["PaidClaimLine"];
                                    if (dtClaimLine.Rows.Count > 0)
                                    {
                                        if (!dtClaimLine.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            dtClaimLine.Columns.Add(ERROR_MESSAGE);
                                        }
                                        if (!dtClaimLine.Columns.Contains(STATUS_COLUMN))
                                        {
                                            dtClaimLine.Columns.Add(STATUS_COLUMN);
                                        }
                                        // Lines are looked up by the claim's sheet Id, then each
                                        // line's LineId leads to its adjustments.
                                        DataRow[] claimLineRows = dtClaimLine.Select("ClaimId = " + currentPaidClaimId + "");
                                        if (claimLineRows != null)
                                        {
                                            foreach (DataRow dr1 in claimLineRows)
                                            {
                                                string ClaimLineStatus = Convert.ToString(dr1[STATUS_COLUMN]);
                                                if (!string.IsNullOrEmpty(ClaimLineStatus) && ClaimLineStatus.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                    Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                                                    Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");
                                                    Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                    Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                                                    Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                                                    return true;
                                                }
                                                //Claim Level Lines Adjustments
                                                long currentClaimLinePaidClaims = Convert.ToInt64(dr1[LineId]);
                                                DataTable dtPaidClaimsLinesAdjustment = dataSet.Tables["PaidClaimLineAdjustment"];
                                                if (dtPaidClaimsLinesAdjustment.Rows.Count > 0)
                                                {
                                                    if (!dtPaidClaimsLinesAdjustment.Columns.Contains(ERROR_MESSAGE))
                                                    {
                                                        dtPaidClaimsLinesAdjustment.Columns.Add(ERROR_MESSAGE);
                                                    }
                                                    if (!dtPaidClaimsLinesAdjustment.Columns.Contains(STATUS_COLUMN))
                                                    {
                                                        dtPaidClaimsLinesAdjustment.Columns.Add(STATUS_COLUMN);
                                                    }
                                                    // Line adjustments are matched on LineId alone, the
                                                    // same way the insert step selects them.
                                                    DataRow[] drClaimLevelAdjustment = dtPaidClaimsLinesAdjustment.Select("LineId = " + currentClaimLinePaidClaims + "");
                                                    if (drClaimLevelAdjustment != null)
                                                    {
                                                        foreach (DataRow dr1ClaimLevel in drClaimLevelAdjustment)
                                                        {
                                                            string LineLevelAdjustmentStatus = Convert.ToString(dr1ClaimLevel[STATUS_COLUMN]);
                                                            if (!string.IsNullOrEmpty(LineLevelAdjustmentStatus) && LineLevelAdjustmentStatus.Equals(ROW_PROCESS_FAILED, StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                                Log835.GetLog().LogEvent("\t \t Invalid Excel column datatype and Database column datatype");
                                                                Log835.GetLog().LogEvent("\t \t ClaimId - " + paymentId + "");
                                                                Log835.GetLog().LogEvent("\t ***************************************************************************************");
                                                                Log835.GetLog().LogEvent("\t " + Convert.ToString(dr[ERROR_MESSAGE]));
                                                                Log835.GetLog().LogEvent("\t ****************************************  END  ****************************************");
                                                                return true;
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
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        /// <summary>
        /// Update status columns in all tables
        /// </summary>
        /// <param name="paymentId">paymentId</param>
        /// <param name="dataSet">datset</param>
        private void UpdateAllTableStatus(long paymentId, DataSet dataSet, string erroMessage = "")
        {
            // Marks one payment's whole tree Failed, walking it like CheckErrorExists: payment,
            // provider adjustments and claims by PaymentId, claim adjustments and lines by the
            // claim Id, line adjustments by LineId. Only the payment row gets the message, which
            // defaults to empty. The private ImportData calls it before inserting, so only rows
            // actually written flip to Success, and after an exception, passing its message.
            try
            {
                DataTable dtPayments = dataSet.Tables["Payment"];
                //update status in data
                if (!dtPayments.Columns.Contains(STATUS_COLUMN))
                {
                    dtPayments.Columns.Add(STATUS_COLUMN);
                }
                if (!dtPayments.Columns.Contains(ERROR_MESSAGE))
                {
                    dtPayments.Columns.Add(ERROR_MESSAGE);
                }
                DataRow[] drPayments = dtPayments.Select("PaymentId = " + paymentId + "");//PaymentId
                if (drPayments != null)
                {
                    foreach (DataRow drPaymentRow in drPayments)
                    {
                        // The message is overwritten on every call; the call before inserting
                        // passes none, so the payment row's message becomes empty.
                        drPaymentRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                        drPaymentRow[ERROR_MESSAGE] = erroMessage;
                        //provider adjustment
                        DataTable dtProviderAdjustment = dataSet.Tables["ProviderAdjustment"];
                        if (dtProviderAdjustment.Rows.Count > 0 && dtProviderAdjustment.Columns.Count > 0)
                        {
                            //update status in data
                            if (!dtProviderAdjustment.Columns.Contains(ERROR_MESSAGE))
                            {
                                dtProviderAdjustment.Columns.Add(ERROR_MESSAGE);
                            }
                            if (!dtProviderAdjustment.Columns.Contains(STATUS_COLUMN))
                            {
                                dtProviderAdjustment.Columns.Add(STATUS_COLUMN);
                            }
                            DataRow[] drProviderAdjustment = dtProviderAdjustment.Select("PaymentId = " + paymentId + "");//PaymentId
                            if (drProviderAdjustment != null)
                            {
                                foreach (DataRow drPA in drProviderAdjustment)
                                {
                                    drPA[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                }
                            }
                        }
                        //paid claims
                        DataTable dtPaidClaims = dataSet.Tables["PaidClaims"];
                        if (dtPaidClaims.Rows.Count > 0 && dtPaidClaims.Columns.Count > 0)
                        {
                            //update status in data
                            if (!dtPaidClaims.Columns.Contains(ERROR_MESSAGE))
                            {
                                dtPaidClaims.Columns.Add(ERROR_MESSAGE);
                            }
                            if (!dtPaidClaims.Columns.Contains(STATUS_COLUMN))
                            {
                                dtPaidClaims.Columns.Add(STATUS_COLUMN);
                            }
                            DataRow[] drPaidClaims = dtPaidClaims.Select("PaymentId = " + paymentId + "");//PaymentId
                            if (drPaidClaims != null)
                            {
                                foreach (DataRow drP in drPaidClaims)
                                {
                                    drP[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                    // A claim without a numeric Id throws here. The catch below
                                    // swallows it, so rows not yet reached keep their earlier
                                    // status.
                                    long claimid = Convert.ToInt64(drP["Id"]);
                                    //claim level adjustment
                                    DataTable dtClaimLevel = dataSet.Tables["ClaimLevelAdjustment"];
                                    if (dtClaimLevel.Rows.Count > 0 && dtClaimLevel.Columns.Count > 0)
                                    {
                                        //update status in data
                                        if (!dtClaimLevel.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            dtClaimLevel.Columns.Add(ERROR_MESSAGE);
                                        }
                                        if (!dtClaimLevel.Columns.Contains(STATUS_COLUMN))
                                        {
                                            dtClaimLevel.Columns.Add(STATUS_COLUMN);
                                        }
                                        DataRow[] drClaimLevel = dtClaimLevel.Select("ClaimId = " + claimid + "");
                                        if (drClaimLevel != null)
                                        {
                                            foreach (DataRow drN in drClaimLevel)
                                            {
                                                drN[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                            }
                                        }
                                    }
                                    //paid claim lines
                                    DataTable dtClaimLines = dataSet.Tables["PaidClaimLine"];
                                    if (dtClaimLines.Rows.Count > 0 && dtClaimLines.Columns.Count > 0)
                                    {
                                        //update status in data
                                        if (!dtClaimLines.Columns.Contains(ERROR_MESSAGE))
                                        {
                                            dtClaimLines.Columns.Add(ERROR_MESSAGE);
                                        }
                                        if (!dtClaimLines.Columns.Contains(STATUS_COLUMN))
                                        {
                                            dtClaimLines.Columns.Add(STATUS_COLUMN);
                                        }
                                        DataRow[] drClaimLines = dtClaimLines.Select("ClaimId = " + claimid + "");
                                        if (drClaimLines != null)
                                        {
                                            foreach (DataRow drClaimLineRow in drClaimLines)
                                            {
                                                drClaimLineRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
                                                // Each line's LineId must be numeric to reach its
                                                // adjustments; otherwise the same swallowed
                                                // exception ends the marking.
                                                long line_id = Convert.ToInt64(drClaimLineRow[LineId]);
                                                //paid claim line adjustment
                                                DataTable dtLineAdjustment = dataSet.Tables["PaidClaimLineAdjustment"];
                                                if (dtLineAdjustment.Rows.Count > 0 && dtLineAdjustment.Columns.Count > 0)
                                                {
                                                    //update status in data
                                                    if (!dtLineAdjustment.Columns.Contains(ERROR_MESSAGE))
                                                    {
                                                        dtLineAdjustment.Columns.Add(ERROR_MESSAGE);
                                                    }
                                                    if (!dtLineAdjustment.Columns.Contains(STATUS_COLUMN))
                                                    {
                                                        dtLineAdjustment.Columns.Add(STATUS_COLUMN);
                                                    }
                                                    DataRow[] drLineAdjustments = dtLineAdjustment.Select("LineId = " + line_id + "");
                                                    if (drLineAdjustments != null)
                                                    {
                                                        foreach (DataRow drLineAdjustmentRow in drLineAdjustments)
                                                        {
                                                            drLineAdjustmentRow[STATUS_COLUMN] = ROW_PROCESS_FAILED;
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
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Clear import screen field
        /// </summary>
        private void ClearImportData()
        {
        }
        #endregion
        #endregion
    }
}
