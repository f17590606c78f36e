using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DynamicArrayNamespace;

using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using HIPAAUtilities.Messages;

using EDI_Exchange.Classes;
using HIPAABase;
using HIPAABase.Messages;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Builds 835 EDI text from a payment query, writes it to one or more files and can send them
    /// to a trading partner. One instance holds the result of its last build, and the write and
    /// send methods read that result.
    /// </summary>
    class Create835Service
    {
        private readonly Create835String _createStr;
        /// <summary>
        /// Filled only by CreateEdiWithClaimsGrouped, with one builder per payer/payee group. A
        /// later group whose key text is the same replaces the earlier entry.
        /// </summary>
        private Dictionary<string, Create835String> _multipleCreateStrList;
        /// <summary>
        /// Is used for a log
        /// Another Instance of the log is created in every detail class
        /// </summary>
        private readonly Log835 _log;

        /// <summary>
        /// Is used as a trading partner for EDI Exchange
        /// </summary>
        private HIPAAUtilities.TradingPartnerUtility mitemTradingPartner;
        /// <summary>
        /// The array represent First payment's ID + Last payment's ID + record ids that are saved in EDI
        /// </summary>
        private DynamicArray firstAndLastIDs;

        /// <summary>
        /// Null when the registry value is absent or empty. Zero or a negative value also turns
        /// batching off, because the loop in CreateEdi checks for a value above zero.
        /// </summary>
        private readonly int? _maxClaimCountPerFile;

        /// <summary>
        /// Is used for a count of a sent record
        /// </summary>
        public int CurrentRecord { get; private set; }
        #region Progress bar information section
        /// <summary>
        /// Number of claims that are paid
        /// </summary>
        public int ClaimsCount { get; private set; }
        /// <summary>
        /// Number of payments for a filter
        /// </summary>
        public int PaymentsCount { get; private set; }
        // ======= write out to file
        public string FileName { get; private set; }
        public string ShortFileName { get; private set; }
        public string OutboxDir { get; private set; }
        

        /// <summary>
        /// Joined output of the grouped builders. Each builder's text is split on "~" and every
        /// segment is written on its own line, still ending in "~". A blank line follows each
        /// group, so "ISA*..~GS*..~" becomes "ISA*..~\r\nGS*..~\r\n\r\n". Empty when no grouped
        /// build has run.
        /// </summary>
        public string ResultsString 
        { 
            get
            {
                //they need to be created from the Query function. 
                if (_multipleCreateStrList != null &&
                    _multipleCreateStrList.Any())
                {
                    StringBuilder sb = new StringBuilder();
                    _multipleCreateStrList.Select(csr =>
                        {
                            return csr.Value;
                        }).ToList().ForEach(cs =>
                        {
                            var seperate = cs.ResultString.ToString().Split(new String[] { "~" },StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < seperate.Length; i++)
                            {
                                sb.Append(seperate[i]);
                                sb.AppendLine("~");
                                
                            }
                            sb.AppendLine();

                        });
                    return sb.ToString();
                }
                return String.Empty;
            }     
        }
        /// <summary>
        /// Output of CreateEdi. Several interchanges are separated by "=====EOF=====" lines, which
        /// WriteTextInFile and SendFilesToTP split on.
        /// </summary>
        public string ResultString { get
            {
                if (ResultStringBuilder == null)
                {
                    return "";}
                return ResultStringBuilder.ToString();
            } }
        public StringBuilder ResultStringBuilder { get; set; }
        #endregion
        // ======= write out to file

        public string ST02 { get { return _createStr.ST02; } }

        #region Segment count information
        /// <summary>
        /// Representd a TransactionSet count at the moment
        /// </summary>
        public int TSCount { get; private set; }
        #endregion
        /// <summary>
        /// Comma-terminated payment IDs, such as "12,15,". CreateEdi clears them and fills them,
        /// then copies them into firstAndLastIDs for the send step.
        /// </summary>
        public StringBuilder sbRECORD_IDS_SUCCESS = new StringBuilder(),
            sbRECORD_IDS_FAILED = new StringBuilder(),
                sbRECORD_IDS_SUBMIT = new StringBuilder();

        // File name creation
        private EDI_Exchange.Classes.FileNames.FileNameCreator _fc = new EDI_Exchange.Classes.FileNames.FileNameCreator("835");

        private const string FILE_TYPE = "835";
        /// <summary>
        /// Creates a new Create835Service with a new Create835String
        /// Initializes the list of identifiers that is used in reports
        /// Creates a new log object 
        /// </summary>
        public Create835Service()
        {
            var reg = Registry835.GetRegistryWrapper();
            // The OneClaimPerPayment registry flag chooses which builder is used. The same choice
            // is repeated for every group in CreateEdiWithClaimsGrouped.
            this._createStr = Convert.ToBoolean(reg["OneClaimPerPayment"])  ? new Create835OneClaimPerPaymentString() : new Create835String();
            if (!String.IsNullOrEmpty((reg["MaxClaimCountPerFile"])?.ToString()))
            {
                this._maxClaimCountPerFile = Convert.ToInt32(reg["MaxClaimCountPerFile"]);
            }
            this.mitemTradingPartner = new HIPAAUtilities.TradingPartnerUtility();
            this._log = Log835.GetLog();
        }
        /// <summary>
        /// Starts the creation of the EDI document
        /// All parameters are taken from the command line
        /// </summary>
        public void CreateEdiFromCommandLine(string txtQuery, string fileName, string tradingPartnerID, bool SendFile)
        {
            try
            {
                // An existing target file stops the run before the query is made, because
                // WriteToFile would refuse to overwrite it when no form is shown.
                if (File.Exists(fileName))
                {
                    _log.ErrorMessage("File with the same name already exists.");
                    return;
                }
                tradingPartnerID = tradingPartnerID.Trim();
                CompanySetup myCompanySetup;
                EDIEnvelope env;
                EDIVersion envVersion;
                if (!CreateEnvelope(tradingPartnerID, out myCompanySetup, out env, out envVersion))
                    return;

                string isaSegment = env.ISA;
                string gsSegment = env.GS;

                if (!CreateEdi(txtQuery, envVersion, env.DateToUse, isaSegment, gsSegment, null))
                {
                    _log.LogEvent("EDI transaction is NOT created.");
                    return;
                }
                string fileId = "";
                if (myCompanySetup != null)
                {
                    fileId = myCompanySetup.FileID;
                }

                // The trading partner may have been cleared during envelope creation, so it is
                // looked up again from the ID in ISA field 9 before the file name is built.
                if (mitemTradingPartner == null)
                    EDI_Exchange.Classes.TradingPartner.GetTPUtilityFromID(env.ISASegment.Field(9).StringValue, 
                        ref mitemTradingPartner, true);

                List<String> createdFileNames;
                if (String.IsNullOrEmpty(fileName))
                {
                    if (!this.WriteToDefaultFile(fileId, out createdFileNames))
                        return;
                }
                else
                {
                    // CheckPath returning true means the path was not accepted, and the run stops
                    // without writing.
                    if (EDI_Exchange.Classes.TradingPartner.CheckPath(ref fileName, Registry835.GetRegistryWrapper().RegistryValue("OutboxDir"),
                                          FILE_TYPE, tradingPartnerID, mitemTradingPartner))
                        return;
                    if (!this.WriteToFile(fileName, out createdFileNames))
                        return;
                }
                if (SendFile)
                {
                    SendFilesToTP(createdFileNames);
                }
            }
            catch(Exception ex)
            {
                // The log indent is reset before the error is logged so that the message is not
                // indented.
                LogUtil.Offset = 0;
                _log.ErrorMessage(ex.Message);
            }
            finally
            {
                LogUtil.Offset = 0;
            }
        }

        /// <summary>
        /// The envelope of a file created from the command line or the main window: the trading
        /// partner of the ID (none when it is empty), the default company as sender, the ISA and GS
        /// of the settings, and the version that ISA12 gives.
        /// </summary>
        private bool CreateEnvelope(string tradingPartnerID, out CompanySetup myCompanySetup, out EDIEnvelope env, out EDIVersion envVersion)
        {
            myCompanySetup = null;
            env = null;
            envVersion = EDIVersion.VersionNull;
            if (!EDI_Exchange.Classes.TradingPartner.GetTPUtilityFromID(tradingPartnerID, ref mitemTradingPartner, true))
                return false;

            var reg = Registry835.GetRegistryWrapper();

            CompanySetup.ReadCompany(reg, _log, out myCompanySetup);

            // New logic to create unique control and group control numbers //5010
            GSSettings gssets = new GSSettings("HP", "005010X221A1", "004010X091A1");
            // GS06 comes from a fresh tick ID with its leading zeros removed, so "000123"
            // becomes "123".
            gssets.GS06 = HIPAAUtilities.CreateUtil.CreateTickId()?.TrimStart(new char[] { '0' });
            if (!EDIEnvelopeCreator.CreateEnvelope(_log, new SavedEnvelopeInReg(reg),
                    mitemTradingPartner, myCompanySetup, DateTime.Now, gssets, out env))
            {
                return false;
            }

            // Only "00401" in this ISA field selects the 4010 format. Any other value builds
            // 5010.
            if (env.ISASegment.Field(13).StringValue == "00401")
            {
                envVersion = EDIVersion.Version400;
            }
            else
            {
                envVersion = EDIVersion.Version501;
            }
            return true;
        }

        /// <summary>
        /// Creates one 835 file for each payer and payee of the payments that the query finds, with
        /// the envelope of the default company and no trading partner, in the folder.
        /// </summary>
        public void CreateEdiGroupedInFolder(string txtQuery, string folderName)
        {
            try
            {
                CompanySetup myCompanySetup;
                EDIEnvelope env;
                EDIVersion envVersion;
                if (!CreateEnvelope("", out myCompanySetup, out env, out envVersion))
                    return;
                if (!CreateEdiWithClaimsGrouped(txtQuery, envVersion, env.DateToUse, env.ISA, env.GS, null))
                {
                    _log.LogEvent("EDI transaction is NOT created.");
                    return;
                }
                WriteToFiles(folderName);
            }
            catch (Exception ex)
            {
                LogUtil.Offset = 0;
                _log.ErrorMessage(ex.Message);
            }
            finally
            {
                LogUtil.Offset = 0;
            }
        }

        /// <summary>
        /// Runs the query and builds the 835 text into ResultStringBuilder. Returns false when the
        /// query is empty, the connection fails, no rows are found, the user declines or the
        /// builder cannot start. An EDIVersion of VersionNull throws instead of returning false.
        /// </summary>
        public bool CreateEdi(String txtQuery, EDIVersion fileVersion, DateTime dateToUse, string isaSegment, string gsSegment, EventHandler newTransactionSet)
        {
            // Results of an earlier run are cleared first, so each call starts from nothing.
            this.ResultStringBuilder = new StringBuilder();
            this.sbRECORD_IDS_FAILED.Clear();
            this.sbRECORD_IDS_SUBMIT.Clear();
            this.sbRECORD_IDS_SUCCESS.Clear();

            if (String.IsNullOrEmpty(txtQuery))
            {
                _log.ErrorMessage("Query is not defined");
                return false;
            }

            if (fileVersion == EDIVersion.VersionNull)
            {
                throw new System.NotSupportedException("Program creates 835 EDI Files only with predefined version");
            }

            Database835 dataBase835 = new Database835();


            _createStr.DateToUse = dateToUse;
            _createStr.FileVersion = fileVersion;
            _createStr.ISA_segment = isaSegment;
            _createStr.GS_segment = gsSegment;
            // add an event subscription to the new trans set creation
            if (newTransactionSet != null)
            {
                _createStr.NewTransactionSet += newTransactionSet;
            }

            try
            {
                ClaimsCount = 0;
                if (!dataBase835.OpenDataConnection(false))
                {
                    _log.ErrorMessage("Can't open connection to database");
                    return false;
                }
                SqlToArray835 sqlToArray835 = new SqlToArray835(dataBase835);

                LogUtil.NewLogItem();

                _log.LogEvent("EDI creation started at " + DateTime.Now.ToString("HH:mm:ss"));
                _log.LogEvent("\tSQL Query:   \"" + txtQuery.Replace(Environment.NewLine, " ") + "\"");

                int paymentsCount, claimsCount;

                DynamicArray queryResult = sqlToArray835.GetRecords(txtQuery, out paymentsCount, out claimsCount);

                if (queryResult == null)
                {
                    return false;
                }

                _log.LogEvent("Number of found payments: " + paymentsCount);
                _log.LogEvent("Number of found claims: " + claimsCount);

                // An empty result means no payments matched. Nothing is built and the properties
                // keep what was set above.
                if (queryResult.StringValue == "")
                {
                    return false;
                }

                _log.LogEvent("");

                PaymentsCount = paymentsCount;
                ClaimsCount = claimsCount;

                if (LogUtil.FormIsVisible)
                {
                    // The confirmation is asked only when the log form is visible. From the
                    // command line the build always goes on.
                    if (HIPAAMessageBox.ShowConfirmation(
                            System.String.Format("You are about to create an 835 EDI file with {0} payment{1} of {2} claim{3}. Are you sure?", 
                                paymentsCount, paymentsCount > 1 ? "s" : "", claimsCount, claimsCount > 1 ? "s" : ""), "Confirm EDI Creation",
                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return false;
                    }
                    InvokeBeginToCreateEDI(EventArgs.Empty);
                }

                if (!_createStr.Initialize())
                {
                    return false;
                }

                LogUtil.Offset = 1;

                // Row count of the first field. Each row's value in field 1 is a payment ID, and
                // the rows are handled in order.
                int rowCount = queryResult.Field(1).count;

                int batchedClaimCount = 0;
                for (int i = 1; i <= rowCount; i++)
                {
                    List<string> claims = sqlToArray835.PaymentItemFromTables(queryResult.Value(1, i).StringValue);
                    // A payment is never split across files. If adding all of its claims would
                    // go over the limit, the current file is finished first. For example, with a
                    // limit of 10, 7 claims already batched and a payment of 4 claims, 7 + 4 >
                    // 10, so the 7 claims close the file and the 4 start a new one.
                    if (this._maxClaimCountPerFile.HasValue && this._maxClaimCountPerFile.Value > 0
                        && batchedClaimCount > 0
                        && (batchedClaimCount + claims.Count > this._maxClaimCountPerFile.Value))
                    {
                        _log.LogEvent(string.Format("Payment {0} would take the claim count to {1}", i, batchedClaimCount + claims.Count));
                        // save the current batch for returning to the user
                        // reset the count and
                        batchedClaimCount = 0;
                        // 3. Create an EDI footer for this 835 file
                        this.TSCount += _createStr.Finish(); // SE and GE.
                        _log.LogEvent("File Finished");
                        if (ResultStringBuilder.Length > 0)
                        {
                            // The marker is written only between files, so a single-file run has
                            // no marker and is written under the plain file name.
                            ResultStringBuilder.AppendLine("=====EOF====="); // insert deliminator for EOF
                        }
                        ResultStringBuilder.Append(_createStr.ResultString);
                        // 4. Store the 835 string

                        // 5. Reset and re-init the string
                        _createStr.Initialize();
                        _log.LogEvent("New File Started");
                    }
                    foreach (string s in claims)
                    {
                        _createStr.CreateTransaction(new DynamicArray(s));
                        batchedClaimCount++;
                    }
                    this.CurrentRecord++;
                    sbRECORD_IDS_SUCCESS.Append(queryResult.Value(1, i).StringValue + ",");
                    sbRECORD_IDS_SUBMIT.Append(queryResult.Value(1, i).StringValue + ",");

                    if (LogUtil.FormIsVisible)
                    {
                        InvokeRecordIsFinished(EventArgs.Empty);
                    }
                }
                // 1. Create tha 835 EDI string
                this.TSCount += _createStr.Finish(); // SE and GE.
                _log.LogEvent("File Finished");


                // 3. Store the 835 string
                // final group ST -> SE for all services on the claims
                // last run - add to result string
                if (!String.IsNullOrEmpty(_createStr.ResultString))
                {
                    if (ResultStringBuilder.Length > 0) { ResultStringBuilder.AppendLine("=====EOF====="); }
                    ResultStringBuilder.Append(_createStr.ResultString);
                }

                // Outside a compliance check, every processed ID is moved from the success list to
                // the failed list, leaving the success list empty.
                if (!_createStr.IsComplianceCheck)
                {
                    string sIdSuccess = sbRECORD_IDS_SUCCESS.ToString();
                    sbRECORD_IDS_FAILED.Append(sIdSuccess);
                    sbRECORD_IDS_SUCCESS.Clear();
                }

                // Layout read by the send step: 1 = first payment ID, 2 = last payment ID, 3 =
                // success IDs, 4 = failed IDs, 5 = submitted IDs. It is set only when at least one
                // row was returned.
                if (rowCount > 0)
                {
                    firstAndLastIDs = new DynamicArray();
                    firstAndLastIDs.Field(1).StringValue = queryResult.Value(1, 1).StringValue;
                    firstAndLastIDs.Field(2).StringValue = queryResult.Value(1, rowCount).StringValue;

                    firstAndLastIDs.Field(3).StringValue = sbRECORD_IDS_SUCCESS.ToString();
                    firstAndLastIDs.Field(4).StringValue = sbRECORD_IDS_FAILED.ToString();
                    firstAndLastIDs.Field(5).StringValue = sbRECORD_IDS_SUBMIT.ToString();
                }

                    LogUtil.Offset = 0;
                    // Rejected counts come from the builder and are subtracted from the query
                    // totals.
                    _log.LogEvent("Number of payments: " + (PaymentsCount - _createStr.RejectedPayments));
                    _log.LogEvent("Number of claims in payments: " + (ClaimsCount - _createStr.RejectedClaims));
                    if (_createStr.RejectedPayments > 0)
                        _log.LogEvent("Number of rejected payments: " + _createStr.RejectedPayments);
                    if (_createStr.RejectedClaims > 0)
                        _log.LogEvent("Number of claims in rejected payments: " + _createStr.RejectedClaims);
                    _log.LogEvent("Processing ended at " + DateTime.Now.ToString("HH:mm:ss"));
                    _log.LogEvent("");

                    // show the text
                    if (LogUtil.FormIsVisible)
                    {
                        FrmProcessResults p = new FrmProcessResults();
                        p.txtProcessResults.Text = _log.ItemLogStringValue();
                        p.Show();
                    }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            finally
            {
                LogUtil.Offset = 0;
            }

            return true;
        }

        /// <summary>
        /// This function creates a group of 835, which a group is a list of claims grouped by payee
        /// It will create and ISA GS, but will overwrite on the control numbers to make them unique to easily 
        /// unbundle them on the TP maps.
        /// </summary>
        /// <param name="txtQuery"></param>
        /// <param name="fileVersion"></param>
        /// <param name="dateToUse"></param>
        /// <param name="isaSegment">Base isa field to start with</param>
        /// <param name="gsSegment">base gs field to start with</param>
        /// <param name="newTransactionSet">delegate to handle notify when new transaction set created</param>
        /// <returns></returns>
        public bool CreateEdiWithClaimsGrouped(String txtQuery, EDIVersion fileVersion, DateTime dateToUse, string isaSegment, string gsSegment, EventHandler newTransactionSet)
        {
            if (String.IsNullOrEmpty(txtQuery))
            {
                _log.ErrorMessage("Query is not defined");
                return false;
            }

            if (fileVersion == EDIVersion.VersionNull)
            {
                throw new System.NotSupportedException("Program creates 835 EDI Files only with predefined version");
            }

            Database835 dataBase835 = new Database835();
            if (!dataBase835.OpenDataConnection(false))
            {
                _log.ErrorMessage("Can't open connection to database");
                return false;
            }
            try
            {
                //load the claims and payments into memory.
                PaidClaimSqlWrapper paidClamSqlWrapper = new PaidClaimSqlWrapper(dataBase835);
                List<PaidClaim> claims = paidClamSqlWrapper.LoadEntities(txtQuery).Cast<PaidClaim>().ToList();
                ClaimPaymentSqlWrapper paymentSqlWrapper = new ClaimPaymentSqlWrapper(dataBase835);
                // PaymentID is parsed as Int64. A non-numeric ID throws and is caught below, and
                // the method returns false.
                List<ClaimPayment> payments = paymentSqlWrapper.LoadEntities(claims.Select(claim => Int64.Parse(
                    claim.PaymentID)).ToList()).Cast<ClaimPayment>().ToList();

                //seperate the claims + payment into groups by payer/payee identifiers

                List<ClaimPaymentGroup> groups = new List<ClaimPaymentGroup>();
                foreach (var claim in claims)
                {
                        // A claim whose payment is not among the loaded payments is left out of
                        // every group.
                        var payment = payments.FirstOrDefault(p => p.ID.ToString() == claim.PaymentID);
                        if (payment != null)
                        {
                            // Groups are keyed by the pair of payee and payer. The first claim for
                            // a pair creates its group, and the order of first appearance gives
                            // the order of the groups.
                            var group = groups.FirstOrDefault(g => g.identifier.PayeeId == payment.PayeeID
                                                                   && g.identifier.PayerId == payment.PayerID);
                            if (group == null)
                            {
                                groups.Add(new ClaimPaymentGroup()
                                {
                                    identifier = new GroupIdentifier()
                                    {
                                        PayeeId = payment.PayeeID,
                                        PayerId = payment.PayerID,
                                    },
                                    Claims = new List<PaidClaim>() { claim },
                                    Payments = new List<ClaimPayment>() {payment },
                                });
                            }
                            else
                            {
                                group.Claims.Add(claim);
                                group.Payments.Add(payment);
                            }
                        }
                    
                }
                // Raised here without the confirmation dialog that CreateEdi shows.
                InvokeBeginToCreateEDI(EventArgs.Empty);
                // the query part of the 835k has been done alreayd, we only do the EDI portion
                SqlToArray835 sqlToArray835 = new SqlToArray835(dataBase835);
                dataBase835.OpenDataConnection(false);
                LogUtil.Offset = 1;

                //foreach group, create an 835
                string[] isaArray = isaSegment.Split('*');
                string[] gsArray = gsSegment.Split('*');
                Registry835 reg = Registry835.GetRegistryWrapper();
                for (int i = 0; i < groups.Count; i++)
                {

                    Create835String itemCreateStr = Convert.ToBoolean(reg["OneClaimPerPayment"]) ? new Create835OneClaimPerPaymentString() : new Create835String();
                    // ISA element 13 and GS element 6 get fresh tick IDs for each group, so each
                    // interchange can be separated by its control numbers. Unlike the command-line
                    // path, leading zeros are kept here.
                    isaArray[13] = HIPAAUtilities.CreateUtil.CreateTickId();
                    gsArray[6] = HIPAAUtilities.CreateUtil.CreateTickId();


                    itemCreateStr.DateToUse = dateToUse;
                    itemCreateStr.FileVersion = fileVersion;
                    itemCreateStr.ISA_segment = String.Join("*", isaArray);
                    itemCreateStr.GS_segment = String.Join("*", gsArray);
                    // add an event subscription to the new trans set creation
                    if (newTransactionSet != null)
                    {
                        itemCreateStr.NewTransactionSet += newTransactionSet;
                    }

                    //initialize itemcreateString with the group's ISA GS and different control numbers
                    if (!itemCreateStr.Initialize())
                    {
                        return false;
                    }

                    List<String> itemSegments = sqlToArray835.PaymentItemFromGroup(groups[i]);
                    foreach (string s in itemSegments)
                    {
                        itemCreateStr.CreateTransaction(new DynamicArray(s));
                    }
                    CurrentRecord++;
                    // This takes the count of the latest group only. It is not added to the
                    // earlier counts.
                    TSCount = itemCreateStr.Finish();
                    if (_multipleCreateStrList == null)
                    {
                        _multipleCreateStrList = new Dictionary<String, Create835String>() {
                            {groups[i].identifier.ToString(),itemCreateStr}
                        };
                    }
                    else
                    {
                        _multipleCreateStrList[groups[i].identifier.ToString()] = itemCreateStr;
                    }

                }
                LogUtil.Offset = 0;
                _log.LogEvent("Processing ended at " + DateTime.Now.ToString("HH:mm:ss"));
                _log.LogEvent("");


                // show the text
                if (LogUtil.FormIsVisible)
                {
                    FrmProcessResults p = new FrmProcessResults();
                    p.txtProcessResults.Text = _log.ItemLogStringValue();
                    p.Show();
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            finally
            {
                LogUtil.Offset = 0;
            }
            return true;
        }


        /// <summary>
        /// Checks all input information for the correctness and write EDI into a file
        /// Properties:
        /// ----------------------
        /// ResString              ->  Contains the  835 document 
        /// FileName               ->  The name of the file with extention
        /// ShortFileName          ->  The name of the file without extention
        /// OutboxDir              ->  A path in which the 835 file will be saved
        /// 
        /// </summary>
        /// <param name="folderName">
        /// folderName is the directory in which the files are saved</param>
        /// <returns></returns>
        public bool WriteToFiles(string folderName)
        {
            if (String.IsNullOrEmpty(folderName))
                        {
                _log.ErrorMessage("no folder is selected. Can't save file");
                return false;
            }
            int count = 0;
            try
            {

                // An empty or null group list leads to a ResultsString that is also empty, so the
                // method returns false before the loop.
                if (this._multipleCreateStrList == null || !this._multipleCreateStrList.Any())
                {
                    if (ResultsString.Length == 0)
                    {
                        return false;
                    }
                }
                FileName = "";
                OutboxDir = folderName;
                for (int i = 0; i < _multipleCreateStrList.Count; i++)
                {
                    DateTime now = DateTime.Now;
                    FileName = System.IO.Path.Combine(OutboxDir, "835-" + _multipleCreateStrList.Keys.ElementAt(i) + "-" +  now.ToString("yyyyMMdd") + "-" + now.ToString("hhmmss") + "-" + now.ToString("fffffff") + ".835");
                    WriteTextInFile(FileName, _multipleCreateStrList.Values.ElementAt(i).ResultString);
                }
                // FileName and ShortFileName name the last file written.
                ShortFileName = FileName.Replace(OutboxDir, "").Trim(new char[] { '\\' });

            }
            catch (Exception e)
            {
                string errString = "Error while write transaction #" + count + ":" +
                   Environment.NewLine + e.Message;
                _log.ErrorMessage(errString, e.GetType().ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks all input information for the correctness and write EDI into a file
        /// Properties:
        /// ----------------------
        /// ResString              ->  Contains the  835 document 
        /// FileName               ->  The name of the file with extention
        /// ShortFileName          ->  The name of the file without extention
        /// OutboxDir              ->  A path in which the 835 file will be saved
        /// 
        /// </summary>
        /// <param name="fileName">
        /// fileName is necessary to save an EDI file</param>
        /// <returns></returns>
        public bool WriteToFile(string fileName, out List<String> createdFileNames)
        {
            createdFileNames = new List<string>();
            if (String.IsNullOrEmpty(fileName))
            {
                _log.ErrorMessage("File name is empty. Can't save file");
                return false;
            }
            int count = 0;
            try
            {
                if (ResultString.Length == 0)
                {
                    return false;
                }
                FileName = "";
                if (File.Exists(fileName))
                {
                    if (LogUtil.FormIsVisible)
                    {
                        if (HIPAAMessageBox.ShowConfirmation("File with the same name already exists." + Environment.NewLine +
                        "Do you want to overwrite it?", "Choice", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            try
                            {
                                File.Delete(fileName);
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        _log.ErrorMessage("File with the same name already exists.");
                        return false;
                    }
                }

                OutboxDir = "";
                int idx = fileName.LastIndexOfAny(new char[] { '\\', '/' });
                // The folder is the text before the last path separator. A name without one, or
                // with one only at position 0, leaves OutboxDir empty.
                if (idx > 0)
                {
                    OutboxDir = fileName.Substring(0, idx);
                }
                FileName = fileName;
                createdFileNames = WriteTextInFile(FileName, ResultString);
                // FileName minus the folder and the backslashes at either end, so "C:\out\a.835"
                // becomes "a.835".
                ShortFileName = FileName.Substring(idx + 1);

            }
            catch (Exception e)
            {
                string errString = "Error while write transaction #" + count + ":" +
                   Environment.NewLine + e.Message;
                _log.ErrorMessage(errString, e.GetType().ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks all input information for the correctness and write EDI into a file
        /// Properties:
        /// ----------------------
        /// ResString              ->  Contains the  835 document 
        /// FileName               ->  The name of the file with extention
        /// ShortFileName          ->  The name of the file without extention
        /// OutboxDir              ->  A path in which the 835 file will be saved
        /// 
        /// </summary>
        /// <returns></returns>
        public bool WriteToDefaultFile(string fileID, out List<String> createdFileNames)
        {
            createdFileNames = new List<String>();
            int count = 0;
            try
            {
                if (ResultString.Length == 0)
                {
                    return false;
                }
                
                Registry835 reg = Registry835.GetRegistryWrapper();
                CompanySetup myCompanySetup;
                CompanySetup.ReadCompany(reg, Log835.GetLog(), out myCompanySetup);

                if (!_fc.GetDefaultFileName(
                    fileID,
                    reg.RegistryValue("OutboxDir"),
                    _createStr, myCompanySetup, mitemTradingPartner))
                {
                    return false;
                }
                FileName = _fc.FileName;
                ShortFileName = _fc.ShortFileName;
                OutboxDir = _fc.OutboxDir;

                createdFileNames = WriteTextInFile(FileName, ResultString);
            }
            catch (Exception e)
            {
                string errString = "Error while write transaction #" + count + ":" +
                   Environment.NewLine + e.Message;
                _log.ErrorMessage(errString, e.GetType().ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds a needed trading partner via EDI Exchange's command TpRecord
        /// If mitemTradingPartner is null, the most appropriate trading partner will be use
        /// </summary>
        public void FindTP()
        {
            // The lookup is done only when EDI Exchange is in use. Otherwise the trading partner
            // stays as it is.
            if (!EdiExchange.EdiExchangeIsUsed)
                return;

            var valuesEx = new EDI_Exchange.Classes.SqlToArrayExchange();
            if (valuesEx.OpenConnection(false))
            {
                mitemTradingPartner = valuesEx.ReadTradingPartnerUtilitySQLObject(
                     _createStr.TradingPartnerID);
                valuesEx.CloseConnection();
            }
        }

        /// <summary>
        /// Splits the text on "=====EOF=====". One piece is written to filePath as it is. Several
        /// pieces are trimmed and written as name_1.ext, name_2.ext and so on in the same folder,
        /// and each one overwrites any existing file. Returns the bare file names in order, which
        /// SendFilesToTP pairs with the same split.
        /// </summary>
        private List<String> WriteTextInFile(string filePath, string text)
        {
            string[] containedEDIS = text.Split(new string[] { "=====EOF=====" }, StringSplitOptions.None);
            List<String> createdFileNames = new List<string>();
            if (containedEDIS.Count() > 1)
            {
                //new mulitple file writing UI. 
                string filename = Path.GetFileNameWithoutExtension(filePath);

                var directory = Path.GetDirectoryName(filePath);
                var ext = Path.GetExtension(filePath);
                int fileNumber = 0;
                foreach (var s in containedEDIS)
                {
                    string text2 = s.Trim();
                    fileNumber += 1;
                    string fileName = string.Format("{0}_{1}{2}", filename, fileNumber, ext);
                    string fullPath = Path.Combine(directory, fileName);
                    using (StreamWriter writer = new StreamWriter(fullPath, false))
                    {
                        writer.Write(text2);
                    }
                    _log.LogEvent("File is created: " + fullPath);
                    createdFileNames.Add(fileName);
                }
            }
            else
            {
                //old single file UI
                using (StreamWriter writer = new StreamWriter(filePath, false))
                {
                    writer.Write(containedEDIS[0]);
                }
                _log.LogEvent("File is created: " + filePath);
                createdFileNames.Add(Path.GetFileName(filePath));

            }
            return createdFileNames;
        }

        /// <summary>
        /// Checks all required parameters and sends and EDI file to a TP
        /// </summary>
        /// <returns>Returns a bool that shows a success or a failure</returns>
        public bool SendToTP()
        {
            try
            {
                if (!EdiExchange.EdiExchangeIsUsed)
                {
                    _log.ErrorMessage("EDI Exchange license is required for sending files to TP");
                    return false;
                }

                LogUtil.NewLogItem();
                
                // An empty "Tested" registry value means the SQL connection has not been set up,
                // so nothing is sent.
                if (Registry835.GetRegistryWrapper().IsNullOrEmpty("Tested"))
                {
                    _log.ErrorMessage("Send to TP: Please give SQL connection information");
                    return false;
                }

                if (String.IsNullOrEmpty(FileName))
                {
                    _log.ErrorMessage("Send to TP: File name is not specified");
                    return false;
                }
                
                string response = String.IsNullOrEmpty(ResultsString) ? ResultString : ResultsString;
                if (String.IsNullOrEmpty(response))
                {
                    _log.ErrorMessage("Send to TP: No information to send");
                    return false;
                }

                FindTP();
                // The response is passed by ref, so the content that is sent is the text returned
                // by the exchange call.
                bool send = EDI_Exchange.Classes.SendFile.SendFileResponse(
                    mitemTradingPartner, FILE_TYPE, FileName, ref response, firstAndLastIDs);

                if (send)
                {
                    if (LogUtil.FormIsVisible)
                    {
                        String info = _log.ItemLogStringValue().Trim(new char[] { '\t' });

                        if (info.Length > 0) MessageBox.Show(info);
                    }
                }
                LogUtil.NewLogItem();
                return send;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        /// <summary>
        /// Sends each written file with its matching piece of ResultString. The n-th name is paired
        /// with the n-th "=====EOF=====" piece, so the names must come from WriteTextInFile for
        /// this same result. Sending stops at the first failure, and the result is false.
        /// </summary>
        public bool SendFilesToTP(List<String> fileNames)
        {
            try
            {
                if (!EdiExchange.EdiExchangeIsUsed)
                {
                    _log.ErrorMessage("EDI Exchange license is required for sending files to TP");
                    return false;
                }

                LogUtil.NewLogItem();
                
                if (Registry835.GetRegistryWrapper().IsNullOrEmpty("Tested"))
                {
                    _log.ErrorMessage("Send to TP: Please give SQL connection information");
                    return false;
                }

                if (fileNames == null || !fileNames.Any())
                {
                    _log.ErrorMessage("Send to TP: File names is not specified");
                    return false;
                }
                
                if (String.IsNullOrEmpty(ResultString))
                {
                    _log.ErrorMessage("Send to TP: No information to send");
                    return false;
                }

                FindTP();
                bool send = false;
                string[] edis = ResultString.Split(new string[] { "=====EOF=====" }, StringSplitOptions.None);
                int start = 0;
                foreach (var name in fileNames)
                {
                    // Each piece is trimmed in the same way as when it was written, so the text
                    // sent matches the file content.
                    string response = edis[start].Trim();
                    send = EDI_Exchange.Classes.SendFile.SendFileResponse(
                        mitemTradingPartner, FILE_TYPE, Path.Combine(OutboxDir, name), ref response, firstAndLastIDs);
                    if (!send)
                    { break; }
                    start++;
                }

                if (send)
                {
                    if (LogUtil.FormIsVisible)
                    {
                        String info = _log.ItemLogStringValue().Trim(new char[] { '\t' });

                        if (info.Length > 0) MessageBox.Show(info);
                    }
                }
                LogUtil.NewLogItem();
                return send;
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
        }
        public event EventHandler BeginToCreateEDI;

        protected void InvokeBeginToCreateEDI(EventArgs e)
        {
            if (BeginToCreateEDI != null)
                BeginToCreateEDI(this, e);
        }

        public event EventHandler RecordIsFinished;

        protected void InvokeRecordIsFinished(EventArgs e)
        {
            if (RecordIsFinished != null)
                RecordIsFinished(this, e);
        }

    }
}
