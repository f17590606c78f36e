/*
 * Processes 835 remittance files, or rows returned by a SQL query, by connecting a parsing
 * handler's events to screen display, printing, imaging, database export and spreadsheet export.
 * Initialize checks the selected actions, license, path and settings, and Execute then walks a
 * directory or calls ParseFile. ParseFile creates a fresh Handler835, subscribes to its events,
 * prepares each selected output and starts parsing. Each ready claim passes through
 * Hndl_ClaimIsReady, and the end of the file goes through Hndl_FinishParsing, then
 * EndWorkWithFile, which the exception paths also call. The Need* flags are shared state, and a
 * failing output can switch its own flag off partway through a file.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using HIPAAUtilities.Print;
using DynamicArrayNamespace;
using EDI_Exchange.Classes;
using EDI_Exchange.Integration;
using HIPAAUtilities;
using HipaaCustomControls;

namespace HIPAAClaimPaymentMaster.Classes
{
    class Commands835 : EDICommandsWithExchange
    {
        #region Fields

        /// <summary>
        /// Parser for the file in progress. It is created in ParseFile and set back to null at the
        /// end of EndWorkWithFile, so the count properties return 0 between files.
        /// </summary>
        private Handler835 _hndl;
        /// <summary>
        /// Filled either with all claim strings of one payment or with a single claim record before
        /// each call to _prnt.Print.
        /// </summary>
        private PaymentForm _form;
        /// <summary>
        /// Spreadsheet exporter. The query path uses the instance built in the constructor, while
        /// ParseFile replaces it with one named after the current file.
        /// </summary>
        private PrintExcel835 _print835;
        /// <summary>
        /// Shared by every file of a run; Stop calls both its Stop and Finish.
        /// </summary>
        private readonly PrintProcessor _prnt;
        private SqlExport835 _sqlExp;
        private Print835 _printExp;
        /// <summary>
        /// Claim strings of the payment currently being assembled. It is filled claim by claim and
        /// cleared after the payment's last claim is printed.
        /// </summary>
        private List<string> mdictEOP;
        /// <summary>
        /// When true, each claim is printed or imaged as its own page instead of being gathered
        /// into a whole payment. It is reset to false at the start of every file.
        /// </summary>
        private bool _pageForEachClaim;
        /// <summary>
        /// Set only by SelectPrinter after the name is validated, and passed to SetTypeOfPrinting
        /// for every file.
        /// </summary>
        private string _printerNameFromCL;

        #endregion

        #region Constructor

        public Commands835()
            : base()
        {
            // Messages are suppressed when no form is visible or the RecordsOnlyInLog registry
            // flag is set, so console runs write only to the log.
            _log = Log835.GetLog();
            Reg = Registry835.GetRegistryWrapper();
            _log.WithoutMessage = !LogUtil.FormIsVisible || Reg.BooleanValue("RecordsOnlyInLog");

            _sqlExp = new SqlExport835();
            _print835 = new PrintExcel835();
            _prnt = new PrintProcessor(_log, true);

            //dictionaries are loaded in main form in grid view
            if (!LogUtil.FormIsVisible)
            {
                // The instance is created only for what its constructor does and is not kept.
                new Dictionaries835();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Claims counted by the current handler, or 0 when no file is being parsed.
        /// </summary>
        public int ClaimCount
        {
            get
            {
                if (_hndl == null)
                    return 0;

                return _hndl.mlngClaimCounter835;
            }
        }

        /// <summary>
        /// Payment (BPR) count from the current handler, or 0 when no file is being parsed.
        /// </summary>
        public int PaymentCount
        {
            get
            {
                if (_hndl == null)
                    return 0;

                return _hndl.mintBPRCounter;
            }
        }

        public override int PercentDone
        {
            get
            {
                if (_hndl == null)
                    return 0;

                return _hndl.PercentDone;
            }
        }

        public string FilePath
        {
            get { return FileName; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parameterless check used by AutoprocessInternal. It rejects a run with no output
        /// selected and otherwise defers to the base class.
        /// </summary>
        public override bool Initialize()
        {
            //check the values of NeedToShowOnScreen, NeedToPrintForm and NeedToCreateImage properties that Program determined exactly; NeedToCheckOnCompliance property are determined in main form
            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb && !NeedToExportToExcel)
            {
                _log.ErrorMessage("No action is selected for file or directory!");
                return false;
            }

            return base.Initialize();
        }


        /// <summary>
        /// Full check for interactive runs. The license step runs first and only turns DB export
        /// off, so a run whose sole action was DB export then fails the no-action test below.
        /// </summary>
        public bool Initialize(bool workWithQuery)
        {
            // License check
            if (NeedToExportToDb && !Program.License.DatabaseIsLicensed)
            {
                _log.ErrorMessage("License for work with database is not valid! Records will not be exported to database.");
                NeedToExportToDb = false;
            }

            //check the values of NeedToShowOnScreen, NeedToPrintForm and NeedToCreateImage properties that Program determined exactly; NeedToCheckOnCompliance property are determined in main form
            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb && !NeedToExportToExcel)
            {
                _log.ErrorMessage("No action is selected for file or directory!");
                return false;
            }

            // Query mode has no input path, so only the evaluation check applies.
            if (workWithQuery)
            {
                // Checking the trial period  
                CheckEvaluation();
            }
            else
            {
                if (!CheckPath())
                    return false;

                //if EDI Exchange is not used, ProcessedFolder will be empty string
                if (EdiExchange.EdiExchangeIsUsed)
                {
                    // Must be set before CheckSettings, which receives the same EDI Exchange flag.
                    ProcessedFolder = EdiExchange.GetProcessedFileDir();
                }

                if (!CheckSettings(EdiExchange.EdiExchangeIsUsed))
                    return false;

                if (EdiExchange.EdiExchangeIsUsed)
                {
                    try
                    {
                        // The compliance checker exists only under EDI Exchange. If its
                        // construction throws, the error is logged only when a compliance check
                        // was requested, and _chk keeps its earlier value.
                        _chk = new ComplianceCheck(NeedToShowOnScreen);
                    }
                    catch
                    {
                        if (NeedToCheckOnCompliance)
                            _log.ErrorMessage("Can't check on compliance");
                    }
                }
            }

            _log.ShowOnlyOnScreen = NeedToShowOnScreen;
            _log.FileProcessing = true;

            return true;
        }


        /// <summary>
        /// Resets the stop flag so that a previous Stop does not block this run. In directory mode,
        /// EndWorkWithFile calls ProcessFilesInEdiDirectory after each file.
        /// </summary>
        public override void Execute()
        {
            LogUtil.NewLogItem();
            _stopFlag = false;

            //if wrong type of file in log will not be any message without this
            if (!NeedToShowOnScreen)
                _log.FileProcessing = true;

            if (UseDirectory)
                ProcessEdiDirectory();
            else
                ParseFile();

            DisposeChecker();

            _log.FileProcessing = false;
        }

        /// <summary>
        /// Builds a spreadsheet from database rows chosen by a user query instead of from a file.
        /// </summary>
        public void ExecuteQuery(string query, bool isLiveConnection)
        {
            StartTiming();
            _log.LogEvent("Processing started at " + StartFileTime + "; User: " + WindowsIdentity.GetCurrent().Name + Environment.NewLine);

            if (string.IsNullOrWhiteSpace(query))
            {
                _log.ErrorMessage("\tQuery is empty!");
                return;
            }
            _log.LogEvent("Query: " + Environment.NewLine + query);
            _log.LogEvent("");

            // Leading spaces and letter case are ignored, so " select * ..." is accepted, while an
            // UPDATE statement is rejected.
            if (!query.Trim().ToUpper().StartsWith("SELECT"))
            {
                _log.ErrorMessage("\tQuery is not a SQL SELECT statement!");
                return;
            }

            Registry835 reg = Registry835.GetRegistryWrapper();
            Log835 log = Log835.GetLog();

            string spreadsheetFile = string.Empty;
            bool needToProcess = true;
            if (reg["SpreadsheetFile"] != null)
                spreadsheetFile = (string)reg["SpreadsheetFile"];

            // A missing spreadsheet location skips processing, but the end-of-processing lines are
            // still logged.
            if (string.IsNullOrEmpty(spreadsheetFile))
            {
                log.ErrorMessage("You need to determine the directory where the Spreadsheet file will be saved!");
                needToProcess = false;
            }

            try
            {
                if (needToProcess)
                {
                    Database835 dat = new Database835();
                    dat.OpenDataConnection(false);

                    SqlToArray835 sqlToArray = new SqlToArray835(dat);
                    int intPaymentCount;
                    int intClaimCount;

                    // Returns the record array and reports payment and claim counts through the
                    // out parameters. A null result ends the method without the closing log lines.
                    DynamicArray dynamicArray = sqlToArray.GetRecords(query, out intPaymentCount, out intClaimCount);
                    if (dynamicArray == null)
                        return;

                    _log.LogEvent("\tNumber of found payments: " + intPaymentCount);
                    _log.LogEvent("\tNumber of found claims: " + intClaimCount);

                    if (dynamicArray.StringValue == "")
                        return;
                    _log.LogEvent("");

                    //user can select any field or set of fields by query and payment data will be parsed 
                    int lngPaymentCounter = dynamicArray.Field(1).count;
                    Create835String create835String = new Create835String();
                    List<DynamicArray> lstPayment = new List<DynamicArray>();

                    for (int i = 1; i <= lngPaymentCounter; i++)
                    {
                        List<string> item835 = sqlToArray.PaymentItemFromTables(dynamicArray.Value(1, i).StringValue);
                        if (item835 != null)
                        {
                            //File name and output directory for each file is set in PrintExcel835.Initialize
                            _print835.ShortFileName = "ClaimsFromDB";

                            // Initialize runs once for every payment that returned items, and a
                            // failure clears NeedToExportToExcel.
                            if (!_print835.Initialize())
                                NeedToExportToExcel = false;

                            foreach (string item in item835)
                            {
                                lstPayment.Add(new DynamicArray(item));
                            }
                        }
                    }
                    // All collected payments are written in one call with an empty source file
                    // name, then the spreadsheet is finished.
                    _print835.Print(lstPayment, string.Empty);
                    _print835.Finish();

                    _log.ProcessingTimeResultInLog(intPaymentCount, StartFileTime, true);
                }

                _log.LogEvent("Processing ended at " + DateTime.Now.ToString("HH:mm:ss"));
                _log.LogEvent("");
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
            }
        }

        /// <summary>
        /// Sets up every selected output for one file, then hands the file to the parser. Output is
        /// produced later, from the handler's events.
        /// </summary>
        protected override void ParseFile()
        {
            if (_stopFlag)
                return;

            InvokeStartParseFile(EventArgs.Empty);
            _pageForEachClaim = false;

            //it works if !NeedToPrintForm && !NeedToUseDefaultPrinter
            mdictEOP = new List<string>();

            try
            {
                StartTiming();

                if (!NeedToShowOnScreen)
                {
                    _log.LogEvent("File '" + ShortFileName + "' processing started at " + StartFileTime);
                }

                // The SingleClaim display mode is honored only when nothing is shown on screen.
                if (!NeedToShowOnScreen && Reg["DisplayMode"] != null && Reg["DisplayMode"].ToString() == "SingleClaim")
                {
                    _pageForEachClaim = true;
                }

                // Example: with only DB export selected, all five flags tested here are false, so
                // claims are treated page by page and no whole-payment list is built.
                if (!NeedToPrintForm && !NeedToCreateImage && !NeedToShowOnScreen && !_pageForEachClaim && !NeedToExportToExcel) //nothing is set by user and only bcc file will be created
                {
                    _pageForEachClaim = true;
                }

                // A new handler is created for every file, so events are never subscribed twice on
                // the same instance.
                _hndl = new Handler835();
                _hndl.ClaimIsReady += Hndl_ClaimIsReady;
                _hndl.FinishParsing += Hndl_FinishParsing;
                _hndl.MaxClaimQuantityExceeded += Hndl_MaxClaimQuantityExceeded;
                _hndl.MaxClaimsQuantity = MaxClaimsQuantity;

                ImagePathProvider835 pathProvider = new ImagePathProvider835(ShortFileName);
                using (ImageInfoProvider835 infoProvider = new ImageInfoProvider835())
                {
                    // On failure the method returns before any parsing, and EndWorkWithFile is not
                    // called for this file.
                    if (!_prnt.SetTypeOfPrinting(pathProvider, infoProvider, NeedToPrintForm, NeedToCreateImage, NeedToShowOnScreen, _printerNameFromCL))
                    {
                        _log.LogEvent("\tErrors while set type of printing. File processing stopped.");
                        return; //if error process will be interrupted
                    }

                    _form = new PaymentForm();

                    if (NeedToPrintForm)
                    {
                        _log.LogEvent("\tPayments will be printed");
                    }

                    if (NeedToCreateImage)
                    {
                        _log.LogEvent("\tPayment Record Images will be created");
                    }

                    if (NeedToExportToDb)
                    {
                        _sqlExp = new SqlExport835();
                        _log.LogEvent("\tPayment Records will be exported");

                        //if error process will not be interrupted, so user can use printing
                        if (!_sqlExp.Initialize(ShortFileName))
                        {
                            _sqlExp.Finish();
                            NeedToExportToDb = false;
                        }
                    }

                    if (NeedToExportToExcel)
                    {
                        // A new exporter per file carries the current file name into
                        // PrintExcel835.Initialize.
                        _print835 = new PrintExcel835 { ShortFileName = ShortFileName };

                        _log.LogEvent("\tPayment Spread Sheet will be created");

                        //File name and output directory for each file is set in PrintExcel835.Initialize
                        if (!_print835.Initialize())
                            NeedToExportToExcel = false;
                    }

                    // Parsing starts last, after every output that its events may feed has been
                    // prepared.
                    _hndl.Parse(FileName);
                }
            }
            catch (ApplicationException exc)
            {
                _log.LogEvent(exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _isLoadFile = false;
                if (!string.IsNullOrWhiteSpace(exc.Message))
                {
                    _errorMsg = exc.Message;
                }
                EndWorkWithFile();
            }
            catch (Exception exc)
            {
                _log.LogEvent(exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _isLoadFile = false;
                if (!string.IsNullOrWhiteSpace(exc.Message))
                {
                    _errorMsg = exc.Message;
                }
                EndWorkWithFile();
            }
        }

        /// <summary>
        /// Opens the shared EDI editor with the 835 log. The ref arguments let the editor change
        /// which file is current.
        /// </summary>
        public static void ShowEdiEditor(IWin32Window owner, ref string fileName, ref string shortFileName)
        {
            EdiCommands.ShowEditor(owner, ref fileName, ref shortFileName, "the_edi_editor.htm", Log835.GetLog());
        }

        #region Event Handlers

        #region Hndl Events

        /// <summary>
        /// Does nothing after Stop, which also skips EndWorkWithFile. Totals are logged only when
        /// the handler reports no errors in the file.
        /// </summary>
        void Hndl_FinishParsing(object sender, EventArgs e)
        {
            if (_stopFlag)
                return;

            if (!_hndl.ErrorsInFile)
            {
                if (NeedToShowOnScreen || NeedToPrintForm || NeedToCreateImage)
                {
                    // Ends the print or image job before the totals are logged.
                    _prnt.Finish();

                    if (NeedToPrintForm)
                    {
                        _log.LogEvent("\t" + _hndl.mintBPRCounter + " Payments with " + _hndl.mlngClaimCounter835 + " claims have been printed");
                    }

                    if (NeedToCreateImage)
                    {
                        _log.LogEvent("\t" + _hndl.mintBPRCounter + " Payments with " + _hndl.mlngClaimCounter835 + " claims have been imaged");
                    }
                }

                if (NeedToExportToDb)
                {
                    _log.LogEvent("\t" + _sqlExp.SavedPayments + " Payments with " + _sqlExp.SavedPaidClaims + " claims have been exported");
                }

                if (NeedToExportToExcel)
                {
                    _print835.LstPayment = _hndl.lstitemPayment;
                    _print835.Print(_hndl.lstitemPayment, FileName);

                    int intPaymentCount = 0;
                    string strPaymentNumber = string.Empty;
                    // Counts runs of equal payment numbers (value 3,2) in consecutive items, not
                    // distinct numbers. For example, numbers A, A, B, A give 3 payments.
                    foreach (DynamicArray item in _hndl.lstitemPayment)
                    {
                        if (strPaymentNumber != item.Value(3, 2).StringValue)
                        {
                            intPaymentCount++;
                            strPaymentNumber = item.Value(3, 2).StringValue;
                        }
                    }
                    _log.LogEvent("\t" + intPaymentCount + " Payments with " + _print835.LstPayment.Count + " claims have been exported");
                    _sqlExp.Finish();
                }

                if (!NeedToShowOnScreen || NeedToExportToDb)
                {
                    _log.LogEvent("\tProcessing of the file " + ShortFileName + " ended at " + DateTime.Now);
                }
            }

            _isLoadFile = true;
            _errorMsg = string.Empty;
            EndWorkWithFile();
        }

        /// <summary>
        /// Common end of every file, whether parsing succeeded or threw. It dereferences _hndl and
        /// finally clears it.
        /// </summary>
        private void EndWorkWithFile()
        {
            // File disposal and the timing summary run only in batch-style work, meaning no screen
            // output, or whenever DB export is on.
            if (!NeedToShowOnScreen || NeedToExportToDb)
            {
                DeleteOrRemoveFile(_hndl.TraidingPartnerID, "835", "");

                _log.ProcessingTimeResultInLog(_hndl.PaidClaimCounter, StartFileTime, false);
                _log.LogEvent("");

                InvokeFileIsReady(EventArgs.Empty);
            }

            _log.StatsInLog(_hndl.PaidClaimCounter);

            // The transaction log is written only for a DB export that was not stopped and only
            // under EDI Exchange. With no saved record IDs it records an empty ID and a count of
            // 0.
            if (_sqlExp != null && NeedToExportToDb && !_stopFlag)
            {
                if (EdiExchange.EdiExchangeIsUsed)
                {
                    if (!string.IsNullOrEmpty(_sqlExp.RecordIDs.StringValue))
                    {
                        _chk.WriteProcessingInTransLog(_hndl.TraidingPartnerID, ShortFileName, "835", _sqlExp.RecordIDs.Field(1).StringValue, _hndl.mintBPRCounter, "", _StartDateTime, DateTime.Now, _hndl.EdiVersion, _isLoadFile, _filePath, _errorMsg, "");
                    }
                    else
                    {
                        _chk.WriteProcessingInTransLog(_hndl.TraidingPartnerID, ShortFileName, "835", String.Empty, 0, "", _StartDateTime, DateTime.Now, _hndl.EdiVersion, _isLoadFile, _filePath, _errorMsg, "");
                    }
                }
                _sqlExp.Finish();
            }

            if (NeedToExportToExcel)
            {
                _print835.Finish();
            }

            // In directory mode, the next file is processed from here.
            if (UseDirectory)
                ProcessFilesInEdiDirectory();

            _hndl = null;
        }

        /// <summary>
        /// Handles one parsed claim. The handler's current payment item (mitemPayment) is sent to
        /// each output that is still enabled.
        /// </summary>
        void Hndl_ClaimIsReady(object sender, PaymentClaimEventArgs e)
        {
            InvokeRecordParsingIsReady(e);

            //if user needs to have result on sreen or by printing he need to see EOP, so we print this element despite the user decision about PageForEachClaim
            if (!_pageForEachClaim || NeedToShowOnScreen)
            {
                mdictEOP.Add(_hndl.mitemPayment.StringValue);
                if (e.LastClaimInPayment)
                {
                    _form.SetRecordSet(mdictEOP); //send EOP dictionary to the form for filling data on the form
                    bool printIsSuccessful = _prnt.Print(_form); //when we print EOP log will record the quantity of BPRs and claims belongs to them
                    mdictEOP.Clear(); //data in EOP don't need any more

                    // A failed screen print stops the parser, because nothing further can be
                    // displayed.
                    if (NeedToShowOnScreen && !printIsSuccessful)
                    {
                        _hndl.Stop = true;
                    }
                }
            }

            if (NeedToPrintForm || NeedToCreateImage)
            {
                if (_pageForEachClaim) //when _pageForEachClaim property of PaymentForm is 'true' EbtireRecord won't be printed and EOP will take its place
                {
                    _form.SetRecord(_hndl.mitemPayment, _hndl.mlngClaimCounter835);
                    _prnt.Print(_form);
                }
            }

            if (NeedToExportToDb)
            {
                // The first failed write disables DB export for the rest of the file.
                if (!_sqlExp.WriteSQLRemittanceRecord(_hndl.mitemPayment))
                    NeedToExportToDb = false;
            }

            if (NeedToExportToExcel)
            {
                // Only non-empty items are gathered, and the list is created on first use.
                // Hndl_FinishParsing passes this list to the spreadsheet exporter.
                if (_hndl.mitemPayment != null && _hndl.mitemPayment.Length() > 0)
                {
                    if (_hndl.lstitemPayment == null)
                        _hndl.lstitemPayment = new List<DynamicArray>();

                    _hndl.lstitemPayment.Add(_hndl.mitemPayment);
                }
            }

            // If every output has been switched off along the way, for example when DB export was
            // the only one and a write failed, parsing stops early.
            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb && !NeedToExportToExcel)
            {
                _hndl.Stop = true;
            }
        }

        #endregion

        /// <summary>
        /// The stop flag makes ParseFile and Hndl_FinishParsing return at once. The parser is
        /// halted and the print job is ended here. The auto flag changes only the logged message.
        /// </summary>
        public override void Stop(bool auto = false)
        {
            _stopFlag = true;

            if (_hndl != null)
            {
                _hndl.Stop = true;
            }

            if (_prnt != null)
            {
                _prnt.Stop();
                _prnt.Finish();
            }

            _log.LogEvent(auto ? "\tProcess was aborted." : "\tProcess was aborted by user.");
            _log.LogEvent("");
        }

        /// <summary>
        /// Accepts the name only when the system reports valid settings for it. Any exception
        /// counts as invalid, and the stored name then stays unchanged.
        /// </summary>
        public bool SelectPrinter(string nameOfPrinter)
        {
            try
            {
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = nameOfPrinter;

                if (settings.IsValid)
                {
                    _printerNameFromCL = nameOfPrinter;
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        public override void Autoprocess()
        {
            // Scans the 835 subfolder of the EDI Exchange inbox.
            Path = EdiExchange.GetInboxDir() + "\\835";
            AutoprocessInternal();
        }

        public override void AutoprocessOneFile(string pathToFile)
        {
            Path = pathToFile;
            AutoprocessInternal();
        }

        /// <summary>
        /// Applies the saved autoprocess options, turns screen output and compliance checking off,
        /// and clears Path afterwards. NeedToExportToExcel is not set here and keeps its earlier
        /// value.
        /// </summary>
        private void AutoprocessInternal()
        {
            AutoprocessSettings settings;
            if (!EdiAutoprocess.AutoProcessSettings(out settings))
            {
                _log.ErrorMessage("You have not set Autoprocess Options!");
                return;
            }

            NeedToExportToDb = settings.NeedToExportToDb;
            NeedToPrintForm = settings.NeedToPrintForm;
            NeedToCreateImage = settings.NeedToCreateImage;
            NeedToShowOnScreen = false;
            NeedToCheckOnCompliance = false;

            if (Initialize())
                Execute();

            Path = "";
        }

        #endregion
    }
}
