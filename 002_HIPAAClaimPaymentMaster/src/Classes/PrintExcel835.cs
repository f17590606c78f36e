/*
 * Sets up and drives a spreadsheet export of payment, claim and claim-line data. Initialize reads
 * the output directory, field lists, format and sheet mode from Registry835, makes sure the
 * directory exists, picks a file name that does not clash with an existing file, and creates a
 * Csv835, Ods835 or Excel835 writer. Print copies the stored settings onto that writer and passes
 * each record list to WriteLine. Finish saves to the chosen path, logs it and may open it; if Stop
 * has set StopFlag, it only closes the writer. The calls must come in the order Initialize, Print,
 * Finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.IO;

using DynamicArrayNamespace;
using HIPAABase;

using HIPAAUtilities;
using System.Data.SqlClient;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Represents a specific print class for XLS(x) Spreadsheet creation.
    /// </summary>
    public class PrintExcel835 : PrintVariantExcel835
    {
        /// <summary>
        /// This string is both the file extension and the choice of writer class. It is compared
        /// with "csv" and "ods" exactly as stored, so case matters.
        /// </summary>
        private string SpreadSheetFormat = string.Empty;

        private Spreadsheet835 _spreadsheetFile;
        private string _excelFileName;

        public bool AskToOpenExcelFile;
        /// <summary>
        /// This is true only when the registry value InSingleSheet is exactly "M". It goes to the
        /// Ods835 constructor and, in Print, to every writer type.
        /// </summary>
        private bool IsMultiSheet;
        private DynamicArray PaymentNodesFields;
        private DynamicArray ClaimNodesFields;
        private DynamicArray ClaimLinesNodesFields;
        private DynamicArray ClaimLevelAdjustment;
        private DynamicArray ProviderLevelAdjustment;
        private DynamicArray LineLevelAdjustment;

        private string _paymentAutoId;

        public int SavedPayments;
        public int SavedPaidClaims;

        private int _claimPosition;

        public Spreadsheet835 SpreadsheetFile
        {
            get { return _spreadsheetFile; }
        }

        /// <summary>
        /// Finish passes this to Save. It is separate from the inherited _inputShortFileName, which
        /// is what the output file name is built from.
        /// </summary>
        public string _shortFileName { get; set; }

        /// <summary>
        /// Initialize Excel Print Variant.
        /// </summary>
        /// <returns>True if successfull (valid paths), false otherwise.</returns>
        public override bool Initialize()
        {
            this._paymentAutoId = "";
            this.SavedPayments = 0;
            this.SavedPaidClaims = 0;
            this._claimPosition = 0;

            this.StopFlag = false;

            Registry835 registry = Registry835.GetRegistryWrapper();
            Log835 log = Log835.GetLog();

            // A registry value replaces any _outputDir already set. If the value is missing, the
            // inherited value is kept and must not be empty.
            if (registry["SpreadsheetFile"] != null)
            {
                this._outputDir = (string)registry["SpreadsheetFile"];
            }
            if (string.IsNullOrEmpty(this._outputDir))
            {
                log.ErrorMessage("You need to determine the directory where the Spreadsheet file will be saved!");
                return (false);
            }

            this.PaymentNodesFields = registry.GetFieldInArray("PaymentNodesFieldsExport");
            this.ClaimNodesFields = registry.GetFieldInArray("ClaimNodesFieldsExport");
            this.ClaimLinesNodesFields = registry.GetFieldInArray("ClaimLinesNodesFieldsExport");
            this.ClaimLevelAdjustment = registry.GetFieldInArray("ClaimLevelAdjustment");
            this.ProviderLevelAdjustment = registry.GetFieldInArray("ProviderLevelAdjustment");
            this.LineLevelAdjustment = registry.GetFieldInArray("LineLevelAdjustment");

            // Setup fails only when all three node field lists are null or empty. The three
            // adjustment lists may be empty.
            if ((this.PaymentNodesFields == null || this.PaymentNodesFields.Count() == 0) &&
                (this.ClaimNodesFields == null || this.ClaimNodesFields.Count() == 0) &&
                (this.ClaimLinesNodesFields == null || this.ClaimLinesNodesFields.Count() == 0))
            {
                log.ErrorMessage("You need to set up fields to be saved in the Spreadsheet file (menu item SpreadSheet -> " +
                    "SpreadSheet File Setup) !");
                return (false);
            }

            if (registry["SpreadsheetFormat"] != null)
            {
                this.SpreadSheetFormat = registry["SpreadsheetFormat"].ToString();
            }
            if (string.IsNullOrEmpty(this.SpreadSheetFormat))
            {
                log.ErrorMessage("You need to set up a format (XLS, XLSX or ODS) of the Spreadsheet file (menu item Setup -> " +
                    "SpreadSheet File Setup) !");
                return (false);
            }

            if (registry["InSingleSheet"] != null)
            {
                this.IsMultiSheet = registry["InSingleSheet"].ToString() == "M";
            }
            else
            {
                this.IsMultiSheet = false;
            }

            if (this.StopFlag)
            {
                return (false);
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Check that the output directory exists, if not create it
                if (this._outputDir.EndsWith("\\"))
                {
                    this._outputDir = this._outputDir.Substring(0, this._outputDir.Length - 1);
                }
                if (!Directory.Exists(this._outputDir))
                {
                    Directory.CreateDirectory(this._outputDir);
                }

                this._outputDir = this._outputDir + "\\";

                // Determine Excel File Name

                string excelFileNameSuggested = this._inputShortFileName;
                // The check is "> 0", not ">= 0", so a name that starts with its only dot, such as
                // ".835", keeps its full text. "remit.835" becomes "remit". A null input name
                // throws here, and the catch below logs it and returns false.
                var lastIndexPointSuggested = excelFileNameSuggested.LastIndexOf('.');
                if (lastIndexPointSuggested > 0)
                {
                    excelFileNameSuggested = excelFileNameSuggested.Substring(0, lastIndexPointSuggested);
                }

                var counterInteger = 1;
                var excelFileNameSuggestedOriginalValue = excelFileNameSuggested;
                // If "remit.xlsx" exists, the loop tries "remit_1.xlsx", then "remit_2.xlsx", and
                // so on. Each suffix is added to the original base name, so suffixes never pile
                // up.
                while (File.Exists(this._outputDir + excelFileNameSuggested + "." + this.SpreadSheetFormat))
                {
                    excelFileNameSuggested = excelFileNameSuggestedOriginalValue + "_" + counterInteger.ToString();
                    counterInteger++;
                }

                // An empty name reaches this point only when the input name was empty or was only
                // an extension such as ".835"? No: it is reached only when the input short file
                // name was empty. Even then it returns false, and the finally block still restores
                // the cursor.
                if (excelFileNameSuggested == string.Empty)
                {
                    log.ErrorMessage("Spreadsheet File Name is not set!");
                    return (false);
                }

                string excelFileName = StringFunc.MakeValidFileName(excelFileNameSuggested);
                excelFileName = excelFileName + "." + this.SpreadSheetFormat;

                // Any format other than "csv" or "ods", including "xls" and "xlsx", falls to the
                // Excel835 branch.
                if (this.SpreadSheetFormat == "csv")
                {
                    this._spreadsheetFile = new Csv835();
                }
                else if (this.SpreadSheetFormat == "ods")
                {
                    this._spreadsheetFile = new Ods835(this.IsMultiSheet);
                }
                else
                {
                    /* "xls" || "xlsx" */
                    this._spreadsheetFile = new Excel835(this.SpreadSheetFormat);
                }
                // The full path is kept for Finish, which saves and opens the file there.
                this._excelFileName = this._outputDir + excelFileName;
            }
            catch (Exception except)
            {
                log.ErrorMessage(except);
                return (false);

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return (true);
        }

        /// <summary>
        /// Print a 835/276/277 X12 structure in an Excel document.
        /// </summary>
        /// <param name="lstitem"></param>
        /// <param name="imageFileName"></param>
        /// <returns>True if print was successfull, false otherwise.</returns>
        public override bool Print(List<DynamicArray> lstitem, string imageFileName)
        {
            try
            {
                // A stopped job returns true, so cancelling is not reported as a print failure.
                if (this.StopFlag)
                {
                    return (true);
                }

                // If Initialize failed or was never called, the writer is null. Nothing is
                // written, yet the method still returns true.
                if (this._spreadsheetFile != null)
                {
                    // The settings are copied onto the writer again before every WriteLine, so
                    // each call sees the current field lists and format.
                    this._spreadsheetFile.SpreadSheetFormat = this.SpreadSheetFormat;
                    this._spreadsheetFile.PaymentNodesFields = this.PaymentNodesFields;
                    this._spreadsheetFile.ClaimNodesFields = this.ClaimNodesFields;
                    this._spreadsheetFile.ClaimLinesNodesFields = this.ClaimLinesNodesFields;
                    this._spreadsheetFile.ClaimLevelAdjustment = this.ClaimLevelAdjustment;
                    this._spreadsheetFile.ProviderLevelAdjustment = this.ProviderLevelAdjustment;
                    this._spreadsheetFile.LineLevelAdjustment = this.LineLevelAdjustment;
                    this._spreadsheetFile.IsMultiSheet = this.IsMultiSheet;
                    Log835.GetLog().LogEvent("Processing start to generate spread sheet at " + DateTime.Now.ToString());
                    this._spreadsheetFile.WriteLine(lstitem);
                }
            }
            catch (Exception)
            {
                // Any exception from the writer is swallowed without logging, and the only sign of
                // it is the false result.
                return (false);
            }
            return (true);
        }

        public override void Finish()
        {
            Log835 log = Log835.GetLog();
            try
            {
                // If we pressed the stop button, close the spreadsheet file and exit
                if (this.StopFlag)
                {
                    // When stopped, the writer is closed without saving, so no file is written.
                    // The writer reference is not cleared on this path.
                    if (this._spreadsheetFile != null)
                    {
                        this._spreadsheetFile.Close();
                    }
                    return;
                }

                // If Save returns false, nothing is logged and the file is not opened. The writer
                // reference is still dropped below.
                if ((this._spreadsheetFile != null) && (this._spreadsheetFile.Save(this._shortFileName, this._excelFileName)))
                {
                    log.LogEvent("\tThe file '" + this._excelFileName + "' has been created");

                    // Open the file only when the form is visible.
                    if (LogUtil.FormIsVisible && !this.StopFlag)
                    {
                        // The file is opened only when the log form is visible and no stop has
                        // been requested.
                        this._spreadsheetFile.Open(this._excelFileName);
                    }
                }
                // Clearing the writer makes any later Print or Finish call do nothing until
                // Initialize builds a new one.
                this._spreadsheetFile = null;
            }
            catch (Exception except)
            {
                // Errors from Save or Open are logged and not rethrown, and the writer reference
                // then stays set.
                log.ErrorMessage(except);
            }
        }
    }
}
