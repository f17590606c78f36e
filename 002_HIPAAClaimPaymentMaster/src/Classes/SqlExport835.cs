/*
 * Writes parsed remittance records, held as nested DynamicArray values, into configured database
 * tables through ADO.NET data adapters, and also stores, updates and deletes claim adjudication
 * results. Initialize opens the connection, reads each table name from the registry wrapper and
 * builds, for every table, an adapter whose SELECT matches no rows, so only the schema is loaded
 * and a command builder can derive the INSERT command. WriteSQLRemittanceRecord then writes one
 * record in a fixed order: payment, claim, claim adjustments, claim lines with their adjustments,
 * then provider-level rows. Each inserted row's ID is passed down as the link column of the next
 * level. The adjudication methods use a separate set of header, detail and payment tables that are
 * set up on demand, and Finish releases the remittance tables, adapters and connection.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAClaimPaymentMaster.Adjudication;
using HIPAAUtilities;
using HIPAAUtilities.Database;

#endregion

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Inherits from Database835 the connection, the provider factory, the field maps (mDict...)
    /// that turn a logical field name into a column name, and helpers such as GetFields, GetLastID,
    /// ExecuteCommand and WriteInTableRow. One instance carries per-file state (counters, last
    /// payment, last IDs), so Initialize is called again for each new file.
    /// </summary>
    internal class SqlExport835 : Database835
    {
        #region Payment Write Fields

        /// <summary>
        /// The record being exported. WriteSQLRemittanceRecord sets it, and every payment, claim,
        /// line and provider-level write method reads from it, so those private methods only make
        /// sense during that call.
        /// </summary>
        private DynamicArray _claimPayment;
        private string _shortFileName;
        /// <summary>
        /// Registry wrapper that supplies the table names, read in Initialize and in GetTableName.
        /// </summary>
        private readonly Registry835 _reg;

        /// <summary>
        /// Log used for error messages and for the OK/Cancel prompts that decide whether a failed
        /// update stops the export.
        /// </summary>
        private readonly Log835 _log;
        /// <summary>
        ///     database tables names
        /// </summary>
        private string _paymentTableName;
        private string _claimTableName;
        private string _claimAdjTableName;
        private string _claimLinesTableName;
        private string _claimLineAdjTableName;
        private string _plbTableName;
        private string _adjHeaderTableName;
        private string _adjDetailTableName;
        private string _adjPaymentTableName;
        /// <summary>
        /// Header ID of the adjudication being written. WriteAdjudicationData seeds it from the
        /// caller's ID, WriteAdjDetailData fills it from the newly inserted header when it is
        /// empty, and it is handed back through the ref parameter.
        /// </summary>
        private string ClaimID;
        /// <summary>
        ///     Check for unique key in tables
        /// </summary>
        private bool _paymentTableHasPK;
        /// <summary>
        /// Each flag is set right after FillSchema from whether the loaded schema has a primary
        /// key, and is passed to GetLastID when the ID of a just-inserted row is fetched.
        /// </summary>
        private bool _claimTableHasPK;
        private bool _claimLinesTableHasPK;
        /// <summary>
        ///     data tables in database
        /// </summary>
        private DataTable _paymentTable;
        /// <summary>
        /// The remittance tables hold at most the rows of the record being written, because they
        /// are loaded schema-only and cleared after each write; the adjudication header and detail
        /// tables may hold the loaded rows of one existing adjudication.
        /// </summary>
        private DataTable _claimTable;
        private DataTable _claimAdjTable;
        private DataTable _claimLinesTable;
        private DataTable _claimLineAdjTable;
        private DataTable _plbTable;
        private DataTable _adjHeaderTable;
        private DataTable _adjDetailTable;
        private DataTable _adjPaymentTable;

        /// <summary>
        ///     Data adapters
        /// </summary>
        private DbDataAdapter _paymentAdapter;
        /// <summary>
        /// Each adapter's SELECT matches no rows unless an adjudication ID is given. Its INSERT
        /// command, and for the adjudication header and detail tables also its UPDATE command,
        /// comes from a DbCommandBuilder bound to that adapter.
        /// </summary>
        private DbDataAdapter _claimAdapter;
        private DbDataAdapter _claimAdjAdapter;
        private DbDataAdapter _claimLinesAdapter;
        private DbDataAdapter _claimLineAdjAdapter;
        private DbDataAdapter _plbAdapter;
        private DbDataAdapter _adjHeaderAdapter;
        private DbDataAdapter _adjDetailAdapter;
        private DbDataAdapter _adjPaymentAdapter;

        /// <summary>
        ///     used in WriteInRow method
        /// </summary>
        private string _currentTableName;

        /// <summary>
        /// Every write method sets the table name, method name and DataTable together before
        /// calling WriteInRow or WriteInLineRow, which forward all three to WriteInTableRow. A
        /// write that skipped this step would pass the previous table's context along.
        /// </summary>
        private string _currentMethod;

        private DataTable _currentTable;
        /// <summary>
        /// Check number and ST control number of the last payment written. WritePaymentRecord
        /// compares against them to skip the payment row when consecutive records belong to the
        /// same payment. Both start as null, so the first record always writes, even when its
        /// values are empty strings.
        /// </summary>
        private string _lastPayment;
        private string _lastSTControlNo;
        /// <summary>
        /// ID of the last payment row, fetched after its insert. Claim rows and provider-level rows
        /// store it as PaymentID, and in EDI exchange mode it is copied into RecordIDs.
        /// </summary>
        private string _paymentAutoId;
        /// <summary>
        /// ID of the last claim row; claim-level adjustments and claim lines store it as their
        /// ClaimID.
        /// </summary>
        private string _claimAutoId;
        /// <summary>
        ///     summary information
        /// </summary>
        public int SavedPayments;

        /// <summary>
        /// SavedPayments rises once per inserted payment row, so skipped duplicates are not
        /// counted; SavedPaidClaims rises once per inserted claim row. Initialize resets both.
        /// </summary>
        public int SavedPaidClaims;
        /// <summary>
        /// One-based running count of claims in the current file, stored as ClaimPositionInFile. It
        /// is incremented before each claim insert, so it advances even when that insert then
        /// fails.
        /// </summary>
        private int _claimPosition;
        /// <summary>
        /// Created in Initialize and disposed in Finish. When the EDI exchange is in use, value 1
        /// of field 1 keeps the first payment ID of the file and value 2 the latest one.
        /// </summary>
        public DynamicArray RecordIDs;

        #endregion

        #region Contructors

        /// <summary>
        /// Sets up a writer for one file. Initialize must still run before any write, because it
        /// opens the connection, builds the adapters and creates RecordIDs.
        /// </summary>
        public SqlExport835(string shortFileName)
        {
            _shortFileName = shortFileName;
            _reg = Registry835.GetRegistryWrapper();
            _log = Log835.GetLog();
            _paymentAutoId = "";
            SavedPayments = 0;
            SavedPaidClaims = 0;
            _claimPosition = 0;
        }

        /// <summary>
        /// Form used by the adjudication methods and by callers that pass the file name later
        /// through Initialize; fields not set here keep their default values.
        /// </summary>
        public SqlExport835()
        {
            _reg = Registry835.GetRegistryWrapper();
            _log = Log835.GetLog();
            _paymentAutoId = "";
            SavedPayments = 0;
            SavedPaidClaims = 0;
        }

        #endregion

        /// <summary>
        /// Prepares the six remittance tables in a fixed order and stops at the first failure,
        /// logging why and returning false. The connection is opened before any table is
        /// initialised, since each adapter command is bound to CurrentConnection. Counters,
        /// position and RecordIDs are reset first, so calling it again for the next file starts a
        /// fresh count.
        /// </summary>
        public bool Initialize(string shortFileName)
        {
            _shortFileName = shortFileName;
            //claim payment auto id
            _paymentAutoId = "";
            SavedPayments = 0;
            SavedPaidClaims = 0;
            _claimPosition = 0;
            RecordIDs = new DynamicArray();

            try
            {
                if (!OpenConnection())
                {
                    return false;
                }
                // Fills the field maps that every GetFields call and WriteInRow call below depends
                // on.
                LoadCollections();

                // Fewer than two payment map entries is treated as no export fields being
                // selected, and nothing else is set up.
                if (mDictPaymentTable.Count < 2)
                {
                    _log.ErrorMessage("No fields have been selected for export to database.");
                    return false;
                }

                //read table names
                //payment
                _paymentTableName = (string) _reg["PaymentTable"];
                if (string.IsNullOrEmpty(_paymentTableName))
                {
                    _log.ErrorMessage("Write to database: Name of Payment table is not set!");
                    return false;
                }

                // The adapter is built only once its table name is known; the same
                // name-then-initialise pair repeats for every table below.
                if (!InitializePaymentTable())
                {
                    return false;
                }

                //claim
                _claimTableName = (string) _reg["ClaimTable"];
                if (string.IsNullOrEmpty(_claimTableName))
                {
                    _log.ErrorMessage("Write to database: Name of Claim table is not set!");
                    return false;
                }

                if (!InitializeClaimTable())
                {
                    return false;
                }

                //claim adjustment
                _claimAdjTableName = (string) _reg["ClaimAdjTable"];
                if (string.IsNullOrEmpty(_claimAdjTableName))
                {
                    _log.ErrorMessage("Write to database: Name of Claim Adjustment table is not set!");
                    return false;
                }
                if (!InitializeClaimAdjTable())
                {
                    return false;
                }

                //claim lines
                _claimLinesTableName = (string) _reg["ClaimLinesTable"];
                if (string.IsNullOrEmpty(_claimLinesTableName))
                {
                    _log.ErrorMessage("Write to database: Name of Claim Lines table is not set!");
                    return false;
                }
                if (!InitializeClaimLinesTable())
                {
                    return false;
                }

                //claim lines adjustment
                _claimLineAdjTableName = (string) _reg["ClaimLineAdjTable"];
                if (string.IsNullOrEmpty(_claimLineAdjTableName))
                {
                    _log.ErrorMessage(
                        "Write to database: Name of Claim Line Adjustment table is not set!");
                    return false;
                }
                if (!InitializeClaimLineAdjTable())
                {
                    return false;
                }

                //plb - provider level
                _plbTableName = (string) _reg["PLBTable"];
                if (string.IsNullOrEmpty(_plbTableName))
                {
                    _log.ErrorMessage("Write to database: Name of Provider Level table is not set!");
                    return false;
                }
                if (!InitializePlbTable())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Releases what Initialize created: it closes the connection, disposes the remittance
        /// tables, adapters and RecordIDs, and clears the current-table context. Only RecordIDs and
        /// the context are set to null, so a finished instance needs Initialize again before
        /// writing.
        /// </summary>
        public void Finish()
        {
            CloseConnection();
            if (_paymentTable != null)
            {
                _paymentTable.Dispose();
            }
            if (_claimTable != null)
            {
                _claimTable.Dispose();
            }
            if (_claimAdjTable != null)
            {
                _claimAdjTable.Dispose();
            }
            if (_claimLinesTable != null)
            {
                _claimLinesTable.Dispose();
            }
            if (_claimLineAdjTable != null)
            {
                _claimLineAdjTable.Dispose();
            }
            if (_plbTable != null)
            {
                _plbTable.Dispose();
            }

            if (_paymentAdapter != null)
            {
                _paymentAdapter.Dispose();
            }

            if (_claimAdapter != null)
            {
                _claimAdapter.Dispose();
            }

            if (_claimAdjAdapter != null)
            {
                _claimAdjAdapter.Dispose();
            }

            if (_claimLinesAdapter != null)
            {
                _claimLinesAdapter.Dispose();
            }

            if (_claimLineAdjAdapter != null)
            {
                _claimLineAdjAdapter.Dispose();
            }
            if (_plbAdapter != null)
            {
                _plbAdapter.Dispose();
            }

            // Setting RecordIDs to null makes a second call to Finish skip it.
            if (RecordIDs != null)
            {
                RecordIDs.Dispose();
                RecordIDs = null;
            }
            _currentTable = null;
            _currentMethod = null;
            _currentTableName = null;

            if (CurrentConnection != null)
            {
                CurrentConnection.Close();
                CurrentConnection.Dispose();
            }
            // Forces a collection and waits for pending finalizers before Finish returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Reuses CurrentConnection when it is already open; otherwise the base class is asked to
        /// open one.
        /// </summary>
        private bool OpenConnection()
        {
            if (CurrentConnection?.State == ConnectionState.Open)
            {
                return true;
            }
            return OpenDataConnection(false);
        }

        #region Export Write Methods

        /// <summary>
        /// Writes one record. First comes the payment row, skipped when it repeats the previous
        /// payment. Only if the record has a claim ID does the claim follow, and only when the
        /// claim insert succeeded are its claim-level adjustments and lines written. Provider-level
        /// rows come last. It returns false when there is no open connection, when the payment
        /// write fails, or when an exception escapes, including the rethrow after a Cancel answer
        /// in any write method. Failures of claim, adjustment or provider-level writes answered
        /// with OK still give true.
        /// </summary>
        public bool WriteSQLRemittanceRecord(DynamicArray claim)
        {
            _claimPayment = claim;
            try
            {
                //open connection
                if (CurrentConnection == null || CurrentConnection.State != ConnectionState.Open)
                {
                    _log.ErrorMessage("Can't connect to database");
                    return false;
                }

                //payment
                if (!WritePaymentRecord())
                {
                    return false;
                }
                // An empty claim ID field means the record carries only payment-level and
                // provider-level data.
                if (_claimPayment.Field((int) eFields.EClaimID).StringValue != "")
                {
                    //claim
                    if (WriteClaimRecord())
                    {
                        //claim level adjustment
                        WriteClaimLevelAdj();
                        //claim lines
                        WriteClaimLines();
                    }
                }

                //plb - provider level
                WritePlbRecord();

                // In EDI exchange mode the first payment ID of the file goes to value 1, and every
                // later call overwrites value 2. For example, three calls that write payment IDs
                // 10, 10 and 11 leave 10 in value 1 and 11 in value 2.
                if (EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed)
                {
                    //Exchange EDI
                    if (RecordIDs.Field(1).StringValue == "")
                    {
                        RecordIDs.Value(1, 1).StringValue = _paymentAutoId;
                    }
                    else
                    {
                        RecordIDs.Value(1, 2).StringValue = _paymentAutoId;
                    }
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves one adjudicated claim as a header row plus one detail row per service line. With a
        /// non-empty adjudicationID, the existing header and details are loaded and overwritten.
        /// With an empty one, a new header is inserted and its new ID comes back through
        /// adjudicationID. isNewRow reports whether the header was inserted rather than updated,
        /// and it stays true when the tables cannot be initialised.
        /// </summary>
        public bool WriteAdjudicationData(DynamicArray Claim, ClsClaim MedClaim, string companyID, ref string adjudicationID, out bool isNewRow)
        {
            isNewRow = true;

            if (!InitializeAdjTables(adjudicationID))
            {
                return false;
            }
            // An empty ID leaves ClaimID empty, so the header written now gives the new ID.
            ClaimID = adjudicationID;
            // The && means details are written only after the header write succeeded; a false
            // header result skips WriteAdjDetailData and leaves ClaimID unchanged.
            bool result = WriteAdjHeaderData(Claim, MedClaim, companyID, out isNewRow)
                && WriteAdjDetailData(Claim, MedClaim);
            // Hands back the ID the details were linked to, which after a new insert is the header
            // ID fetched in WriteAdjDetailData.
            adjudicationID = ClaimID;

            return result;
        }

        /// <summary>
        /// Updates the header row loaded by InitializeAdjHeaderTable when there is one; otherwise
        /// it fills and inserts a new row, then sends the change through the adapter. The table is
        /// cleared afterwards in every case, so a second call without reinitialising inserts a new
        /// header instead of updating.
        /// </summary>
        public bool WriteAdjHeaderData(DynamicArray claim, ClsClaim MedClaim, string companyID, out bool isNewRow)
        {
            _currentTable = _adjHeaderTable;
            _currentTableName = _adjHeaderTableName;
            _currentMethod = "WriteAdjustmentHeaderData";

            isNewRow = false;
            DataRow newRow;
            // Only the first loaded row is used; the header SELECT filters on a single ID.
            if (_adjHeaderTable.Rows.Count > 0)
            {
                newRow = _adjHeaderTable.Rows[0];
            }
            else
            {
                newRow = _adjHeaderTable.NewRow();
                isNewRow = true;
            }
            WriteDataInHeaderRow(claim, MedClaim, companyID, newRow);

            try
            {
                if (isNewRow)
                {
                    _adjHeaderTable.Rows.Add(newRow);
                }

                // The adapter runs the UPDATE command built in InitializeAdjHeaderTable for a
                // modified row and the INSERT command for an added one.
                _adjHeaderAdapter.Update(_adjHeaderTable);

                return true;
            }
            catch (Exception e)
            {
                // The user sees the error: Cancel rethrows to the caller of WriteAdjudicationData,
                // while OK returns false so that no details are written.
                string message = "Error while updating table '" + (_adjHeaderTable?.ToString()) + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method 'WriteAdjustmentData'" + Environment.NewLine + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                _adjHeaderTable.Rows.Clear();
            }
        }

        /// <summary>
        /// Copies claim-level values into the header row, each through WriteInRow with the header
        /// field map, so the header table must be the current table when this runs.
        /// </summary>
        private void WriteDataInHeaderRow(DynamicArray claim, ClsClaim MedClaim, string companyID, DataRow newRow)
        {
            WriteInRow(newRow, mDictAdjHeaderTable, "ClaimNumber", claim.ItemID);
            WriteInRow(newRow, mDictAdjHeaderTable, "AdjudicationDate", claim.Oconv("D4/", (int) eFields.EClaimProcessDate, 1));
            WriteInRow(newRow, mDictAdjHeaderTable, "ProvClaimID", claim.Field((int) eFields.EInsClaimId).StringValue);
            WriteInRow(newRow, mDictAdjHeaderTable, "BillProvID", claim.Field((int) eFields.ERenderingNPI).StringValue);
            // Builds "last, first middle" and trims trailing commas and spaces so that missing
            // parts leave no dangling separator. With only a last name L, the text "L,  " becomes
            // "L".
            WriteInRow(newRow, mDictAdjHeaderTable, "BillProvName", (claim.Field((int) eFields.ERenderingLastOrName).StringValue + ", " + claim.Field((int) eFields.ERenderingFirst).StringValue + " " + claim.Field((int) eFields.ERenderingMiddle).StringValue).TrimEnd(',', ' '));
            // PaymentID is written only when the record has a check number, so updating an
            // existing header with an empty one leaves its stored value alone.
            if (!string.IsNullOrEmpty(claim.Value((int) eFields.EPaymentCheckNo, 1).StringValue))
            {
                WriteInRow(newRow, mDictAdjHeaderTable, "PaymentID", claim.Value((int) eFields.EPaymentCheckNo, 1).StringValue);
            }
            // Benefit is divided by 100, so a Benefit of 12345 is written as 123.45.
            WriteInRow(newRow, mDictAdjHeaderTable, "PaymentAmount", (MedClaim.Benefit / 100.0f).ToString());
            WriteInRow(newRow, mDictAdjHeaderTable, "ResponsibilityLevel", claim.Value((int) eFields.EInsPayerResponsibility, 1).StringValue);
            WriteInRow(newRow, mDictAdjHeaderTable, "CompanyID", companyID);

            // Five adjustment slots are filled: AdjustmentReasonGroup1..5 and the matching reason,
            // amount and quantity, each read from value i of its own field, with amounts formatted
            // by MR2. A claim with more adjustments keeps only the first five.
            for (int i = 1; i <= 5; i++)
            {
                WriteInRow(newRow, mDictAdjHeaderTable, "AdjustmentReasonGroup" + i, claim.Value((int) eFields.EInsAdjReasonCode, i).StringValue);
                WriteInRow(newRow, mDictAdjHeaderTable, "AdjustmentReason" + i, claim.Value((int) eFields.EInsPartOfCombinedReasonCode, i).StringValue);
                WriteInRow(newRow, mDictAdjHeaderTable, "AdjustmentAmount" + i, claim.Oconv("MR2", (int) eFields.EInsTotalClaimAdj, i));
                WriteInRow(newRow, mDictAdjHeaderTable, "AdjustmentQuantity" + i, claim.Value((int) eFields.EInsAdjQuantity, i).StringValue);
            }

            //Suppl Amount
            for (int i = 1; i < 3; i++)
            {
                // SuppAmt1 and SuppAmt2 hold "qualifier:amount" from the first two values of the
                // supplemental field, with any trailing colon trimmed. A qualifier Q with no
                // amount is written as Q, and an empty pair as an empty string.
                WriteInRow(newRow, mDictAdjHeaderTable, "SuppAmt" + i, (claim.SubValue((int) eFields.EOrigCliamSupplemental, i, 1).StringValue + ":" +
                        claim.Oconv("MR2", (int) eFields.EOrigCliamSupplemental, i, 2)).TrimEnd(':'));
            }

            //Suppl Qty
            for (int i = 1; i < 3; i++)
            {
                // SuppQty1 and SuppQty2 follow the same qualifier:count pattern from the
                // supplemental count field, without MR2 formatting.
                WriteInRow(newRow, mDictAdjHeaderTable, "SuppQty" + i, (claim.SubValue((int) eFields.EOrigCliamSupplementalCount, i, 1).StringValue + ":" +
                        claim.SubValue((int) eFields.EOrigCliamSupplementalCount, i, 2).StringValue).TrimEnd(':'));
            }
        }

        /// <summary>
        /// Writes one detail row per service line, taking the line count from the number of values
        /// in the line internal control number field. Rows loaded for an existing adjudication are
        /// reused in order, extra lines get new rows and surplus old rows are deleted, then one
        /// Update sends the inserts, updates and deletes together. Exceptions from Update are not
        /// caught here and reach the caller.
        /// </summary>
        public bool WriteAdjDetailData(DynamicArray Claim, ClsClaim MedClaim)
        {
            _currentTable = _adjDetailTable;
            _currentTableName = _adjDetailTableName;
            _currentMethod = "WriteAdjustmentDetailTable";

            #region Detail table

            //write into Detail table
            if (string.IsNullOrEmpty(ClaimID))
            {
                // After a new header insert, ClaimID is still empty and is taken from GetLastID on
                // the header table, so this method must follow the header insert.
                ClaimID = GetLastID(true, _adjHeaderTableName);
            }

            int Service = Claim.Field((int) eFields.ELineInternalControlNo).count;
            int detailCount = _adjDetailTable.Rows.Count;

            for (int newRowLine = 1; newRowLine <= Service; newRowLine++)
            {
                bool isNewRow = false;
                DataRow newRow;
                if (detailCount >= newRowLine)
                {
                    newRow = _adjDetailTable.Rows[newRowLine - 1];
                }
                else
                {
                    newRow = _adjDetailTable.NewRow();
                    isNewRow = true;
                }
                WriteDataInDetailsRow(Claim, MedClaim, newRow, ClaimID, newRowLine);
                if (isNewRow)
                {
                    _adjDetailTable.Rows.Add(newRow);
                }
            }

            //delete old rows
            if(detailCount > Service)
            {
                // With 5 loaded rows and 3 lines, rows 3 and 4 are marked deleted. Delete on a
                // loaded row only marks it, so the indexes stay valid during the loop, and the
                // adapter removes the rows on Update.
                for(int i = Service; i < detailCount; i++)
                {
                    _adjDetailTable.Rows[i].Delete();
                }
            }

            _adjDetailAdapter.Update(_adjDetailTable);
            #endregion

            return true;
        }

        /// <summary>
        /// Fills one detail row for service line claimLine and links it to the header through
        /// ClaimID. AdjudicationDate is the time of writing, not a value from the claim.
        /// </summary>
        private void WriteDataInDetailsRow(DynamicArray Claim, ClsClaim MedClaim, DataRow newRow, string ClaimID, int claimLine)
        {
            WriteInRow(newRow, mDictAdjDetailTable, "ClaimID", ClaimID);
            WriteInRow(newRow, mDictAdjDetailTable, "AdjudicationDate", DateTime.Now.ToString());
            WriteInRow(newRow, mDictAdjDetailTable, "LineNumber", (string) Claim.Value((int) eFields.ELineItemNumber, claimLine));

            int pos;
            // LineID is the value paired with the 6R qualifier: its position in the qualifier list
            // at ELineRemittenceId picks the sub-value in the next field.
            if (Claim.Value((int) eFields.ELineRemittenceId, claimLine).Locate("6R", out pos, "AL"))
            {
                WriteInRow(newRow, mDictAdjDetailTable, "LineID", (string) Claim.SubValue((int) eFields.ELineRemittenceId + 1, claimLine, pos));
            }

            WriteInRow(newRow, mDictAdjDetailTable, "ChargeAmount", Claim.Oconv("MR2", (int) eFields.ELineChargeAmount, claimLine));
            // LineBenefit is divided by 100 like the header amount, so 2500 is written as 25.
            WriteInRow(newRow, mDictAdjDetailTable, "PaidAmount", (MedClaim.LineBenefit(claimLine) / 100.0f).ToString());
            WriteInRow(newRow, mDictAdjDetailTable, "RevenueCode", Claim.Value((int) eFields.ELineServiceNrRevenueCode, claimLine).StringValue);

            // When the submitted procedure composite has more than one sub-value, it supplies the
            // qualifier, code, four modifiers and description. Otherwise the
            // ELineServiceProcedureCode composite supplies them, at the same sub-value positions 1
            // to 7.
            if (Claim.Value((int) eFields.ELineSubmittedServiceProcedureCode, claimLine).count > 1)
            {
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureIDQual", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 1).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureID", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 2).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier1", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 3).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier2", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 4).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier3", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 5).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier4", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 6).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureDescription", Claim.SubValue((int) eFields.ELineSubmittedServiceProcedureCode, claimLine, 7).StringValue);
            }
            else
            {
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureIDQual", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 1).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureID", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 2).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier1", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 3).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier2", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 4).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier3", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 5).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "Modifier4", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 6).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "ProcedureDescription", Claim.SubValue((int) eFields.ELineServiceProcedureCode, claimLine, 7).StringValue);
            }

            // Units and ProcedureQuantity come from two neighbouring fields,
            // ELineOriginalServiceUnitCount and the field number after it.
            WriteInRow(newRow, mDictAdjDetailTable, "Units", Claim.Value((int) eFields.ELineOriginalServiceUnitCount, claimLine).StringValue);
            WriteInRow(newRow, mDictAdjDetailTable, "ProcedureQuantity", Claim.Value((int) eFields.ELineOriginalServiceUnitCount + 1, claimLine).StringValue);
            WriteInRow(newRow, mDictAdjDetailTable, "BundledLineNumber", Claim.Value((int) eFields.ELineServiceBundledLineNr, claimLine).StringValue);

            // Five line adjustment slots are filled, read as sub-values 1 to 5 of this line's
            // value in each of the four adjustment fields.
            for (int j = 1; j <= 5; j++)
            {
                WriteInRow(newRow, mDictAdjDetailTable, "AdjustmentReasonGroup" + j, Claim.SubValue((int) eFields.ELineClpAdjReasonCode, claimLine, j).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "AdjustmentReason" + j, Claim.SubValue((int) eFields.ELineClpPartOfCombinedReasonCode, claimLine, j).StringValue);
                WriteInRow(newRow, mDictAdjDetailTable, "AdjustmentAmount" + j, Claim.Oconv("MR2", (int) eFields.ELineClpTotalAdjAmt, claimLine, j));
                WriteInRow(newRow, mDictAdjDetailTable, "AdjustmentQuantity" + j, Claim.SubValue((int) eFields.ELineClpAdjQuantity, claimLine, j).StringValue);
            }

            // PolicyID is sub-value 2 of the item control number and is written only when the line
            // has one.
            if (!string.IsNullOrEmpty(Claim.Value((int) eFields.ELineItemControlNo, claimLine).StringValue))
            {
                WriteInRow(newRow, mDictAdjDetailTable, "PolicyID", Claim.SubValue((int) eFields.ELineItemControlNo, claimLine, 2).StringValue);
            }

            //Suppl Amt
            for (int i = 1; i <= 3; i++)
            {
                // SuppAmt1 to SuppAmt3 use text-level parts 1 and 2 of sub-value i, trimmed and
                // joined as qualifier:amount, with the trailing colon removed when the amount is
                // empty.
                WriteInRow(newRow, mDictAdjDetailTable, "SuppAmt" + i, (Claim.TextValue((int) eFields.ELineOriginalSupplementalValue, claimLine, i, 1).StringValue.Trim() + ":" +
                                    Claim.Oconv("MR2", (int) eFields.ELineOriginalSupplementalValue, claimLine, i, 2)).TrimEnd(':'));
            }

            //Suppl Qty
            for (int i = 1; i <= 3; i++)
            {
                // SuppQty1 to SuppQty3 are built the same way from the supplemental count field,
                // with the count left unformatted.
                WriteInRow(newRow, mDictAdjDetailTable, "SuppQty" + i, (Claim.TextValue((int) eFields.ELineOriginalSupplementalCount, claimLine, i, 1).StringValue.Trim() + ":" +
                                    Claim.TextValue((int) eFields.ELineOriginalSupplementalCount, claimLine, i, 2).StringValue.Trim()).TrimEnd(':'));
            }

            for (int i = 1; i <= 5; i++)
            {
                // RemarkCode1 to RemarkCode5 are sub-values 1 to 5 of the line's remark codes,
                // trimmed.
                WriteInRow(newRow, mDictAdjDetailTable, "RemarkCode" + i, Claim.SubValue((int) eFields.ELineClpRemarkCodes, claimLine, i).StringValue.Trim());
            }
        }

        /// <summary>
        /// Inserts one adjudication payment row and returns its new ID, or an empty string when the
        /// tables cannot be set up or any step throws. Adjustments is a grid whose cell 0 gives the
        /// identifier, the first word of cell 1 the reason and cell 2 the amount.
        /// </summary>
        public string WriteAdjPaymentData(string ProviderID, DataGridViewRowCollection Adjustments, string checkNo,
            string tpID, string amt, string fileName)
        {
            try
            {
                // The adjudication tables are built on first use, so this can be called without a
                // prior WriteAdjudicationData.
                if (_adjPaymentTable == null)
                {
                    if (!InitializeAdjTables())
                    {
                        return "";
                    }
                }
                _currentTable = _adjPaymentTable;
                _currentTableName = _adjPaymentTableName;
                _currentMethod = "WriteAdjustmentPaymentTable";

                DataRow newRow = _adjPaymentTable.NewRow();
                WriteInRow(newRow, mDictAdjPaymentTable, "PaymentID", checkNo);
                WriteInRow(newRow, mDictAdjPaymentTable, "ProviderID", ProviderID);
                WriteInRow(newRow, mDictAdjPaymentTable, "TradingPartnerID", tpID);
                WriteInRow(newRow, mDictAdjPaymentTable, "PaymentAmount", amt);
                WriteInRow(newRow, mDictAdjPaymentTable, "PaymentDate", DateTime.Today.ToString("yyyy-MM-dd"));
                // FiscalPeriodDate is always month 12, day 31 of the current year, formatted as
                // yyyy-MM-dd.
                WriteInRow(newRow, mDictAdjPaymentTable, "FiscalPeriodDate", new DateTime(DateTime.Now.Year, 12, 31).ToString("yyyy-MM-dd"));

                int rowPosition = 1;
                foreach (DataGridViewRow row in Adjustments)
                {
                    if (rowPosition > 2)
                    {
                        //only first and second can be saved in payment table
                        break;
                    }
                    // Split(' ')[0] keeps the text before the first space, so a cell reading "AB
                    // text" gives AB. A null cell value throws and ends in the catch with an empty
                    // result.
                    string group = row.Cells[1].Value.ToString().Split(' ')[0];
                    string identifier = row.Cells[0].Value.ToString();
                    string sum = row.Cells[2].Value.ToString();

                    // Grid row 1 maps to AdjustmentReason, AdjustmentIdentifier and
                    // AdjustmentAmount, and row 2 to the same names with the suffix 2.
                    string name = rowPosition == 1 ? "" : rowPosition.ToString();
                    WriteInRow(newRow, mDictAdjPaymentTable, "AdjustmentReason" + name, group);
                    WriteInRow(newRow, mDictAdjPaymentTable, "AdjustmentIdentifier" + name, identifier);
                    WriteInRow(newRow, mDictAdjPaymentTable, "AdjustmentAmount" + name, sum);

                    rowPosition++;
                }

                WriteInRow(newRow, mDictAdjPaymentTable, "CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                WriteInRow(newRow, mDictAdjPaymentTable, "FilePath", fileName);

                _adjPaymentTable.Rows.Add(newRow);

                _adjPaymentAdapter.Update(_adjPaymentTable);

                // The new ID is fetched with the primary-key flag passed as true.
                return GetLastID(true, _adjPaymentTableName);
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return "";
            }
        }

        /// <summary>
        /// Sets the header PaymentID column to paymentID on every header whose ClaimNumber column
        /// appears in IDs. IDs goes into the IN list as given, so it must already be a
        /// comma-separated list of SQL literals such as 'A','B'; paymentID is quoted here, with
        /// single quotes doubled. It returns true only when ExecuteCommand gives a nonzero result.
        /// Empty inputs, a missing ClaimNumber mapping or any exception give false.
        /// </summary>
        public bool MarkAdjPaid(string IDs, string paymentID)
        {
            // The header name falls back to its default when the registry has none, so the UPDATE
            // always has a table name.
            GetAdjHeaderTableName(true);
            try
            {
                if (string.IsNullOrEmpty(IDs))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(paymentID))
                {
                    return false;
                }

                if (!mDictAdjHeaderTable.ContainsKey("ClaimNumber"))
                {
                    return false;
                }

                string command = "UPDATE " + _adjHeaderTableName + " SET " + mDictAdjHeaderTable["PaymentID"] + "='" + paymentID.Replace("'", "''") + "'";
                command += " WHERE " + mDictAdjHeaderTable["ClaimNumber"] + " IN (" + IDs + ")";

                return ExecuteCommand(command) != 0;
            }
            catch (Exception e)
            {
                Log835.GetLog().ErrorMessage("Mark Adjustment as Paid failed.\n" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes one adjudication by header ID. Unlike the write path, all three adjudication
        /// table names must be configured, with no fallback to defaults, and problems are shown to
        /// the user in message boxes.
        /// </summary>
        public bool DeleteAdjudicationByID(string ID)
        {
            if (string.IsNullOrEmpty(ID))
            {
                HIPAAMessageBox.ShowWarning("ID is empty");
                return false;
            }

            if (!GetAdjHeaderTableName(false) || !GetAdjDetailsTableName(false) || !GetAdjPaymentTableName(false))
            {
                HIPAAMessageBox.ShowWarning("No settings for Adjustment tables");
                return false;
            }

            if (mDictAdjHeaderTable == null)
            {
                LoadAdjustmentCollections();
            }

            // The header key column is the literal ID, not a mapped field, and the value is
            // quoted, so 7 becomes ID = '7'.
            return DeleteAdjudicationWhere("ID = " + QuoteValue(ID));
        }

        /// <summary>
        /// Works like DeleteAdjudicationByID but selects headers by the mapped ClaimNumber column,
        /// so every header for that claim number is deleted.
        /// </summary>
        public bool DeleteAdjudicationByClaimID(string claimID)
        {
            if (string.IsNullOrEmpty(claimID))
            {
                HIPAAMessageBox.ShowWarning("ClaimNumber is empty");
                return false;
            }

            if (!GetAdjHeaderTableName(false) || !GetAdjDetailsTableName(false) || !GetAdjPaymentTableName(false))
            {
                HIPAAMessageBox.ShowWarning("No settings for Adjustment tables");
                return false;
            }

            if (mDictAdjHeaderTable == null)
            {
                LoadAdjustmentCollections();
            }

            if (!(mDictAdjHeaderTable.ContainsKey("ClaimNumber")))
            {
                HIPAAMessageBox.ShowWarning("Adjudication Header table doesn't contain field 'ClaimNumber'");
                return false;
            }
            return DeleteAdjudicationWhere(mDictAdjHeaderTable["ClaimNumber"] + " = " + QuoteValue(claimID));
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any quote inside it, so O'B becomes 'O''B'.
        /// Callers check for null or empty before calling.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Deletes every adjudication whose header matches the where text. For each matched header
        /// it removes the linked payment row when PaymentID is set, then the header's detail rows,
        /// then the header itself. It stops at the first detail or header delete that returns zero,
        /// and headers already processed stay deleted. The finally block closes the connection on
        /// every exit, including the early returns.
        /// </summary>
        private bool DeleteAdjudicationWhere(string where)
        {
            try
            {
                if (!mDictAdjHeaderTable.ContainsKey("PaymentID"))
                {
                    HIPAAMessageBox.ShowWarning("Adjustment Header table doesn't contain field 'PaymentID'");
                    return false;
                }

                if (!OpenDataConnection(false))
                {
                    HIPAAMessageBox.ShowError("Can't connect to database", "Connection");
                    return false;
                }

                string fieldPaymentID = mDictAdjHeaderTable["PaymentID"];
                //take payment IDs
                DbCommand selectCommand = provider.CreateCommand();
                selectCommand.Connection = CurrentConnection;
                selectCommand.CommandText = "Select ID, " + fieldPaymentID + " from " + _adjHeaderTableName + " WHERE " + where;

                DbDataAdapter dataAdapter = provider.CreateDataAdapter();
                dataAdapter.SelectCommand = selectCommand;

                //load data table from database
                DataTable table = new DataTable();

                // A failed load is only passed to LogUtil; the table then has no rows, which leads
                // to the no-records message below.
                try
                {
                    dataAdapter.FillSchema(table, SchemaType.Mapped);
                    dataAdapter.Fill(table);
                }
                catch (Exception e)
                {
                    LogUtil.MessageFromException(e);
                }

                if (table.Rows.Count == 0)
                {
                    HIPAAMessageBox.ShowInformation("No records in adjustment tables with " + where);
                    return false;
                }

                foreach (DataRow row in table.Rows)
                {
                    object paymentID = row[fieldPaymentID];
                    object rowID = row["ID"];

                    // The indexer returns DBNull for an empty column, and DBNull's text is empty,
                    // so the payment delete is skipped for headers without a payment.
                    if (paymentID != null && paymentID.ToString() != "")
                    {
                        string commandText = "DELETE FROM " + _adjPaymentTableName + " WHERE ID = " + paymentID;
                        ExecuteCommand(commandText);
                    }

                    // Detail rows link to the header ID through the mapped ClaimID column; a zero
                    // result ends the method with a warning before the header is removed.
                    string command = "DELETE FROM " + _adjDetailTableName + " WHERE " + mDictAdjDetailTable["ClaimID"] + " = " + rowID;
                    if (ExecuteCommand(command) == 0)
                    {
                        HIPAAMessageBox.ShowWarning("Delete from Adjustment Details table failed.");
                        return false;
                    }

                    command = "DELETE FROM " + _adjHeaderTableName + " WHERE ID = " + rowID;
                    if (ExecuteCommand(command) == 0)
                    {
                        HIPAAMessageBox.ShowWarning("Delete from Adjustment Header table failed.");
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Log835.GetLog().ErrorMessage("Delete adjustments failed.\n" + LogUtil.MessageFromException(e));
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Write paths pass true and accept the default name; the delete paths pass false and
        /// require a configured one.
        /// </summary>
        private bool GetAdjHeaderTableName(bool useDefaultName)
        {
            return GetTableName(ref _adjHeaderTableName, "AdjustmentHeaderTable", useDefaultName, "ClaimAdjustmentHeader");
        }

        private bool GetAdjDetailsTableName(bool useDefaultName)
        {
            return GetTableName(ref _adjDetailTableName, "AdjustmentDetailTable", useDefaultName, "ClaimAdjustmentDetail");
        }

        private bool GetAdjPaymentTableName(bool useDefaultName)
        {
            return GetTableName(ref _adjPaymentTableName, "AdjustmentPaymentTable", useDefaultName, "ClaimAdjustmentPayment");
        }

        /// <summary>
        /// Leaves a name that is already known untouched. Otherwise it reads regHiveName from the
        /// registry and, when that entry does not exist, uses defaultName only if useDefaultName is
        /// true. For example, with no AdjustmentHeaderTable entry, GetAdjHeaderTableName(true) sets
        /// ClaimAdjustmentHeader and returns true, while GetAdjHeaderTableName(false) returns false
        /// and leaves the name empty.
        /// </summary>
        private bool GetTableName(ref string tableName, string regHiveName, bool useDefaultName, string defaultName)
        {
            if (!string.IsNullOrEmpty(tableName))
            {
                return true;
            }

            if (!_reg.Exists(regHiveName))
            {
                if (!useDefaultName)
                {
                    return false;
                }

                tableName = defaultName;
            }
            else
            {
                tableName = _reg.RegistryValue(regHiveName);
            }
            return true;
        }

        /// <summary>
        /// Forwards to WriteInTableRow with the current table, table name and method name set by
        /// the calling write method, plus the log. mDict is the field map of the target table and
        /// currentField its logical field name.
        /// </summary>
        private void WriteInRow(DataRow newRow, Dictionary<string, string> mDict, string currentField, string currentValue)
        {
            WriteInTableRow(_currentTable, newRow, mDict, _currentTableName, this._currentMethod, currentField, currentValue, _log);
        }

        /// <summary>
        /// Same as WriteInRow, but also passes a line or repeat number to WriteInTableRow.
        /// </summary>
        private void WriteInLineRow(DataRow newRow, Dictionary<string, string> mDict, int line, string currentField, string currentValue)
        {
            WriteInTableRow(_currentTable, newRow, mDict, _currentTableName, _currentMethod, currentField, currentValue, _log, line);
        }

        #endregion

        #region Payment Write Methods

        /// <summary>
        /// Builds the payment adapter from a SELECT of the mapped columns with WHERE 1=0, which
        /// returns no rows, so FillSchema gives the column layout and Fill loads nothing. The
        /// command builder derives the INSERT command from that SELECT, and this table only
        /// receives inserts.
        /// </summary>
        private bool InitializePaymentTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictPaymentTable)
                                     + " FROM " + _paymentTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _paymentAdapter = provider.CreateDataAdapter();
                _paymentAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _paymentAdapter;
                _paymentAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _paymentTable = new DataTable();
                _paymentAdapter.FillSchema(_paymentTable, SchemaType.Mapped);
                _paymentAdapter.Fill(_paymentTable);

                //Does table have a unique columns
                _paymentTableHasPK = _paymentTable.PrimaryKey.Length != 0;

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the payment-level values of the current record as one row, unless the record
        /// repeats the previous payment. On success it stores the new row's ID in _paymentAutoId
        /// for the claim and provider-level rows. Most values are read from a fixed value position
        /// of their field; for example, TradingPartnerID is value 6 of the interchange sender
        /// field.
        /// </summary>
        private bool WritePaymentRecord()
        {
            // Value 2 of the ST control field and value 2 of the payment number field identify the
            // payment. Returning true without writing lets every claim of one payment arrive as a
            // separate record: with three such records in a row, only the first inserts, and the
            // other two link to its _paymentAutoId.
            string stControlNo = _claimPayment.Value((int) eFields.EStControlNo, 2).StringValue;
            string paymentNo = _claimPayment.Value((int) eFields.EBptPaymentNo, 2).StringValue;
            
            //skip duplicate records
            if (paymentNo == _lastPayment && stControlNo == _lastSTControlNo)
            {
                //duplicate
                return true;
            }
 
            // The pair is remembered before the insert, so when the insert fails, the next record
            // of the same payment is still treated as a duplicate.
            _lastPayment = paymentNo;
            _lastSTControlNo = stControlNo;

            _currentTableName = _paymentTableName;
            _currentMethod = "WritePaymentRecord";
            _currentTable = _paymentTable;

            //write in database
            DataRow newRow = _paymentTable.NewRow();

            WriteInRow(newRow, mDictPaymentTable, "TradingPartnerID", _claimPayment.Value((int) eFields.EIsaInterchangeSenderId, 6).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "EDIFileName", _shortFileName);
            // Dates and times pass through StringFunc.DateFormat with a format code: D8 for the GS
            // date and the effective date, TM for times and D6 for the interchange date.
            WriteInRow(newRow, mDictPaymentTable, "FileDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.ELinearizedGsDate, 4).StringValue.Trim(), "D8"));
            WriteInRow(newRow, mDictPaymentTable, "FileTime", StringFunc.DateFormat(_claimPayment.Value((int) eFields.ELinearizedGsDate, 5).StringValue.Trim(), "TM"));
            // LoadDate and LoadTime record the local time of the export, not values from the file.
            WriteInRow(newRow, mDictPaymentTable, "LoadDate", DateTime.Now.Date.ToString());
            WriteInRow(newRow, mDictPaymentTable, "LoadTime", DateTime.Now.TimeOfDay.ToString());
            WriteInRow(newRow, mDictPaymentTable, "AuthInfoType", _claimPayment.Value((int) eFields.EIsaAuthorizationType, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AuthInfo", _claimPayment.Value((int) eFields.EIsaAuthorizationId, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SecurityInfoType", _claimPayment.Value((int) eFields.EIsaSecurityType, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SecurityInfo", _claimPayment.Value((int) eFields.EIsaSecurityId, 4).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "InterchangeReceiverIDType", _claimPayment.Value((int) eFields.EIsaInterchangeIdQualifier, 7).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "InterchangeReceiverID", _claimPayment.Value((int) eFields.EIsaInterchangeReceiverId, 8).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "InterchangeDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.EIsaInterchangeDate, 9).StringValue.Trim(), "D6"));
            WriteInRow(newRow, mDictPaymentTable, "InterchangeTime", StringFunc.DateFormat(_claimPayment.Value((int) eFields.EIsaInterchangeTime, 10).StringValue, "TM"));
            WriteInRow(newRow, mDictPaymentTable, "InterchangeControlNo", _claimPayment.Value((int) eFields.EIsaInterchangeControlNr, 13).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AckRequested", _claimPayment.Value((int) eFields.EIsaAckRequested, 14).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AppSenderCode", _claimPayment.Value((int) eFields.EGsSender, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AppRecieverCode", _claimPayment.Value((int) eFields.EGsReceiver, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "GroupControlNo", _claimPayment.Value((int) eFields.EGsControlNumber, 6).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TransactionSetControlNo", _claimPayment.Value((int) eFields.EStControlNo, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TransactionHandlingCode", _claimPayment.Value((int) eFields.EBptTransactionType, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PaymentAmount", _claimPayment.Value((int) eFields.EBptPaymentAmt, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "DebitCredit", _claimPayment.Value((int) eFields.EBptCreditDebit, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PaymentMethod", _claimPayment.Value((int) eFields.EBptPaymentMethod, 4).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PaymentFormat", _claimPayment.Value((int) eFields.EBptPaymentFormat, 5).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SendingBankNoQual", _claimPayment.Value((int) eFields.EBptBankIdentifierCode, 6).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SendingBankNo", _claimPayment.Value((int) eFields.EBptBankIdentifierCode, 7).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SenderAccountNo", _claimPayment.Value((int) eFields.EBptSendingCompanyIdentifier, 9).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerID", _claimPayment.Value((int) eFields.EBptOriginatingCompanyIdentifier, 10).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerDivision", _claimPayment.Value((int) eFields.EBptOriginatingCompanySupplemental, 11).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "ReceivingBankNoQual", _claimPayment.Value((int) eFields.EBptSenderIdQualifierCode, 12).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "ReceivingBankNo", _claimPayment.Value((int) eFields.EBptBankIdentifierCode, 13).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "ReceiverAccountNoQual", _claimPayment.Value((int) eFields.EBptReceiverIdQualifierCodeAcctNumber, 14).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "ReceiverAccountNo", _claimPayment.Value((int) eFields.EBptReceivingCompanyIdentifierAcctNumber, 15).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "EffectiveDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.EBptPaymentDate, 16).StringValue.Trim(), "D8"));
            WriteInRow(newRow, mDictPaymentTable, "CheckNumber", paymentNo);
            WriteInRow(newRow, mDictPaymentTable, "TRNPayerID", _claimPayment.Value((int) eFields.ETrnPayerId, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "SupplementalCode", _claimPayment.Value((int) eFields.ETrnCheckSupplemental, 4).StringValue);

            WriteInRow(newRow, mDictPaymentTable, "CurrencyCode", _claimPayment.Field((int) eFields.ECurrencyCode).StringValue);

            int pos;
            // ReceiverID and LocalVersionID are the sub-values in value 2 at the position where EV
            // or F2 appears in value 1 of the same field; an absent qualifier leaves the column
            // unwritten.
            if (_claimPayment.Value((int) eFields.ECurrencyId, 1).Locate("EV", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "ReceiverID", _claimPayment.SubValue((int) eFields.ECurrencyId, 2, pos).StringValue);
            }
            if (_claimPayment.Value((int) eFields.ECurrencyId, 1).Locate("F2", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "LocalVersionID", _claimPayment.SubValue((int) eFields.ECurrencyId, 2, pos).StringValue);
            }

            WriteInRow(newRow, mDictPaymentTable, "ProductionDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.EGsVersion, 2).StringValue.Trim(), "D8"));
            WriteInRow(newRow, mDictPaymentTable, "PayerName", _claimPayment.Value((int) eFields.EN1PayerName, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PlanID", _claimPayment.Value((int) eFields.EN1PayerName, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerAddress1", _claimPayment.Value((int) eFields.EN2Address1, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerAddress2", _claimPayment.Value((int) eFields.EN2Address1, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerCity", _claimPayment.Field((int) eFields.EN3City).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerState", _claimPayment.Field((int) eFields.EN4State).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayerZip", _claimPayment.Field((int) eFields.EN4Zip).StringValue);

            // Each reference is found by locating its qualifier (2U, EO, HI or NF) in the
            // reference code field and reading the value at the same position in the identifier
            // field.
            if (_claimPayment.Field((int) eFields.EReferenceCode).Locate("2U", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "PayerIDNumber", _claimPayment.Value((int) eFields.EReferenceIdentifier, pos).StringValue);
            }
            if (_claimPayment.Field((int) eFields.EReferenceCode).Locate("EO", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "SubmitterID", _claimPayment.Value((int) eFields.EReferenceIdentifier, pos).StringValue);
            }
            if (_claimPayment.Field((int) eFields.EReferenceCode).Locate("HI", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "HIN", _claimPayment.Value((int) eFields.EReferenceIdentifier, pos).StringValue);
            }
            if (_claimPayment.Field((int) eFields.EReferenceCode).Locate("NF", out pos, "AL"))
            {
                WriteInRow(newRow, mDictPaymentTable, "NAIC", _claimPayment.Value((int) eFields.EReferenceIdentifier, pos).StringValue);
            }

            int i;
            {
                // Each value of the contact field is one contact, with its function code in
                // sub-value 1 and its name in sub-value 2. For CX and BL, the next field holds the
                // communication qualifiers and the field after it the numbers, matched by position
                // J; TE, FX, EM, EX and, for BL, UR choose the column. IC writes only the first
                // number, as PayerWebsite.
                i = _claimPayment.Field((int) eFields.EPerPayerContactInfo).count;
                int I = 1;
                for (; I <= i; I++)
                {
                    switch (_claimPayment.SubValue((int) eFields.EPerPayerContactInfo, I, 1).StringValue)
                    {
                        case "CX":
                            WriteInRow(newRow, mDictPaymentTable, "PayerContact", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo, I, 2).StringValue);
                            for (int J = 1; J <= _claimPayment.Value((int) eFields.EPerPayerContactInfo + 1, I).count; J++)
                            {
                                switch (_claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 1, I, J).StringValue)
                                {
                                    case "TE":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTelefon", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "FX":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerFax", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "EM":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerEmail", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "EX":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerExtension", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                }
                            }
                            break;
                        case "BL":
                            // Payer Technical Contact
                            WriteInRow(newRow, mDictPaymentTable, "PayerTechnicalContact", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo, I, 2).StringValue);
                            for (int J = 1; J <= _claimPayment.Value((int) eFields.EPerPayerContactInfo + 1, I).count; J++)
                            {
                                switch (_claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 1, I, J).StringValue)
                                {
                                    case "TE":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTechnicalTelefon", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "FX":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTechnicalFax", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "EM":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTechnicalEmail", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "EX":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTechncialExtension", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                    case "UR":
                                        WriteInRow(newRow, mDictPaymentTable, "PayerTechnicalWebsite", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, J).StringValue);
                                        break;
                                }
                            }
                            break;
                        case "IC":
                            WriteInRow(newRow, mDictPaymentTable, "PayerWebsite", _claimPayment.SubValue((int) eFields.EPerPayerContactInfo + 2, I, 1).StringValue);
                            break;
                    }
                }
            }

            // Payee name, ID qualifier and ID are values 1 to 3 of the payee name field, and the
            // payee address lines are values 1 and 2 of the second address field.
            WriteInRow(newRow, mDictPaymentTable, "PayeeName", _claimPayment.Value((int) eFields.EN1PayeeName, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeIDQual", _claimPayment.Value((int) eFields.EN1PayeeName, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeID", _claimPayment.Value((int) eFields.EN1PayeeName, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeAddress1", _claimPayment.Value((int) eFields.EN2Address2, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeAddress2", _claimPayment.Value((int) eFields.EN2Address2, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeCity", _claimPayment.Field((int) eFields.EN3PayeeCity).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeState", _claimPayment.Field((int) eFields.EN4PayeeState).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeZip", _claimPayment.Field((int) eFields.EN4PayeeZip).StringValue);
            // Up to three other payee IDs come from values 1 to 3 of the routing code and routing
            // name fields, paired by index.
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID1Qual", _claimPayment.Value((int) eFields.ETtlrRoutingInfoNameCode, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID1", _claimPayment.Value((int) eFields.ETtlrRoutingInfoName, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID2Qual", _claimPayment.Value((int) eFields.ETtlrRoutingInfoNameCode, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID2", _claimPayment.Value((int) eFields.ETtlrRoutingInfoName, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID3Qual", _claimPayment.Value((int) eFields.ETtlrRoutingInfoNameCode, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "PayeeOtherID3", _claimPayment.Value((int) eFields.ETtlrRoutingInfoName, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "RemittanceDeliveryCode", _claimPayment.Value((int) eFields.ERmrRemittanceAdviceDeliveryMethodCode, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "RemittanceDeliveryContact", _claimPayment.Value((int) eFields.ERmrRemittanceAdviceDeliveryMethodCode, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "RemittanceDeliveryCommNumber", _claimPayment.Value((int) eFields.ERmrRemittanceAdviceDeliveryMethodCode, 3).StringValue);
            // The provider summary values are values 1 to 24 of one field and values 1 to 19 of
            // the field after it, written in order to the matching columns. FiscalPeriodEndDate is
            // the only one reformatted, as a D8 date.
            WriteInRow(newRow, mDictPaymentTable, "ProviderID", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "FacilityTypeCode", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "FiscalPeriodEndDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.ERefCareRoutingInformation, 3).StringValue, "D8"));
            WriteInRow(newRow, mDictPaymentTable, "TotalClaimCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 4).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalClaimChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 5).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCoveredChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 6).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalNoncoveredChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 7).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDeniedChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 8).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalProviderPaymentAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 9).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalInterestAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 10).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalContractualAdjustmentAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 11).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalGrammRudmanReductionAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 12).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalMSPPayerAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 13).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalBloodDeductibleAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 14).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalNonLabChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 15).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCoinsuranceAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 16).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalHCPCSReportedChargeAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 17).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalHCPCSPayableAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 18).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDeductibleAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 19).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalProfessionalComponentAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 20).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalMSPPatientLiabilityMetAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 21).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPatientReimbursementAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 22).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPIPClaimCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 23).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPIPAdjustmentAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation, 24).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDRGAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 1).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalFederalSpecificAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 2).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalHospitalSpecificAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 3).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDisproportionateShareAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 4).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCapitalAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 5).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalIndirectMedicalEducationAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 6).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalOutlierDayCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 7).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDayOutlierAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 8).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCostOutlierAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 9).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AverageDRGLengthofStay", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 10).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalDischargeCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 11).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCostReportDayCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 12).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalCoveredDayCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 13).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalNoncoveredDayCount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 14).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalMSPPassThroughAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 15).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "AverageDRGweight", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 16).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPPSCapitalFSPDRGAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 17).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPPSCapitalHSPDRGAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 18).StringValue);
            WriteInRow(newRow, mDictPaymentTable, "TotalPPSDSHDRGAmount", _claimPayment.Value((int) eFields.ERefCareRoutingInformation + 1, 19).StringValue);

            try
            {
                // Update sends the single added row through the INSERT command. Clearing
                // afterwards keeps the table empty for the next record, and the new ID is fetched
                // right after the insert so that the claims and provider-level rows can link to
                // it.
                _paymentTable.Rows.Add(newRow);

                _paymentAdapter.Update(_paymentTable);

                _paymentTable.Rows.Clear();

                _paymentAutoId = GetLastID(_paymentTableHasPK, _paymentTableName);

                SavedPayments++;
            }
            catch (Exception e)
            {
                // The user chooses how to go on. Cancel rethrows, which WriteSQLRemittanceRecord
                // turns into false. OK clears the failed row so it is not sent again with the next
                // payment, and returns false, so no claim or provider-level row is written for
                // this record.
                string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }

                _paymentTable.Rows.Clear();
                return false;
            }
            return true;
        }

        #endregion

        #region Claim Methods

        /// <summary>
        /// Finds refQual among the values of field fieldNum and, if present, writes the value at
        /// the same position of field fieldToGetNum into the claim column currentField. It always
        /// uses the claim field map, so it only serves WriteClaimRecord.
        /// </summary>
        private void SaveFieldLocateToClaimRecord(DataRow newRow, int fieldNum, int fieldToGetNum, string refQual, string currentField)
        {
            int pos;

            if (_claimPayment.Field(fieldNum).Locate(refQual, out pos, "AL"))
            {
                WriteInRow(newRow, mDictClaimTable, currentField, _claimPayment.Value(fieldToGetNum, pos).StringValue);
            }
        }

        #endregion

        #region Claim

        /// <summary>
        /// Same schema-only setup as the payment table; the claim primary-key flag is later passed
        /// to GetLastID to get _claimAutoId.
        /// </summary>
        private bool InitializeClaimTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictClaimTable)
                                     + " FROM " + _claimTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _claimAdapter = provider.CreateDataAdapter();
                _claimAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _claimAdapter;
                _claimAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _claimTable = new DataTable();
                _claimAdapter.FillSchema(_claimTable, SchemaType.Mapped);
                _claimAdapter.Fill(_claimTable);

                //Does table have a unique columns
                _claimTableHasPK = _claimTable.PrimaryKey.Length != 0;

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the claim row of the current record, linked to the last payment through
        /// PaymentID, and on success stores its ID in _claimAutoId for the adjustment and line
        /// rows. It returns false when the insert fails and the user chooses OK;
        /// WriteSQLRemittanceRecord then skips the claim's adjustments and lines.
        /// </summary>
        private bool WriteClaimRecord()
        {
            _currentTableName = _claimTableName;
            _currentMethod = "WriteClaimRecord";
            _currentTable = _claimTable;

            _claimPosition++;

            DataRow newRow = _claimTable.NewRow();

            //write in database
            WriteInRow(newRow, mDictClaimTable, "PaymentID", _paymentAutoId);
            WriteInRow(newRow, mDictClaimTable, "ProviderID", _claimPayment.Value((int) eFields.EClaimSummaryId, 1).StringValue);
            WriteInRow(newRow, mDictClaimTable, "FacilityType", _claimPayment.Value((int) eFields.EClaimSummaryId, 2).StringValue);
            WriteInRow(newRow, mDictClaimTable, "FiscalPeriodDate", StringFunc.DateFormat(_claimPayment.Value((int) eFields.EClaimSummaryId, 3).StringValue.Trim(), "D8"));
            WriteInRow(newRow, mDictClaimTable, "ClaimCount", _claimPayment.Value((int) eFields.EClaimSummaryId, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PositionInSummary", _claimPayment.Field((int) eFields.EClaimSummaryHierarchicalParentId).StringValue);
            WriteInRow(newRow, mDictClaimTable, "TotalCharges", _claimPayment.Value((int) eFields.EClaimSummaryId, 5).StringValue);
            // Most claim columns are values of the claim ID field taken by position, value 1 going
            // to ClaimID.
            WriteInRow(newRow, mDictClaimTable, "ClaimID", _claimPayment.Value((int) eFields.EClaimID, 1).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimPositionInFile", _claimPosition.ToString());
            WriteInRow(newRow, mDictClaimTable, "ClaimStatus", _claimPayment.Value((int) eFields.EClaimID, 2).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimAmount", _claimPayment.Value((int) eFields.EClaimID, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimPaid", _claimPayment.Value((int) eFields.EClaimID, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientResponsibility", _claimPayment.Value((int) eFields.EClaimID, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuranceType", _claimPayment.Value((int) eFields.EClaimID, 6).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PayersClaimID", _claimPayment.Value((int) eFields.EClaimID, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "FacilityTypeCode", _claimPayment.Value((int) eFields.EClaimID, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimFrequency", _claimPayment.Value((int) eFields.EClaimID, 9).StringValue);
            WriteInRow(newRow, mDictClaimTable, "DRGCode", _claimPayment.Value((int) eFields.EClaimID, 11).StringValue);
            WriteInRow(newRow, mDictClaimTable, "DRGWeight", _claimPayment.Value((int) eFields.EClaimID, 12).StringValue);

            //DischargeFraction
            string value = _claimPayment.Value((int) eFields.EClaimID, 13).StringValue;
            // DischargeFraction is written only within -1 to 1. A value outside that range is
            // divided by 100: 85 becomes 0.85 and is saved with a logged message, while 250
            // becomes 2.5, still out of range, so only a message is logged and the column is left
            // unwritten. Values inside the range are written unchanged, and text that does not
            // parse only logs a message naming the column's data type.
            const string fieldName = "DischargeFraction";
            if (value != "")
            {
                // Nothing is checked or logged when DischargeFraction is not in the claim field
                // map.
                if (mDictClaimTable.ContainsKey(fieldName))
                {
                    double numericValue;
                    if (double.TryParse(value, out numericValue))
                    {
                        bool allow = true;
                        if (numericValue < -1.0)
                        {
                            double newValue = numericValue / 100.0;
                            string allowAction = "";
                            if (newValue >= -1.0)
                            {
                                allowAction = "Value '" + newValue + "' will be saved into a database.";
                            }
                            else
                            {
                                allow = false;
                            }

                            DatabaseUtil.ErrorMessage("Value '" + value + "' is smaller then -1. " + allowAction, _claimTableName, "WriteClaimRecord", 0, value, fieldName, _log);
                            if (allow)
                            {
                                value = "" + newValue;
                            }
                        }
                        else if (numericValue > 1.0)
                        {
                            double newValue = numericValue / 100.0;
                            string allowAction = "";
                            if (newValue <= 1.0)
                            {
                                allowAction = "Value '" + newValue + "' will be saved into a database.";
                            }
                            else
                            {
                                allow = false;
                            }

                            DatabaseUtil.ErrorMessage("Value '" + value + "' is greater then 1. " + allowAction, _claimTableName, "WriteClaimRecord", 0, value, fieldName, _log);
                            if (allow)
                            {
                                value = "" + newValue;
                            }
                        }

                        if (allow)
                        {
                            WriteInRow(newRow, mDictClaimTable, fieldName, value);
                        }
                    }
                    else
                    {
                        DatabaseUtil.ErrorMessage("Value is not in a format recognized by " + _claimTable.Columns[mDictClaimTable[fieldName]].DataType?.ToString(),
                            _claimTableName, "WriteClaimRecord", 0, value, fieldName, _log);
                    }
                }
            }

            // MIA and MOA store the whole field with its Unidata.VM separators replaced by *, so
            // the values a, b and c become a*b*c.
            WriteInRow(newRow, mDictClaimTable, "MIA", _claimPayment.Field((int) eFields.EMiaClaimReimbursementRate).StringValue.Replace(Unidata.VM, "*"));
            WriteInRow(newRow, mDictClaimTable, "MOA", _claimPayment.Field((int) eFields.EMoaClaimReimbReasoningOrExpCode).StringValue.Replace(Unidata.VM, "*"));


            int fieldNum, pos;

            // For claim references, the qualifiers are in the field just before EReferenceId and
            // the identifiers in EReferenceId. Each call writes the identifier whose qualifier
            // matches, for example the one beside G1 goes to PriorAuthNum.
            fieldNum = (int) eFields.EReferenceId - 1;
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "G1", "PriorAuthNum");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "9A", "RepricedClaimNum");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "EA", "MedicalRecordNum");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "F8", "OrigRefNo");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "BB", "AuthorizationNumber");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "CE", "ClassofContract");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "G3", "PreDeterminationNum");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "1W", "MemberID");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "SY", "SSN");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "IG", "PolicyNumber");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "1L", "GroupNumber");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "28", "EmployerID");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "6P", "OtherInsuredGroupNo");
            SaveFieldLocateToClaimRecord(newRow, fieldNum, (int) eFields.EReferenceId, "9C", "AdjRepricedClaimReferenceNo");


            // For rendering provider IDs, the qualifiers are three fields before EReferenceId and
            // the identifiers two before. 1A, 1C and 1D go to fixed columns, and every other
            // qualifier fills the next numbered pair. So qualifiers 1C, 0B, 1D and G2 give
            // MedicareID, pair 1 for 0B, MedicaidID, and pair 2 for G2.
            int LC2 = 0;
            string aMAValue, refIdValue;
            fieldNum = (int) eFields.EReferenceId - 3;
            int i = _claimPayment.Field(fieldNum).count;

            for (pos = 1; pos <= i; pos++)
            {
                aMAValue = _claimPayment.Value((int) eFields.EReferenceId - 3, pos).StringValue;
                refIdValue = _claimPayment.Value((int) eFields.EReferenceId - 2, pos).StringValue;
                switch (aMAValue)
                {
                    case "1A":
                        WriteInRow(newRow, mDictClaimTable, "BlueCrossID", refIdValue);
                        break;
                    case "1C":
                        WriteInRow(newRow, mDictClaimTable, "MedicareID", refIdValue);
                        break;
                    case "1D":
                        WriteInRow(newRow, mDictClaimTable, "MedicaidID", refIdValue);
                        break;
                    default:
                        LC2 = LC2 + 1;
                        WriteInRow(newRow, mDictClaimTable, "RendProvOtherIDQual" + LC2, aMAValue);
                        WriteInRow(newRow, mDictClaimTable, "RendProvOtherID" + LC2, refIdValue);
                        break;
                }
            }

            //Dates
            fieldNum = (int) eFields.EClaimDateFromQualifier;
            // For claim dates, each qualifier (050, 232, 233 or 036) is located in the qualifier
            // field, and the date at the same position of EClaimDateFrom is formatted with D4/
            // into its column. A missing qualifier leaves its column unwritten.
            if (_claimPayment.Field(fieldNum).Locate("050", out pos, "AL"))
            {
                WriteInRow(newRow, mDictClaimTable, "ReceivedDate", _claimPayment.Oconv("D4/", (int) eFields.EClaimDateFrom, pos));
            }
            if (_claimPayment.Field(fieldNum).Locate("232", out pos, "AL"))
            {
                WriteInRow(newRow, mDictClaimTable, "StatementBegin", _claimPayment.Oconv("D4/", (int) eFields.EClaimDateFrom, pos));
            }
            if (_claimPayment.Field(fieldNum).Locate("233", out pos, "AL"))
            {
                WriteInRow(newRow, mDictClaimTable, "StatementEnd", _claimPayment.Oconv("D4/", (int) eFields.EClaimDateFrom, pos));
            }
            if (_claimPayment.Field(fieldNum).Locate("036", out pos, "AL"))
            {
                WriteInRow(newRow, mDictClaimTable, "ExpirationDate", _claimPayment.Oconv("D4/", (int) eFields.EClaimDateFrom, pos));
            }

            //Dental claim reciever contact
            if (_claimPayment.Field((int) eFields.EClaimRecieptIdQualifier).StringValue != "")
            {
                // Contact details are written only when the qualifier field has content. The
                // contact name is the whole function field, and TE, EX, FX and EM pick the phone,
                // extension, fax and email by position.
                WriteInRow(newRow, mDictClaimTable, "ClaimOfficeContact", _claimPayment.Field((int) eFields.EClaimRecieptContactFunction).StringValue);
                if (_claimPayment.Field((int) eFields.EClaimRecieptIdQualifier).Locate("TE", out pos, "AL"))
                {
                    WriteInRow(newRow, mDictClaimTable, "ClaimOfficePhone", _claimPayment.Value((int) eFields.EClaimRecieptId, pos).StringValue);
                }
                if (_claimPayment.Field((int) eFields.EClaimRecieptIdQualifier).Locate("EX", out pos, "AL"))
                {
                    WriteInRow(newRow, mDictClaimTable, "ClaimOfficeExt", _claimPayment.Value((int) eFields.EClaimRecieptId, pos).StringValue);
                }
                if (_claimPayment.Field((int) eFields.EClaimRecieptIdQualifier).Locate("FX", out pos, "AL"))
                {
                    WriteInRow(newRow, mDictClaimTable, "ClaimOfficeFax", _claimPayment.Value((int) eFields.EClaimRecieptId, pos).StringValue);
                }
                if (_claimPayment.Field((int) eFields.EClaimRecieptIdQualifier).Locate("EM", out pos, "AL"))
                {
                    WriteInRow(newRow, mDictClaimTable, "ClaimOfficeEmail", _claimPayment.Value((int) eFields.EClaimRecieptId, pos).StringValue);
                }
            }

            //Amounts
            int ins1CasRepeatAmounts = _claimPayment.Field((int) eFields.EClaimLevelAmountQualifierCode).count;
            // AU, F5, D8 and T have their own claim amount columns. Any other qualifier takes the
            // next AMTQual/AMT pair, numbered from 1 in order of appearance, with the amount
            // formatted by MR2.
            int LC1 = 0;
            for (pos = 1; pos <= ins1CasRepeatAmounts; pos++)
            {
                aMAValue = _claimPayment.Value((int) eFields.EClaimLevelAmountQualifierCode, pos).StringValue;
                refIdValue = _claimPayment.Oconv("MR2", (int) eFields.EClaimLevelAmount, pos);
                switch (aMAValue)
                {
                    case "AU":
                        WriteInRow(newRow, mDictClaimTable, "CoverageAmount", refIdValue);
                        break;
                    case "F5":
                        WriteInRow(newRow, mDictClaimTable, "PatientPaid", refIdValue);
                        break;
                    case "D8":
                        WriteInRow(newRow, mDictClaimTable, "DiscountAmount", refIdValue);
                        break;
                    case "T":
                        WriteInRow(newRow, mDictClaimTable, "Tax", refIdValue);
                        break;
                    default:
                        LC1 = LC1 + 1;
                        WriteInRow(newRow, mDictClaimTable, "AMTQual" + LC1, aMAValue);
                        WriteInRow(newRow, mDictClaimTable, "AMT" + LC1, refIdValue);
                        break;
                }
            }

            //Quantity
            int ins2CasRepeatCount = _claimPayment.Field((int) eFields.EClaimQuantityQualifier).count;
            // Only two quantity slots exist, so the count is capped at 2 and any further
            // quantities are dropped.
            if (ins2CasRepeatCount > 2)
            {
                ins2CasRepeatCount = 2;
            }
            for (pos = 1; pos <= ins2CasRepeatCount; pos++)
            {
                WriteInLineRow(newRow, mDictClaimTable, pos, "QTYQual" + pos, (string) _claimPayment.Value((int) eFields.EClaimQuantityQualifier, pos));
                WriteInLineRow(newRow, mDictClaimTable, pos, "QTY" + pos, (string) _claimPayment.Value((int) eFields.EClaimQuantity, pos));
            }

            // MIA values are written by position: values 1 to 19 go to the amount and count
            // columns, remark codes 2 to 5 come from values 20 to 23, and value 24 goes to
            // PPSCapitalExceptionAmount.
            WriteInRow(newRow, mDictClaimTable, "CoveredDaysOrVisitsCount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 1).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSOperatingOutlierAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 2).StringValue);
            WriteInRow(newRow, mDictClaimTable, "LifetimePsychiatricDaysCount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MIA_ClaimPaymentRemarkCode1", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MIA_ClaimPaymentRemarkCode2", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 20).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MIA_ClaimPaymentRemarkCode3", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 21).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MIA_ClaimPaymentRemarkCode4", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 22).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MIA_ClaimPaymentRemarkCode5", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 23).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimDisproportionateShareAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 6).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimMSPPassthroughAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimPPSCapitalAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSCapitalFSPDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 9).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSCapitalHSPDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 10).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSCapitalDSHDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 11).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OldCapitalAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 12).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSCapitalIMEamount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 13).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSOperatingHospitalSpecificDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 14).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CostReportDayCount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 15).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSOperatingFederalSpecificDRGAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 16).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimPPSCapitalOutlierAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 17).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimIndirectTeachingAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 18).StringValue);
            WriteInRow(newRow, mDictClaimTable, "NonpayableProfessionalComponentAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 19).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PPSCapitalExceptionAmount", _claimPayment.Value((int) eFields.EMiaClaimReimbursementRate, 24).StringValue);
            // MOA values 1 to 9 are written by position, with the remark codes in values 3 to 7.
            WriteInRow(newRow, mDictClaimTable, "ReimbursementRate", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 1).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimHCPCSPayableAmount", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 2).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MOA_ClaimPaymentRemarkCode1", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MOA_ClaimPaymentRemarkCode2", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MOA_ClaimPaymentRemarkCode3", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MOA_ClaimPaymentRemarkCode4", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 6).StringValue);
            WriteInRow(newRow, mDictClaimTable, "MOA_ClaimPaymentRemarkCode5", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "ClaimESRDPaymentAmount", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "NonpayableProfComponentAmount", _claimPayment.Value((int) eFields.EMoaClaimReimbReasoningOrExpCode, 9).StringValue);

            // The name blocks share one layout: values 3, 4, 5 and 7 are last, first, middle and
            // suffix, and values 8 and 9 are the ID qualifier and the ID.
            WriteInRow(newRow, mDictClaimTable, "PatientLast", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientFirst", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientMiddle", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientSuffix", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientIDQual", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "PatientID", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode, 9).StringValue);

            WriteInRow(newRow, mDictClaimTable, "InsuredLast", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuredFirst", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuredMiddle", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuredSuffix", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuredIDQual", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "InsuredID", _claimPayment.Value((int) eFields.EN1IndividualOrOrgName, 9).StringValue);

            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredLast", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredFirst", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredMiddle", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredSuffix", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredIDQual", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedInsuredID", _claimPayment.Value((int) eFields.EN1CorrectedInsuredName, 9).StringValue);

            // Rendering provider names come from the field three positions after the patient name
            // field.
            WriteInRow(newRow, mDictClaimTable, "RenderingLast", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "RenderingFirst", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "RenderingMiddle", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "RenderingSuffix", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "RenderingIDQual", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "RenderingID", _claimPayment.Value((int) eFields.EN1LoopIdentifierCode + 3, 9).StringValue);

            WriteInRow(newRow, mDictClaimTable, "CrossOverPayerName", _claimPayment.Value((int) eFields.EN1CrossoverCarrierName, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CrossOverPayerIDQual", _claimPayment.Value((int) eFields.EN1CrossoverCarrierName, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CrossOverPayerID", _claimPayment.Value((int) eFields.EN1CrossoverCarrierName, 9).StringValue);

            WriteInRow(newRow, mDictClaimTable, "CorrectedPayerName", _claimPayment.Value((int) eFields.EN1CorrectedCarrierName, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedPayerIDQual", _claimPayment.Value((int) eFields.EN1CorrectedCarrierName, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "CorrectedPayerID", _claimPayment.Value((int) eFields.EN1CorrectedCarrierName, 9).StringValue);

            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberLast", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 3).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberFirst", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 4).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberMiddle", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 5).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberSuffix", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 7).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberIDQual", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 8).StringValue);
            WriteInRow(newRow, mDictClaimTable, "OtherSubscriberID", _claimPayment.Value((int) eFields.EN1OtherSubscrName, 9).StringValue);

            try
            {
                // On success the row ID becomes _claimAutoId and SavedPaidClaims rises. On failure
                // the same OK/Cancel choice applies, with OK clearing the failed row and returning
                // false.
                _claimTable.Rows.Add(newRow);

                _claimAdapter.Update(_claimTable);

                _claimTable.Rows.Clear();

                _claimAutoId = GetLastID(_claimTableHasPK, _claimTableName);

                SavedPaidClaims++;
            }
            catch (Exception e)
            {
                string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }

                _claimTable.Rows.Clear();
                return false;
            }
            return true;
        }

        #endregion

        #region Claim Level Adjustment

        /// <summary>
        /// Schema-only setup for claim-level adjustments; no primary-key flag is kept, because no
        /// ID is fetched for these rows.
        /// </summary>
        private bool InitializeClaimAdjTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictClaimAdjTable)
                                     + " FROM " + _claimAdjTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _claimAdjAdapter = provider.CreateDataAdapter();
                _claimAdjAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _claimAdjAdapter;
                _claimAdjAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _claimAdjTable = new DataTable();
                _claimAdjAdapter.FillSchema(_claimAdjTable, SchemaType.Mapped);
                _claimAdjAdapter.Fill(_claimAdjTable);

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the adjudication tables. Names fall back to their defaults, the field maps are
        /// loaded when any of them is missing or empty, and the payment, header and detail adapters
        /// are rebuilt. With an ID, the header and its details are loaded for update; without one,
        /// they start empty. The result reflects the field-map check and the header setup, while
        /// payment and detail setup failures show only in the log.
        /// </summary>
        private bool InitializeAdjTables(string ID = null)
        {
            GetAdjHeaderTableName(true);
            GetAdjDetailsTableName(true);
            GetAdjPaymentTableName(true);

            if (mDictAdjHeaderTable == null || mDictAdjHeaderTable.Count < 1 || mDictAdjDetailTable == null || mDictAdjDetailTable.Count < 1
                || mDictAdjPaymentTable == null || mDictAdjPaymentTable.Count < 1)
            {
                LoadAdjustmentCollections();

                if (mDictAdjHeaderTable.Count < 1 || mDictAdjDetailTable.Count < 1)
                {
                    HIPAAMessageBox.ShowWarning("The Claim Adjustment fields were not loaded. Please check the data fields for the Claim Adjustment tables.");
                    return false;
                }
            }

            InitializeAdjPaymentTable();
            return InitializeAdjHeaderTable(ID);
        }


        /// <summary>
        /// Selects the header row with the given ID, quoted, or no row when ID is empty, and builds
        /// the INSERT and UPDATE commands. The command builder can only produce the UPDATE when the
        /// SELECT includes key information. The detail table is then set up with the same ID.
        /// </summary>
        private bool InitializeAdjHeaderTable(string ID)
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictAdjHeaderTable)
                                     + " FROM " + _adjHeaderTableName + " WHERE " + (string.IsNullOrEmpty(ID) ? "1=0" : "ID = '" + ID.Replace("'", "''") + "'");

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _adjHeaderAdapter = provider.CreateDataAdapter();
                _adjHeaderAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _adjHeaderAdapter;
                _adjHeaderAdapter.InsertCommand = myBuilder.GetInsertCommand();
                _adjHeaderAdapter.UpdateCommand = myBuilder.GetUpdateCommand();

                //Load table schema and data to the data table
                //load data table from database
                _adjHeaderTable = new DataTable();
                _adjHeaderAdapter.FillSchema(_adjHeaderTable, SchemaType.Mapped);
                _adjHeaderAdapter.Fill(_adjHeaderTable);

                InitializeAdjDetailTable(ID);
                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selects the detail rows whose ClaimID column equals ID, using the literal column name,
        /// or no rows when ID is empty; WriteAdjDetailData reuses them in the order returned.
        /// </summary>
        private bool InitializeAdjDetailTable(string ID)
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictAdjDetailTable)
                                     + " FROM " + _adjDetailTableName + " WHERE " + (string.IsNullOrEmpty(ID) ? "1=0" : "ClaimID = " + QuoteValue(ID));

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _adjDetailAdapter = provider.CreateDataAdapter();
                _adjDetailAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _adjDetailAdapter;
                _adjDetailAdapter.InsertCommand = myBuilder.GetInsertCommand();
                _adjDetailAdapter.UpdateCommand = myBuilder.GetUpdateCommand();

                //Load table schema and data to the data table
                //load data table from database
                _adjDetailTable = new DataTable();
                _adjDetailAdapter.FillSchema(_adjDetailTable, SchemaType.Mapped);
                _adjDetailAdapter.Fill(_adjDetailTable);

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the schema only, unless an ID is passed, and builds only an INSERT command.
        /// InitializeAdjTables calls it without an ID, so the table starts empty.
        /// </summary>
        private bool InitializeAdjPaymentTable(string ID = null)
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictAdjPaymentTable)
                                     + " FROM " + _adjPaymentTableName + " WHERE " + (string.IsNullOrEmpty(ID) ? "1=0" : "ClaimID = " + QuoteValue(ID));

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _adjPaymentAdapter = provider.CreateDataAdapter();
                _adjPaymentAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _adjPaymentAdapter;
                _adjPaymentAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _adjPaymentTable = new DataTable();
                _adjPaymentAdapter.FillSchema(_adjPaymentTable, SchemaType.Mapped);
                _adjPaymentAdapter.Fill(_adjPaymentTable);

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        #endregion

        #region Claim Level Adjustment

        /// <summary>
        /// Adds one claim adjustment row per value of the adjustment group field, each linked to
        /// _claimAutoId, and inserts them all with one Update. It returns at once when that field
        /// is empty. A failed Update gets the same OK/Cancel prompt, and in either case the table
        /// is cleared, so failed rows are not resent with the next claim.
        /// </summary>
        private void WriteClaimLevelAdj()
        {
            if (_claimPayment.Field((int) eFields.EClaimAdjustmentControlNr).StringValue == "")
            {
                return;
            }

            _currentTableName = _claimAdjTableName;
            _currentMethod = "WriteClaimLevelAdj";
            _currentTable = _claimAdjTable;

            for (int _index = 1; _index <= _claimPayment.Field((int) eFields.EClaimAdjustmentControlNr).count; _index++)
            {
                //write in database
                DataRow newRow = _claimAdjTable.NewRow();
                WriteInRow(newRow, mDictClaimAdjTable, "ClaimID", _claimAutoId);
                WriteInRow(newRow, mDictClaimAdjTable, "AdjustmentGroup", _claimPayment.Value((int) eFields.EClaimAdjustmentControlNr, _index).StringValue);
                WriteInRow(newRow, mDictClaimAdjTable, "AdjustmentReason", _claimPayment.Value((int) eFields.EClaimAdjustmentReasonCode, _index).StringValue);
                // Group, reason, amount and quantity are read from the same value index in four
                // parallel fields, and the amount is formatted with MR2.
                WriteInRow(newRow, mDictClaimAdjTable, "AdjustmentAmount", _claimPayment.Oconv("MR2", (int) eFields.EClaimAdjustmentAmount, _index));
                WriteInRow(newRow, mDictClaimAdjTable, "AdjustmentQty", _claimPayment.Value((int) eFields.EClaimAdjustmentQuantity, _index).StringValue);

                _claimAdjTable.Rows.Add(newRow);
            }

            try
            {
                _claimAdjAdapter.Update(_claimAdjTable);
            }
            catch (Exception e)
            {
                string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }
            }
            finally
            {
                _claimAdjTable.Rows.Clear();
            }
        }

        #endregion

        #region Claim Lines

        /// <summary>
        /// Same schema-only setup as the claim table; the primary-key flag is used to fetch each
        /// line's ID for its adjustments.
        /// </summary>
        private bool InitializeClaimLinesTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictClaimLinesTable)
                                     + " FROM " + _claimLinesTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _claimLinesAdapter = provider.CreateDataAdapter();
                _claimLinesAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _claimLinesAdapter;
                _claimLinesAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _claimLinesTable = new DataTable();
                _claimLinesAdapter.FillSchema(_claimLinesTable, SchemaType.Mapped);
                _claimLinesAdapter.Fill(_claimLinesTable);

                //Does table have a unique columns
                _claimLinesTableHasPK = _claimLinesTable.PrimaryKey.Length != 0;

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one row per value of the service line field, linked to _claimAutoId. Each line is
        /// inserted on its own so that its ID can be fetched and passed to WriteLineLevelAdj before
        /// the next line. A failed line insert answered with OK is skipped along with its
        /// adjustments, and the loop goes on with the next line.
        /// </summary>
        private void WriteClaimLines()
        {
            int LoopReference10, pos, ins1CasRepeatAmounts, ins2CasRepeatCount;
            string quantityValue;
            int x = _claimPayment.Field((int) eFields.EServiceLineIdentification).count;

            for (int i = 1; i <= x; i++)
            {
                //write in database
                _currentTableName = _claimLinesTableName;
                // The current table is set again on every pass because WriteLineLevelAdj switches
                // it to the line adjustment table.
                _currentMethod = "WriteClaimLines";
                _currentTable = _claimLinesTable;

                DataRow newRow = _claimLinesTable.NewRow();

                WriteInLineRow(newRow, mDictClaimLinesTable, i, "ClaimID", _claimAutoId);
                // The procedure composite sits at text level under sub-value 1, with part 1 the
                // qualifier, part 2 the code and parts 3 to 6 the modifiers, so modifier n is part
                // n+2. The submitted composite under sub-value 6 uses the same layout, plus a
                // description in part 7.
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "ProcedureCodeQual", _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 1, 1).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "ProcedureCode", _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 1, 2).StringValue);
                for (int j = 3; j <= 6; j++)
                {
                    WriteInLineRow(newRow, mDictClaimLinesTable, i, "ProcedureModifier" + (j - 2), _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 1, j).StringValue);
                }
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "RevenueCode", _claimPayment.SubValue((int) eFields.EServiceLineIdentification, i, 4).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "SubmittedProcedureCodeQual", _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 6, 1).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "SubmittedProcedureCode", _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 6, 2).StringValue);
                for (int j = 3; j <= 6; j++)
                {
                    WriteInLineRow(newRow, mDictClaimLinesTable, i, "SubmittedProcedureModifier" + (j - 2), _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 6, j).StringValue);
                }
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "SubmittedProcedureCodeDesc", _claimPayment.TextValue((int) eFields.EServiceLineIdentification, i, 6, 7).StringValue);
                // Charged and paid amounts are sub-values 2 and 3 of the line value, and units
                // paid and charged are sub-values 5 and 7.
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "ChargedAmount", _claimPayment.SubValue((int) eFields.EServiceLineIdentification, i, 2).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "PaidAmount", _claimPayment.SubValue((int) eFields.EServiceLineIdentification, i, 3).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "UnitsPaid", _claimPayment.SubValue((int) eFields.EServiceLineIdentification, i, 5).StringValue);
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "UnitsCharged", _claimPayment.SubValue((int) eFields.EServiceLineIdentification, i, 7).StringValue);

                string lineDate = "", serviceStart = "", serviceEnd = "";
                bool servicePeriodExists = false;
                int refData;
                // ServicePeriodStart and ServicePeriodEnd are written from the 150 and 151 dates
                // only when both columns are mapped.
                if (mDictClaimLinesTable.ContainsKey("ServicePeriodStart") && mDictClaimLinesTable.ContainsKey("ServicePeriodEnd"))
                {
                    servicePeriodExists = true;
                    if (_claimPayment.Value((int) eFields.EServiceLineDateReferenceCode, i).Locate("150", out refData, "AL"))
                    {
                        serviceStart = _claimPayment.Oconv("D4/", (int) eFields.EServiceLineDateReferenceId, i, refData);
                        WriteInLineRow(newRow, mDictClaimLinesTable, i, "ServicePeriodStart", serviceStart);
                    }
                    if (_claimPayment.Value((int) eFields.EServiceLineDateReferenceCode, i).Locate("151", out refData, "AL"))
                    {
                        serviceEnd = _claimPayment.Oconv("D4/", (int) eFields.EServiceLineDateReferenceId, i, refData);
                        WriteInLineRow(newRow, mDictClaimLinesTable, i, "ServicePeriodEnd", serviceEnd);
                    }
                }

                // ServiceDate prefers the 472 date. Without it, and only when the period columns
                // are not both mapped, it falls back to the 150 date, with " - " and the 151 date
                // appended when present. When the period columns exist and there is no 472 date,
                // ServiceDate is written as empty.
                lineDate = string.Empty;
                if (_claimPayment.Value((int) eFields.EServiceLineDateReferenceCode, i).Locate("472", out refData, "AL"))
                {
                    lineDate = _claimPayment.Oconv("D4/", (int) eFields.EServiceLineDateReferenceId, i, refData);
                }
                else if (_claimPayment.Value((int) eFields.EServiceLineDateReferenceCode, i).Locate("150", out refData, "AL") && !servicePeriodExists)
                {
                    lineDate = _claimPayment.Oconv("D4/", (int) eFields.EServiceLineDateReferenceId, i, refData);
                    if (_claimPayment.Value((int) eFields.EServiceLineDateReferenceCode, i).Locate("151", out refData, "AL"))
                    {
                        lineDate += " - " + _claimPayment.Oconv("D4/", (int) eFields.EServiceLineDateReferenceId, i, refData);
                    }
                }

                WriteInLineRow(newRow, mDictClaimLinesTable, i, "ServiceDate", lineDate);

                // Each line reference call locates the qualifier in this line's value of the given
                // field and writes the sub-value at that position from the next field. Two
                // qualifier fields are used: EServiceLineReferenceCode and the field after
                // EServiceLineProviderIdentification.
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "6R", "ProviderControlNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "BB", "AuthNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "E9", "AttachmentCode");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "LU", "LocationNumber");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "G1", "PriorAuthNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "0K", "HealthcarePolicyID");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "1S", "APGNumber");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "APC", "AmbPaymentClassification");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "G3", "PredeterminationOfBenefitsID");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineReferenceCode, "RB", "RateCodeNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "0B", "StateLicenseNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1A", "BlueCrossProviderNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1B", "BlueShieldProviderNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1C", "MedicareProviderNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1D", "MedicaidProviderNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1G", "ProviderUPIN");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1H", "CHAMPUS_ID");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "1J", "FacilityID");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "D3", "NCPDPPharmacyNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "G2", "ProviderCommercialNo");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "HPI", "NationalProviderID");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "SY", "SSN");
                WriteRefInClaimLinesTable(i, newRow, (int) eFields.EServiceLineProviderIdentification + 1, "TJ", "FedTaxID");

                // * Amount
                ins1CasRepeatAmounts = _claimPayment.Value((int) eFields.EServiceLineSupplAmtQual, i).count;
                // B6 and T have their own line amount columns; others fill AMTQual/AMT pairs
                // numbered from 1, and the numbering restarts for each line.
                LoopReference10 = 0;
                for (pos = 1; pos <= ins1CasRepeatAmounts; pos++)
                {
                    switch (_claimPayment.SubValue((int) eFields.EServiceLineSupplAmtQual, i, pos).StringValue)
                    {
                        case "B6":
                            WriteInLineRow(newRow, mDictClaimLinesTable, i, "AllowedAmount", _claimPayment.Oconv("MR2", (int) eFields.EServiceLineSupplAmt, i, pos));
                            break;
                        case "T":
                            WriteInLineRow(newRow, mDictClaimLinesTable, i, "Tax", _claimPayment.Oconv("MR2", (int) eFields.EServiceLineSupplAmt, i, pos));
                            break;
                        default:
                            LoopReference10 = LoopReference10 + 1;
                            WriteInLineRow(newRow, mDictClaimLinesTable, i, "AMTQual" + LoopReference10, _claimPayment.SubValue((int) eFields.EServiceLineSupplAmtQual, i, pos).StringValue);
                            WriteInLineRow(newRow, mDictClaimLinesTable, i, "AMT" + LoopReference10, _claimPayment.Oconv("MR2", (int) eFields.EServiceLineSupplAmt, i, pos));
                            break;
                    }
                }

                // * Quantity
                ins2CasRepeatCount = _claimPayment.Value((int) eFields.EServiceLineSupplQuantityQualifier, i).count;
                // Only two quantity slots exist per line, so the count is capped at 2.
                if (ins2CasRepeatCount > 2)
                {
                    ins2CasRepeatCount = 2;
                }
                for (pos = 1; pos <= ins2CasRepeatCount; pos++)
                {
                    WriteInLineRow(newRow, mDictClaimLinesTable, i, "QTYQual" + pos, _claimPayment.SubValue((int) eFields.EServiceLineSupplQuantityQualifier, i, pos).StringValue);
                    quantityValue = _claimPayment.SubValue((int) eFields.EServiceLineSupplQuantity, i, pos).StringValue;
                    WriteInLineRow(newRow, mDictClaimLinesTable, i, "QTY" + pos, quantityValue);
                }

                // Remark codes are flattened into one column: sub-value separators become commas
                // and text separators become colons.
                WriteInLineRow(newRow, mDictClaimLinesTable, i, "RemarkCodes", _claimPayment.Value((int) eFields.ElineREmarkCodes, i).StringValue.Replace(Unidata.SVM, ",").Replace(Unidata.TM, ":"));

                // The line is inserted alone, the table cleared, and its ID fetched at once so its
                // adjustments can reference it. A Cancel answer rethrows and abandons the rest of
                // the record's lines.
                try
                {
                    //write into table
                    _claimLinesTable.Rows.Add(newRow);
                    _claimLinesAdapter.Update(_claimLinesTable);
                    _claimLinesTable.Rows.Clear();

                    string lineAutoId = GetLastID(_claimLinesTableHasPK, _claimLinesTableName);
                    WriteLineLevelAdj(i, lineAutoId);
                }
                catch (Exception e)
                {
                    string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                    message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;
                    message += "    Line: " + i + Environment.NewLine;

                    if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                    {
                        throw;
                    }

                    _claimLinesTable.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Locates refCode among the sub-values of line X in field refQualPos and writes the
        /// sub-value at the same position of field refQualPos + 1. Nothing is written when the code
        /// is absent.
        /// </summary>
        private void WriteRefInClaimLinesTable(int X, DataRow newRow, int refQualPos, string refCode, string columnName)
        {
            int pos;
            if (_claimPayment.Value(refQualPos, X).Locate(refCode, out pos, "AL"))
            {
                WriteInLineRow(newRow, mDictClaimLinesTable, X, columnName, _claimPayment.SubValue(refQualPos + 1, X, pos).StringValue);
            }
        }

        #endregion

        #region Clamis Line Adjustment

        /// <summary>
        /// Schema-only setup for line-level adjustments, with an INSERT command only.
        /// </summary>
        private bool InitializeClaimLineAdjTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictClaimLineAdjTable)
                                     + " FROM " + _claimLineAdjTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _claimLineAdjAdapter = provider.CreateDataAdapter();
                _claimLineAdjAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _claimLineAdjAdapter;
                _claimLineAdjAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _claimLineAdjTable = new DataTable();
                _claimLineAdjAdapter.FillSchema(_claimLineAdjTable, SchemaType.Mapped);
                _claimLineAdjAdapter.Fill(_claimLineAdjTable);

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds one row per sub-value of the line's adjustment group value, each linked to
        /// lineAutoId, and inserts them together. It returns at once when the line has no
        /// adjustment group. Failure handling matches the claim-level version, with the line number
        /// added to the message, and the table is cleared in all cases.
        /// </summary>
        private void WriteLineLevelAdj(int Line, string lineAutoId)
        {
            if (_claimPayment.Value((int) eFields.ELineAdjGroupCode, Line).StringValue == "")
            {
                return;
            }

            _currentTableName = _claimLineAdjTableName;
            _currentMethod = "WriteLineLevelAdj";
            _currentTable = _claimLineAdjTable;

            for (int _index = 1; _index <= _claimPayment.Value((int) eFields.ELineAdjGroupCode, Line).count; _index++)
            {
                //write in database
                DataRow newRow = _claimLineAdjTable.NewRow();
                // The adjustment's repeat index, not the line number, is passed to WriteInLineRow
                // here.
                WriteInLineRow(newRow, mDictClaimLineAdjTable, _index, "LineID", lineAutoId);
                WriteInLineRow(newRow, mDictClaimLineAdjTable, _index, "AdjustmentGroup", _claimPayment.SubValue((int) eFields.ELineAdjGroupCode, Line, _index).StringValue);
                WriteInLineRow(newRow, mDictClaimLineAdjTable, _index, "AdjustmentReason", _claimPayment.SubValue((int) eFields.ELineAdjReasonCode, Line, _index).StringValue);
                WriteInLineRow(newRow, mDictClaimLineAdjTable, _index, "AdjustmentAmount", _claimPayment.Oconv("MR2", (int) eFields.ELineAdjAmount, Line, _index));
                WriteInLineRow(newRow, mDictClaimLineAdjTable, _index, "AdjustmentQty", _claimPayment.SubValue((int) eFields.ELineAdjQuantity, Line, _index).StringValue);

                _claimLineAdjTable.Rows.Add(newRow);
            }

            try
            {
                _claimLineAdjAdapter.Update(_claimLineAdjTable);
            }
            catch (Exception e)
            {
                string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;
                message += "    Line: " + Line + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }
            }
            finally
            {
                _claimLineAdjTable.Rows.Clear();
            }
        }

        #endregion

        #region Provider Level

        /// <summary>
        /// Schema-only setup for provider-level rows, with an INSERT command only.
        /// </summary>
        private bool InitializePlbTable()
        {
            try
            {
                string commandText = "SELECT "
                                     + GetFields(mDictPLBTable)
                                     + " FROM " + _plbTableName + " where 1=0";

                //select the all columns
                DbCommand command = provider.CreateCommand();
                command.CommandText = commandText;
                command.Connection = CurrentConnection;

                //create data adapter
                _plbAdapter = provider.CreateDataAdapter();
                _plbAdapter.SelectCommand = command;

                //create the insert command, using the Command.Builder
                DbCommandBuilder myBuilder = provider.CreateCommandBuilder();
                myBuilder.DataAdapter = _plbAdapter;
                _plbAdapter.InsertCommand = myBuilder.GetInsertCommand();

                //Load table schema and data to the data table
                //load data table from database
                _plbTable = new DataTable();
                _plbAdapter.FillSchema(_plbTable, SchemaType.Mapped);
                _plbAdapter.Fill(_plbTable);

                command.Dispose();
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes provider-level adjustments for the current payment. The number of values in
        /// ESvcSupplAdjReasonCode sets the entry count, and the facility code, fiscal period,
        /// reasons and amounts for entry n come from value n of four other fields. Each
        /// reason/amount pair becomes a row linked to _paymentAutoId. All rows go in one Update
        /// under the same OK/Cancel rule, and the table is cleared afterwards.
        /// </summary>
        private void WritePlbRecord()
        {
            if (_claimPayment.Field((int) eFields.ESvcSupplAdjReasonCode).StringValue == "")
            {
                return;
            }

            _currentTableName = _plbTableName;
            _currentMethod = "WritePlbRecord";
            _currentTable = _plbTable;

            int num = _claimPayment.Field((int) eFields.ESvcSupplAdjReasonCode).count;

            // The four fields are split on Unidata.VM into arrays indexed from 0, so value n is
            // element n-1. Each field must have at least as many values as the entry count, or
            // indexing throws to the caller.
            string[] facilityTypeCodes = _claimPayment.Field((int) eFields.EFacilityTypeCode).StringValue.Split(Unidata.VM[0]);
            string[] fiscPeriods = _claimPayment.Field((int) eFields.EFiscalPeriodDate).StringValue.Split(Unidata.VM[0]);
            string[] claimReasons = _claimPayment.Field((int) eFields.EClaimReasonCode).StringValue.Split(Unidata.VM[0]);
            string[] claimAmounts = _claimPayment.Field((int) eFields.EClaimNetValue).StringValue.Split(Unidata.VM[0]);

            for (int _index = 0; _index < num; _index++)
            {
                string facilityTypeCode = facilityTypeCodes[_index];
                string fiscPeriod = StringFunc.DateFormat(fiscPeriods[_index], "D8");
                // Reasons and amounts of one entry are parallel sub-value lists. The reason count
                // sets how many rows are made, so the amounts need at least as many sub-values.
                string[] reasonValues = claimReasons[_index].Split(Unidata.SVM[0]);
                string[] amountValues = claimAmounts[_index].Split(Unidata.SVM[0]);
                int length = reasonValues.Length;

                for (int j = 0; j < length; j++)
                {
                    //write in database
                    DataRow newRow = _plbTable.NewRow();

                    WriteInRow(newRow, mDictPLBTable, "PaymentID", _paymentAutoId);
                    // The facility type code value is stored in the ProviderID column.
                    WriteInRow(newRow, mDictPLBTable, "ProviderID", facilityTypeCode);
                    WriteInRow(newRow, mDictPLBTable, "FiscalPeriodDate", fiscPeriod);

                    // A reason may carry an identifier after a text separator, so X, then the
                    // separator, then Y gives AdjustmentReason X and AdjustmentIdentifier Y.
                    string[] reasonData = reasonValues[j].Split(Unidata.TM[0]);
                    if (reasonData.Length != 0) //ApIdentifierOrReason is required 
                    {
                        WriteInRow(newRow, mDictPLBTable, "AdjustmentReason", reasonData[0]);
                    }
                    if (reasonData.Length > 1)
                    {
                        WriteInRow(newRow, mDictPLBTable, "AdjustmentIdentifier", reasonData[1]);
                    }

                    // Amounts go through DynamicArray.OconvStr with MR2, the same conversion used
                    // for other amounts in this class.
                    WriteInRow(newRow, mDictPLBTable, "AdjustmentAmount", DynamicArray.OconvStr(amountValues[j], "MR2"));

                    _plbTable.Rows.Add(newRow);
                }
            }

            try
            {
                _plbAdapter.Update(_plbTable);
            }
            catch (Exception e)
            {
                string message = "Error while updating table '" + _currentTableName + "'" + Environment.NewLine;
                message += "Error: " + e.Message + " in method '" + _currentMethod + "'" + Environment.NewLine + Environment.NewLine;

                if (_log.LogEvent(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                {
                    throw;
                }
            }
            finally
            {
                _plbTable.Rows.Clear();
            }
        }

        #endregion
    }
}
