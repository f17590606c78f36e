/*
 * Builds the text of X12 835 transaction sets from DynamicArray records and wraps the accepted
 * sets in the ISA, GS, GE and IEA envelope. The caller sets ISA_segment and GS_segment, calls
 * Initialize, passes each record to CreateTransaction, and finally calls Finish. CreateTransaction
 * appends payment and claim loops to _ediString and starts a new transaction set when the TRN
 * value or payment amount changes. FinishTransaction then places the ST header and 1000A/1000B
 * loops in front of the body, adds PLB and SE segments, and runs the compliance check before
 * keeping or discarding the set. Segment builders share _segmentCounter, which TrimSegment
 * increments, and _calculatedCheck, which CLP and PLB amounts adjust before BPR writes it out.
 */
using System;
using System.Text;
using System.Collections.Generic;
using DynamicArrayNamespace;
using HIPAAUtilities.CreateFiles;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.FileNames;
using HIPAAUtilities;
namespace HIPAAClaimPaymentMaster.Classes
{
    internal class Create835String : CreateEDI, ICreateString
    {
        #region Properties and Members

        /// <summary>
        /// Holds the body of the transaction set being built. After Finish it holds the whole
        /// enveloped output instead. It stays null until Initialize runs.
        /// </summary>
        protected StringBuilder _ediString;
        /// <summary>
        /// Transaction sets that passed the compliance check, in the order they were finished.
        /// Finish concatenates them and then clears the list.
        /// </summary>
        protected List<Transaction> _transactionSets;
        /// <summary>
        /// Counts the transaction sets accepted into the current group. It supplies ST02 and GE01.
        /// A rejected set decrements it, so the next set reuses its control number.
        /// </summary>
        protected int _ST_Counter;
        /// <summary>
        /// Running payment total for the current set. Each CLP element 4 adds to it and PLB amounts
        /// subtract from it. BPR_835 writes it into the record and resets it to zero.
        /// </summary>
        protected decimal _calculatedCheck;
        /// <summary>
        /// Counts the segments of the current set for SE01. Every kept TrimSegment result
        /// increments it, as do ST_835, LX, SE_835 and the PLB count.
        /// </summary>
        protected long _segmentCounter;
        /// <summary>
        /// Feeds LX numbering when field 30 is empty. Only Initialize resets it, so the numbers
        /// keep rising across transaction sets in one file.
        /// </summary>
        protected int _LX_Counter;
        /// <summary>
        /// The most recent record. Header, PLB and BPR are built from it when the set closes, so
        /// they use the last record of that set.
        /// </summary>
        protected DynamicArray _itemPayment;
        protected string _interchargeID_ISA13;
        protected string _tradingPartnerID_ISA8;
        protected string _groupControlNo_GS06;
        protected string _version_GS08;
        protected readonly Log835 _log;
        protected ComplianceCheck _complianceCheck;
        /// <summary>
        /// True only when the last FinishTransaction call kept its set. It is false after a
        /// rejection or when there was nothing to finish.
        /// </summary>
        public bool IsComplianceCheck;
        protected string _isaSegment;
        protected string _gsSegment;
        /// <summary>
        /// Sum of the segment counts of the sets accepted so far. It is passed to the compliance
        /// check offsets.
        /// </summary>
        protected long _totalSegmentsCount = 0;
        /// <summary>
        /// Payment and claim counts for the open set. They are added to RejectedPayments and
        /// RejectedClaims if the set is rejected, and zeroed whenever a set closes.
        /// </summary>
        protected int paymentsInTS = 0;
        protected int claimsInTS = 0;
        /// <summary>
        /// Grouping keys for transaction sets and LX payments. CreateTransaction compares each new
        /// record against these.
        /// </summary>
        protected string _lastTRN = null;
        protected string _lastPaymentAmt = null;
        protected string _lastPaymentID = null;
        /// <summary>
        /// PLB segments built by PLB_835 for the set being closed, and how many there are. The
        /// count is kept apart because these segments bypass TrimSegment.
        /// </summary>
        protected string _PLBSegments = "";
        protected int _plbSegmentsCount = 0;

        public string ResultString
        {
            // Returns an empty string before Initialize has created the builder.
            get { return _ediString == null ? "" : _ediString.ToString(); }
        }

        public StringBuilder SbResultString
        {
            // Exposes the live builder, not a copy, so later appends by this class show through
            // it.
            get { return _ediString; }
        }

        public string ISA_segment
        {
            get { return _isaSegment; }
            set
            {
                _isaSegment = value;
                // Index 0 of the split is the segment tag, so index 8 is ISA08 and index 13 is
                // ISA13. A segment with too few elements leaves the earlier values in place.
                string[] aISA = ISA_segment.Trim(ChST).Split(ChES);
                if (aISA.Length > 8) _tradingPartnerID_ISA8 = aISA[8].Trim();
                if (aISA.Length > 13) _interchargeID_ISA13 = aISA[13];
            }
        }

        public string GS_segment
        {
            get { return _gsSegment; }
            set
            {
                _gsSegment = value;
                string[] aGS = _gsSegment.Trim(ChST).Split(ChES);
                // Leading zeros are stripped from GS06, so "000123" becomes "123", and GE02
                // repeats that same form. GS08 is kept for the compliance check set up in
                // Initialize.
                if (aGS.Length > 6)
                    _groupControlNo_GS06 = aGS[6]?.TrimStart(new char[]{'0'});
                if (aGS.Length > 8)
                    _version_GS08 = aGS[8];
            }
        }

        /// <summary>
        /// Control number of the open set, as four digits. Its value is already updated when
        /// NewTransactionSet handlers run.
        /// </summary>
        public string ST02 { get; protected set; }

        public DateTime DateToUse { get; set; }

        public EDIVersion FileVersion { get; set; }

        /// <summary>
        /// Accumulated counts of payments and claims in sets that failed the compliance check.
        /// Initialize does not reset them.
        /// </summary>
        public int RejectedPayments { get; protected set; }

        public int RejectedClaims { get; protected set; }

        public string TradingPartnerID
        {
            get
            {
                return _tradingPartnerID_ISA8;
            }
        }

        public string InterchangeID
        {
            get
            {
                return _interchargeID_ISA13;
            }
        }

        public Create835String()
            : base()
        {
            _log = Log835.GetLog();
        }

        #endregion

        public event EventHandler NewTransactionSet;

        /// <summary>
        /// Raised from Header_835 right after the ST segment is built. This happens before the
        /// compliance check, so it also fires for sets that are later rejected.
        /// </summary>
        protected void InvokeNewTransactionSet(EventArgs e)
        {
            if (NewTransactionSet != null)
                NewTransactionSet(this, e);
        }

        /// <summary>
        /// Must run after GS_segment is set, because the compliance check is initialized with
        /// _version_GS08. It must also run before CreateTransaction, which appends to _ediString.
        /// It resets the per-file counters and the set list.
        /// </summary>
        public bool Initialize()
        {
            try
            {
                _ediString = new StringBuilder();
                _ST_Counter = 0;
                _LX_Counter = 0;
                paymentsInTS = 0;
                claimsInTS = 0;
                _transactionSets = new List<Transaction>();
                if (EdiExchange.EdiExchangeIsUsed)
                {
                    Registry835.GetRegistryWrapper();
                    if (EdiExchange.CheckOnComplianceOutgoingFiles)
                    {
                        _complianceCheck = new ComplianceCheck();
                        // A compliance checker exists only when both EdiExchange flags are on.
                        // CheckOnCompliance returns early under the same conditions, so it calls
                        // _complianceCheck only when one was created.
                        _complianceCheck.Initialize("835", _version_GS08, "", null);
                    }
                }

                return true;
            }
            catch (System.Exception exc)
            {
                // Any exception is logged and reported as false rather than thrown to the caller.
                _log.ErrorMessage(exc.Message, exc.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the number of accepted transaction sets written to the output. The checker is
        /// disposed here, so Initialize must run again before another file is built.
        /// </summary>
        public virtual int Finish()
        {
            // Closes the last open set. Either branch of FinishTransaction leaves _ediString
            // empty, so the appends below start from a clean builder.
            FinishTransaction();

            // The count is taken before the list is cleared so it can be returned afterwards.
            int i = _transactionSets.Count;
            foreach (Transaction ts in _transactionSets)
                _ediString.Append(ts.StringValue);

            // Puts the envelope around the concatenated sets. If every set was rejected, the
            // builder is empty and no envelope is added.
            WrapUp();

            if (_complianceCheck != null)
            {
                _complianceCheck.Dispose();
                _complianceCheck = null;
            }

            if (_transactionSets.Count > 0)
                _transactionSets.Clear();

            return i;
        }
        /// <summary>
        /// Returns true without checking when EdiExchange is not used or outgoing checks are off. A
        /// failed check rejects the set only when HaltOutgoingFiles is set.
        /// </summary>
        protected bool CheckOnCompliance()
        {
            if (!EdiExchange.EdiExchangeIsUsed)
                return true;

            if (!EdiExchange.CheckOnComplianceOutgoingFiles)
                return true;

            // Checks the single open set inside a full envelope. GE_835(false) writes a set count
            // of 1 and leaves _ST_Counter untouched, so the real GE written later still sees the
            // right count.
            string trSet = ISA_segment + GS_segment + _ediString?.ToString() + GE_835(false) + IEA_835();
            List<ComplianceCheck.Offset> offsets = new List<ComplianceCheck.Offset>()
            {
                new ComplianceCheck.Offset(3, _segmentCounter + 2, _totalSegmentsCount)
            };

            bool result = _complianceCheck.ProcessOutgoingString(trSet, offsets);
            // When halting is off, a failed check is still run but the set is kept.
            if (EdiExchange.HaltOutgoingFiles)
                return result;

            return true;
        }

        /// <summary>
        /// Adds one record to the open transaction set. Records that belong to one check must
        /// arrive next to each other, because a change in TRN or payment amount closes the current
        /// set before this record is added.
        /// </summary>
        public virtual void CreateTransaction(DynamicArray currentRecord)
        {
            if (_transactionSets == null)
                _transactionSets = new List<Transaction>();

            string paymentAmount = currentRecord.Value(4,2).StringValue;
            string trn = currentRecord.Value(5,2).StringValue;
            // A new set starts on the first record and whenever TRN (field 5 value 2) or the
            // payment amount (field 4 value 2) differs from the previous record. For example, two
            // records with TRN "A1" share one set, and a third with "B2" starts another.
            if (string.IsNullOrEmpty(_lastTRN) || trn != _lastTRN || paymentAmount != _lastPaymentAmt)
            {
                // FinishTransaction runs before _itemPayment is replaced, so the closing header
                // and PLB come from the previous set's last record.
                if (!string.IsNullOrEmpty(_lastTRN))
                    FinishTransaction();
                _lastTRN = trn;
                _lastPaymentAmt = paymentAmount;
                _lastPaymentID = "";
            }
            // Every segment builder below reads from this field.
            _itemPayment = currentRecord;

            string paymentID = currentRecord.Field(30).StringValue;
            // When field 30 is empty, the key is the current LX counter. First record: counter 0
            // gives key "0", and LX raises the counter to 1. The next record gives key "1", which
            // differs, so each such record gets its own LX loop.
            if (paymentID == "")
                paymentID = _LX_Counter.ToString();

            // A new 2000 loop is emitted only for a new payment key, and only when field 33, the
            // source of the CLP segment, is not empty. Otherwise the claim is added to the
            // previous LX.
            if (_lastPaymentID == "" || paymentID != _lastPaymentID)
            {
                if (_itemPayment.Field(33).StringValue != "")
                {
                    _ediString.Append(Loop_2000());
                    _lastPaymentID = paymentID;
                }
            }
            // Every record adds one 2100 claim loop, whether or not an LX was written for it.
            _ediString.Append(Loop_2100());
        }

        /// <summary>
        /// Builds one PLB segment per value of field 90, using field 91 as the second element. For
        /// each subvalue of field 93 it appends a field 92 subvalue and an amount formatted with
        /// Oconv "MR2-EDI". Each amount is also summed for the BPR total.
        /// </summary>
        protected void PLB_835()
        {
            _PLBSegments = "";
            _plbSegmentsCount = 0;

            int cntPLB = _itemPayment.Field(90).count;
            decimal decAdjustmentsAmt = 0;
            for (int i = 1; i <= cntPLB; i++)
            {
                // Each PLB starts with fields 90 and 91 at position i, and the loop below adds one
                // pair per adjustment.
                string plb = "PLB" + ES + _itemPayment.Value(90, i).StringValue +
                    ES + _itemPayment.Value(91, i).StringValue;

                int cntPLB2 = _itemPayment.Value(93,i).count;
                // TM marks in field 92 become SS, so a subvalue holding a code and a reference
                // turns into one composite element.
                for (int j = 1; j <= cntPLB2; j++)
                {
                    string amt = _itemPayment.Oconv("MR2-EDI", new int[]{93, i, j});
                    decAdjustmentsAmt += Convert.ToDecimal(amt);
                    plb = plb + ES + _itemPayment.SubValue(92, i, j).StringValue.Replace(Unidata.TM, SS) +
                        ES + amt;
                }
                // Trailing ES left by empty values is removed. A PLB with no data trims to just
                // "PLB", which is three characters, and is dropped by the length check.
                plb = plb.Trim(ChES);

                if (plb.Length > 3)
                {
                    _PLBSegments = _PLBSegments + plb + ST;
                    _plbSegmentsCount++;
                }
            }

            // For example, claims paid 100.00 and 50.00 with PLB amounts totalling 10.00 leave
            // 140.00 for BPR.
            _calculatedCheck = _calculatedCheck - decAdjustmentsAmt;
        }
        /// <summary>
        /// Closes the open set. The body is already in _ediString, so PLB and SE are appended and
        /// the header is inserted in front. The header has to come last because BPR needs the total
        /// collected from the claims and PLB.
        /// </summary>
        protected void FinishTransaction()
        {
            // Nothing has been added since the last set closed, so there is no set to finish.
            if (_ediString == null || _ediString.Length == 0)
            {
                IsComplianceCheck = false;
                return;
            }

            // PLB must run before the header so that its subtraction reaches _calculatedCheck
            // before BPR reads it.
            PLB_835();
            _ediString.Append(_PLBSegments);
            _segmentCounter = _segmentCounter + _plbSegmentsCount;

            // Header_835 calls ST_835, which increments _ST_Counter and _segmentCounter. It must
            // therefore run before SE_835 computes its count.
            _ediString.Insert(0, Header_835());

            _ediString.Append(SE_835());
            
            _log.LogEvent(
                string.Format("Checking on compliance Transaction with check number '{0}':", _lastTRN));

            // A rejected set is discarded. Its payment and claim counts go to the rejected totals,
            // and the ST counter is decremented so the next set reuses the control number.
            if (!CheckOnCompliance())
            {
                _log.LogEvent(string.Format("Transaction is not included in outgoing file."));
                _log.LogEvent("");
                RejectedPayments = RejectedPayments + this.paymentsInTS;
                RejectedClaims = RejectedClaims + this.claimsInTS;
                IsComplianceCheck = false;
                _ediString = new StringBuilder();
                _ST_Counter--;
                _segmentCounter = 0;
                this.paymentsInTS = 0;
                this.claimsInTS = 0;
                return;
            }
            IsComplianceCheck = true;
            this.paymentsInTS = 0;
            this.claimsInTS = 0;
            // An accepted set adds its segments to the running total and is stored with the file
            // version. Then a fresh builder starts the next set.
            _totalSegmentsCount = _totalSegmentsCount + _segmentCounter;
            _segmentCounter = 0;
            Transaction ts = new Transaction();
            ts.Version = FileVersion.ToString();
            ts.StringValue = _ediString;
            _transactionSets.Add(ts);

            _ediString = new StringBuilder();
        }

        /// <summary>
        /// Inserting GS at the start and then ISA at the start leaves ISA first and GS second.
        /// </summary>
        protected void WrapUp()
        {
            if (_ediString == null || _ediString.Length == 0)
                return;
            _ediString.Insert(0, GS_835());
            _ediString.Insert(0, ISA_835());
            _ediString.Append(GE_835());
            _ediString.Append(IEA_835());
        }
        protected string ISA_835()
        {
            return ISA_segment;
        }
        protected string GS_835()
        {
            return GS_segment;
        }
        /// <summary>
        /// With realSegment, GE01 is the number of accepted sets and _ST_Counter is reset for the
        /// next group. With false, the segment is built only for the compliance string and nothing
        /// changes.
        /// </summary>
        protected string GE_835(bool realSegment = true)
        {
            int cnt = realSegment ? _ST_Counter : 1;
            string result = "GE" + ES +
                cnt + ES +
                _groupControlNo_GS06?.TrimStart(new char[] { '0' }) + ST;
            if (realSegment)
                _ST_Counter = 0;
            return result;
        }
        /// <summary>
        /// IEA01 is always 1, because one functional group is written. IEA02 repeats the ISA13
        /// control number.
        /// </summary>
        protected string IEA_835()
        {
            return "IEA" + ES +
                "1" + ES +
                _interchargeID_ISA13 + ST;
        }
        /// <summary>
        /// Each call opens a new set. For example, the third accepted set gets ST02 "0003".
        /// </summary>
        protected string ST_835()
        {
            _segmentCounter++;
            _ST_Counter++;
            ST02 = _ST_Counter.ToString("0000");
            return "ST" + ES +
                "835" + ES +
                ST02 + ST;
        }
        /// <summary>
        /// SE01 counts every segment from ST through SE itself, which is why the counter is
        /// incremented here before it is written.
        /// </summary>
        protected string SE_835()
        {
            if (_segmentCounter <= 0)
                return "";
            _segmentCounter++;
            return "SE" + ES +
                _segmentCounter.ToString() + ES +
                ST02 + ST;
        }
        /// <summary>
        /// Builds the header in fixed order: ST, BPR, TRN, CUR, REF, DTM, then the payer and payee
        /// loops. Each part reads the current _itemPayment.
        /// </summary>
        protected string Header_835()
        {
            StringBuilder header = new StringBuilder(ST_835());
            InvokeNewTransactionSet(EventArgs.Empty);
            header.Append(BPR_835());
            header.Append(TRN_835());
            header.Append(CUR_835());
            header.Append(REF_1000_835());
            header.Append(DTM_835_ProductionDate());
            Loop_1000A(header);
            Loop_1000B(header);
            return header.ToString();
        }
        /// <summary>
        /// CUR is written only when field 6 has a value.
        /// </summary>
        protected string CUR_835()
        {
            string value = _itemPayment.Field(6).StringValue;
            if (value == "")
                return "";
            return TrimSegment("CUR" + ES + "PR" + ES + value, 6);
        }

        /// <summary>
        /// Version 4010 gets no header REF. For other versions, EV and F2 are looked up in field 7
        /// value 1. The identifier comes from value 2 at the same subvalue position.
        /// </summary>
        protected string REF_1000_835()
        {
            if (FileVersion == EDIVersion.VERSION_4010)
                return "";
            string ev = "";
            string refQual = "EV";
            int pos;
            if (_itemPayment.Value(7, 1).Locate(refQual, out pos, "AL"))
                ev += REFSegment(refQual, _itemPayment.SubValue(7, 2, pos).StringValue);
            refQual = "F2";
            if (_itemPayment.Value(7, 1).Locate(refQual, out pos, "AL"))
                ev += REFSegment(refQual, _itemPayment.SubValue(7, 2, pos).StringValue);

            return ev;
        }

        /// <summary>
        /// Payer loop: N1, N3, N4, REF and PER, in that order.
        /// </summary>
        protected void Loop_1000A(StringBuilder header)
        {
            header.Append(N1_835_Payer());
            header.Append(N3_835_Payer());
            header.Append(N4_835_Payer());
            header.Append(REF_835_Payer());
            header.Append(PER_835_Payer());
        }
        protected void Loop_1000B(StringBuilder header)
        {
            header.Append(N1_835_Payee());
            header.Append(N3_835_Payee());
            header.Append(N4_835_Payee());
            header.Append(REF_835_Payee());
            header.Append(RDM_835());
        }
        /// <summary>
        /// Starts a payment group. LX comes first so it counts as a new payment in paymentsInTS.
        /// </summary>
        protected string Loop_2000()
        {
            StringBuilder payment = new  StringBuilder();
            payment.Append(LX());
            payment.Append(TS3());
            payment.Append(TS2());
            return payment.ToString();
        }
        /// <summary>
        /// LX01 is field 30 or, when that is empty, the incremented counter.
        /// </summary>
        protected string LX()
        {
            _LX_Counter++;
            paymentsInTS++;
            string paymentID = _itemPayment.Field(30).StringValue;
            if (paymentID == "")
                paymentID = _LX_Counter.ToString();
            string result = "LX" + ES + paymentID.Trim() + ST;
            _segmentCounter++;
            return result;
        }
        /// <summary>
        /// Amounts in field 31 values 5 to 24 are reformatted in the record, except value 23. Then
        /// all values of field 31 become elements.
        /// </summary>
        protected string TS3()
        {
            for (int i = 5; i <= 24; i++)
            {
                if (i == 23)
                    continue;
                CheckAmount(_itemPayment.Value(31, i));
            }
            string segment = "TS3" + ES +
                _itemPayment.Field(31).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// All values 1 to 19 of field 32 are reformatted as amounts before being joined.
        /// </summary>
        protected string TS2()
        {
            for (int i = 1; i <= 19; i++)
            {
                CheckAmount(_itemPayment.Value(32, i));
            }
            string segment = "TS2" + ES +
                _itemPayment.Field(32).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// Claim loop. Segments are added in fixed order, and each builder returns an empty string
        /// when it has no data.
        /// </summary>
        protected string Loop_2100()
        {
            StringBuilder claim = new StringBuilder();
            claim.Append(CLP_835());
            claim.Append(CAS_835());
            claim.Append(NM1_835());
            claim.Append(MIA_835());
            claim.Append(MOA_835());
            claim.Append(CLM_REF_835());
            claim.Append(REND_PROV_REF_835());
            claim.Append(DTM_835());
            claim.Append(PER_2110_835());
            claim.Append(AMT_835());
            claim.Append(QTY_835());
            claim.Append(Loop_2110());
            return claim.ToString();
        }

        /// <summary>
        /// SVC, DTM, CAS, REF, AMT, QTY, LQ
        /// </summary>
        /// <returns></returns>
        protected string Loop_2110()
        {
            // One pass per value of field 70. Each pass emits that line's SVC followed by its DTM,
            // CAS, REF, AMT, QTY and LQ segments.
            StringBuilder line = new StringBuilder();
            int count = _itemPayment.Field(70).count;
            for (int i = 1; i <= count; i++)
            {
                line.Append(SVC_835(i));
                line.Append(DTM_Line_835(i));
                line.Append(CAS_Line_835(i));
                line.Append(REF_Line_835(i));
                line.Append(AMT_Line_835(i));
                line.Append(QTY_Line_835(i));
                line.Append(LQ_Line_835(i));
            }
            return line.ToString();
        }

        /// <summary>
        /// Writes the result of StringFunc.NumberFormat back into the record element, so later
        /// reads of that field see the reformatted value. Empty and "0" values are left unchanged.
        /// </summary>
        protected void CheckAmount(DynamicArrayElement el)
        {
            string val = el.StringValue;
            if (val == "") return;
            if (val == "0") return;
            el.StringValue = StringFunc.NumberFormat(val);
        }
        /// <summary>
        /// Replaces field 4 value 2 of the record with the computed total, so BPR reports the sum
        /// of claim payments minus PLB amounts, not the incoming value.
        /// </summary>
        protected string BPR_835()
        {
            _itemPayment.Value(4, 2).StringValue = _calculatedCheck.ToString();
            CheckAmount(_itemPayment.Value(4, 2));
            string segment = "BPR" + ES + _itemPayment.Field(4).StringValue.Replace(Unidata.VM, ES);
            segment = TrimSegment(segment, 3);
            // Resetting here starts the next set's total from zero.
            _calculatedCheck = 0;
            return segment;
        }
        /// <summary>
        /// _lastTRN is preferred because it is the key that grouped this set.
        /// </summary>
        protected string TRN_835()
        {
            string trn;
            if (!string.IsNullOrEmpty(_lastTRN))
                trn = _lastTRN;
            else
                trn = _itemPayment.Value(5, 2).StringValue;
            string segment = "TRN" + ES +
                "1" + ES +
                trn + ES +
                (string)_itemPayment.Value(5, 3) + ES +
                _itemPayment.Value(5, 4).StringValue;
            segment = TrimSegment(segment, 5);
            return segment;
        }
        /// <summary>
        /// The tag, ES and "405" make exactly seven characters with a one-character ES. The minimum
        /// of 7 therefore drops this DTM when field 8 value 2 is empty.
        /// </summary>
        protected string DTM_835_ProductionDate()
        {
            string segment = "DTM" + ES +
                "405" + ES +
                _itemPayment.Value(8, 2).StringValue;
            return TrimSegment(segment, 7);
        }
        /// <summary>
        /// N1 with PR: each value of field 10 becomes one element after the qualifier.
        /// </summary>
        protected string N1_835_Payer()
        {
            string segment = "N1" + ES +
                "PR" + ES +
                _itemPayment.Field(10).StringValue.Replace(Unidata.VM, ES);
            segment = TrimSegment(segment, 5);
            return segment;
        }
        /// <summary>
        /// N3 from field 11 values 1 and 2. The minimum length drops it when both are empty.
        /// </summary>
        protected string N3_835_Payer()
        {
            string segment = "N3" + ES +
                _itemPayment.Value(11, 1).StringValue + ES +
                _itemPayment.Value(11, 2).StringValue;
            segment = TrimSegment(segment, 2);
            return segment;
        }
        protected string N4_835_Payer()
        {
            string segment = "N4" + ES +
                _itemPayment.Field(12).StringValue + ES +
                _itemPayment.Field(13).StringValue + ES +
                _itemPayment.Field(14).StringValue;
            segment = TrimSegment(segment, 2);
            return segment;
        }
        /// <summary>
        /// Writes one REF for each field 15 qualifier found in the listed codes. The identifier is
        /// the value at the same position in field 16.
        /// </summary>
        protected string REF_835_Payer()
        {
            if (_itemPayment.Field(15).StringValue == "")
                return "";
            string result = "";
            int count = _itemPayment.Field(15).count;
            for (int i = 1; i <= count; i++)
            {
                // The check is a substring test on the space-separated list.
                if ("2U EO HI NF".Contains(_itemPayment.Value(15, i).StringValue))
                {
                    string segment = "REF" + ES +
                        _itemPayment.Value(15, i).StringValue + ES +
                        _itemPayment.Value(16, i).StringValue;
                    result = result + TrimSegment(segment, 6);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one PER from field 17 at position pos for PER01 and PER02. Up to three
        /// communication pairs follow from fields 18 and 19. A pair is skipped when its number in
        /// field 19 is empty.
        /// </summary>
        protected string PER_1000A(int pos)
        {
            string segment = "PER" + ES +
                _itemPayment.SubValue(17, pos, 1).StringValue + ES +
                _itemPayment.SubValue(17, pos, 2).StringValue;
            int count = _itemPayment.Value(18, pos).count;
            for (int i = 1; i <= count; i++)
            {
                // PER allows at most three qualifier and number pairs, so further subvalues are
                // ignored.
                if (i > 3)
                    break;
                if (!string.IsNullOrEmpty(_itemPayment.SubValue(19, pos, i).StringValue))
                    segment = segment + ES +
                                _itemPayment.SubValue(18, pos, i).StringValue + ES +
                                _itemPayment.SubValue(19, pos, i).StringValue;
            }
            return TrimSegment(segment, 6);
        }
        /// <summary>
        /// Only the first CX contact is written. For 5010, every BL contact follows in record
        /// order, then at most one IC contact, which is the last IC found.
        /// </summary>
        protected string PER_835_Payer()
        {
            int cnt = _itemPayment.Field(17).count;
            string result = "";
            for (int i = 1; i <= cnt; i++)
            {
                if (_itemPayment.SubValue(17, i, 1).StringValue == "CX")
                {
                    result += PER_1000A(i);
                    break;
                }
            }
            if (FileVersion == EDIVersion.VERSION_5010)
            {
                int icInd = 0; // position of "Internet contact" in segment
                for (int i = 1; i <= cnt; i++)
                {
                    string type = _itemPayment.SubValue(17, i, 1).StringValue;
                    if (type == "BL")
                        result += PER_1000A(i);
                    else if (type == "IC")
                        icInd = i;
                }
                if (icInd > 0)
                    result += PER_1000A(icInd);
            }

            return result;
        }
        /// <summary>
        /// N1 with PE: each value of field 20 becomes one element.
        /// </summary>
        protected string N1_835_Payee()
        {
            string segment = "N1" + ES +
                "PE" + ES +
                _itemPayment.Field(20).StringValue.Replace(Unidata.VM, ES);
            segment = TrimSegment(segment, 5);
            return segment;
        }
        /// <summary>
        /// The second address element is added only when present, so no empty trailing element is
        /// written.
        /// </summary>
        protected string N3_835_Payee()
        {
            string segment = "N3" + ES +
                _itemPayment.Value(21, 1).StringValue;
            if (_itemPayment.Value(21, 2).StringValue != "")
                segment = segment + ES +
                _itemPayment.Value(21, 2).StringValue;
            return TrimSegment(segment, 2);
        }
        /// <summary>
        /// Every segment builder passes through here. Surrounding ES characters are trimmed, and a
        /// segment is kept only if it is longer than minLength, in which case ST is appended and
        /// the segment is counted. For example, an N3 with both lines empty trims to "N3", whose
        /// length of 2 does not pass minLength 2, so it is dropped.
        /// </summary>
        protected string TrimSegment(string segment, int minLength)
        {
            string s = segment.Trim(ChES);
            if (s.Length > minLength)
            {
                s = s + ST;
                _segmentCounter++;
            }
            else
                s = "";
            return s;
        }
        /// <summary>
        /// Payee N4 from fields 22, 23 and 24. It is dropped when all three are empty.
        /// </summary>
        protected string N4_835_Payee()
        {
            string segment = "N4" + ES +
                _itemPayment.Field(22).StringValue + ES +
                _itemPayment.Field(23).StringValue + ES +
                _itemPayment.Field(24).StringValue;
            segment = TrimSegment(segment, 2);
            return segment;
        }
        /// <summary>
        /// Payee REF uses the same pairing as the payer REF, but with fields 25 and 26 and a
        /// different qualifier list.
        /// </summary>
        protected string REF_835_Payee()
        {
            if (_itemPayment.Field(25).StringValue == "")
                return "";
            string result = "";
            int count = _itemPayment.Field(25).count;
            for (int i = 1; i <= count; i++)
            {
                if ("0B D3 PQ TJ".Contains(_itemPayment.Value(25, i).StringValue))
                {
                    string segment = "REF" + ES +
                        _itemPayment.Value(25, i).StringValue + ES +
                        _itemPayment.Value(26, i).StringValue;
                    result += TrimSegment(segment, 6);
                }
            }
            return result;
        }
        /// <summary>
        /// RDM is written only when field 27 has data. Its values become elements.
        /// </summary>
        protected string RDM_835()
        {
            if (_itemPayment.Field(27).StringValue == "")
                return "";
            string segment = "RDM" + ES +
                _itemPayment.Field(27).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 6);
        }

        /// <summary>
        /// Each call counts a claim for the open set. Every value of field 33 becomes an element,
        /// and trailing empties are trimmed by TrimSegment.
        /// </summary>
        protected string CLP_835()
        {
            claimsInTS++;
            string segment = "CLP" + ES;
            for (int i = 1; i <= _itemPayment.Field(33).count; i++)
            {
                string val = _itemPayment.Value(33, i).StringValue;
                // Values 3 to 5 are reformatted in the record. Blank values 3 and 4 are written as
                // "0".
                if (i >= 3 && i <= 5)
                {
                    CheckAmount(_itemPayment.Value(33, i));
                    if (i == 3 || i == 4)
                    {
                        if (string.IsNullOrWhiteSpace(val))
                            val = "0";
                        // Value 4 adds to the BPR total when it parses as a decimal. For example,
                        // "125.50" adds 125.50, and text that does not parse adds nothing.
                        if (i == 4 && decimal.TryParse(val, out decimal claimpayment))
                            _calculatedCheck += claimpayment;
                    }
                }
                segment = segment + val + ES;
            }
            return TrimSegment(segment, 4);
        }
        /// <summary>
        /// Groups claim adjustments from fields 35 to 38 into CAS segments. A new CAS starts when
        /// the group code changes or after six reason triplets. For example, seven CO entries
        /// produce one CAS with six triplets and a second CAS with one.
        /// </summary>
        protected string CAS_835()
        {
            string result = "";
            string resultSeg = "";
            string oldGroupCode = "";
            int adjReasonCount = 0;
            int count = _itemPayment.Field(35).count;
            for (int i = 1; i <= count; i++)
            {
                string grCode = _itemPayment.Value(35, i).StringValue;
                // Before the first entry resultSeg is empty, so this TrimSegment call returns an
                // empty string.
                if (oldGroupCode == "" || oldGroupCode != grCode || adjReasonCount >= 6)
                {
                    adjReasonCount = 0;
                    oldGroupCode = grCode;
                    result += TrimSegment(resultSeg, 3);
                    resultSeg = "CAS" + ES + grCode;
                }
                string reasCode = _itemPayment.Value(36, i).StringValue;
                string amt = StringFunc.NumberFormat(_itemPayment.Oconv("MR2-EDI", new int[] { 37,i }));
                string qty = _itemPayment.Value(38, i).StringValue;
                // A triplet is added only when it has a reason code and either an amount or a
                // quantity. Skipped entries do not count toward the limit of six.
                if (reasCode != "")
                {
                    if (amt != "" || qty != "")
                    {
                        resultSeg = resultSeg + string.Format("{3}{0}{3}{1}{3}{2}", reasCode, amt, qty, ES);
                        adjReasonCount++;
                    }
                }
            }
            result += TrimSegment(resultSeg, 3);
            return result;
        }

        /// <summary>
        /// Writes one NM1 from all values of the given field, or nothing when the field is empty.
        /// </summary>
        protected string NM1_2100(int fieldNum)
        {
            string value = _itemPayment.Field(fieldNum).StringValue;
            if (value == "")
                return "";

            string segment = "NM1" + ES + value.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// The fields are written in this fixed order. Field 46 is included only for version 5010.
        /// </summary>
        protected string NM1_835()
        {
            string result = "";
            result += NM1_2100(40); // "QC"
            result += NM1_2100(41); // "IL"
            result += NM1_2100(42); // "74"
            result += NM1_2100(43); // "82"
            result += NM1_2100(44); // "77"
            result += NM1_2100(45); // "TT"
            if (FileVersion == EDIVersion.VERSION_5010)
                result += NM1_2100(46); // "DQ"

            return result;
        }
        /// <summary>
        /// Written only when field 55 has data. Values 2 to 19, except 3, 5 and 15, are reformatted
        /// as amounts, and so is value 24.
        /// </summary>
        protected string MIA_835()
        {
            if (_itemPayment.Field(55).StringValue == "") return "";
            for (int i = 2; i <= 19; i++)
            {
                switch (i)
                {
                    case 3: continue;
                    case 5: continue;
                    case 15: continue;
                    default: CheckAmount(_itemPayment.Value(55, i)); break;
                }
            }
            CheckAmount(_itemPayment.Value(55, 24));
            string segment = "MIA" + ES + _itemPayment.Field(55).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// Written only when field 56 has data. Values 2, 8 and 9 are reformatted as amounts.
        /// </summary>
        protected string MOA_835()
        {
            if (_itemPayment.Field(56).StringValue == "") return "";
            CheckAmount(_itemPayment.Value(56, 2));
            CheckAmount(_itemPayment.Value(56, 8));
            CheckAmount(_itemPayment.Value(56, 9));
            string segment = "MOA" + ES + _itemPayment.Field(56).StringValue.Replace(Unidata.VM, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// Writes one REF for each field 50 qualifier in the version's list. The identifier comes
        /// from field 51 at the same position.
        /// </summary>
        protected string CLM_REF_835()
        {
            string result = "";
            string validQualForCommon = FileVersion == EDIVersion.VERSION_5010 ? "1L 1W 28 6P 9A 9C BB CE EA F8 G1 G3 IG SY" : "1L 1W 9A 9C A6 BB CE EA F8 G1 G3 IG SY";
            int cnt = _itemPayment.Field(50).count;
            for (int i = 1; i <= cnt; i++)
            {
                string qual = _itemPayment.Value(50, i).StringValue;
                if (string.IsNullOrEmpty(qual))
                    continue;
                // A substring test against the space-separated list.
                if (!validQualForCommon.Contains(qual))
                    continue;

                result += REFSegment(qual, _itemPayment.Value(51, i).StringValue);
            }
            return result;
        }

        /// <summary>
        /// Rendering provider REFs come from fields 48 and 49. The qualifier list depends on
        /// whether the version is 4010.
        /// </summary>
        protected string REND_PROV_REF_835()
        {
            string validQualifiers = FileVersion == EDIVersion.VERSION_4010 ? "1A 1B 1C 1D 1G 1H D3 G2" : "0B 1A 1B 1C 1D 1G 1H 1J D3 G2 LU";
            string result = "";
            int cnt = _itemPayment.Field(48).count;
            for (int i = 1; i <= cnt; i++)
            {
                string qual = _itemPayment.Value(48, i).StringValue;
                if (string.IsNullOrEmpty(qual))
                    continue;
                if (!validQualifiers.Contains(qual))
                    continue;

                result += REFSegment(qual, _itemPayment.Value(49, i).StringValue);
            }

            return result;
        }
        /// <summary>
        /// When Locate finds the qualifier in field 52, field 53 at the same position supplies the
        /// date, converted with Oconv "YYYYMMDD".
        /// </summary>
        protected string DTM_2100(string dtmQual)
        {
            if (_itemPayment.Field(52).Locate(dtmQual, out int pos, "AL"))
            {
                string segment = "DTM" + ES +
                    _itemPayment.Value(52, pos).StringValue + ES +
                    _itemPayment.Oconv("YYYYMMDD", new int[] { 53, pos });
                return TrimSegment(segment, 3);
            }
            return "";
        }
        /// <summary>
        /// Dates are written in this fixed qualifier order whatever their order in the record. Only
        /// the first match for each qualifier is used.
        /// </summary>
        protected string DTM_835()
        {
            string result = "";
            result += DTM_2100("232"); //"Claim Statement Period Start"
            result += DTM_2100("233"); //"Claim Statement Period End"
            result += DTM_2100("036"); //"Expiration Date"
            result += DTM_2100("050"); //"Claim Received Date"

            return result;
        }

        /// <summary>
        /// Claim contact: the CX function code with field 65, then qualifier and number pairs from
        /// fields 66 and 67. Every third pair closes the segment and starts a new PER without a
        /// name. For example, four pairs give two PER segments, one with three pairs and one with
        /// one.
        /// </summary>
        protected string PER_2110_835()
        {
            int cnt = _itemPayment.Field(66).count;
            if (cnt <= 0)
                return "";
            string result = "";
            string segment = "PER" + ES +
                            "CX" + ES + _itemPayment.Field(65).StringValue;
            for (int i = 1; i <= cnt; i++)
            {
                segment = segment+ES +
                    _itemPayment.Value(66, i).StringValue + ES +
                    _itemPayment.Value(67, i).StringValue;
                if (i % 3 == 0)
                {
                    result = result + TrimSegment(segment, 6);
                    segment = "PER" + ES +
                        "CX" + ES;
                }
            }
            // If the count is a multiple of three, the leftover segment is only the tag and CX.
            // With a one-character ES it is six characters long, so minLength 6 drops it.
            result = result + TrimSegment(segment, 6);
            return result;
        }
        /// <summary>
        /// Writes one AMT per qualifier in field 61 that is in the version's list. The amount comes
        /// from field 62, converted with Oconv "MR2-EDI".
        /// </summary>
        protected string AMT_835()
        {
            string result = "";
            string valQuals = FileVersion == EDIVersion.VERSION_5010 ? "AU D8 DY F5 I NL T T2 ZK ZL ZM ZN ZO" : "AU D8 DY F5 I NL T T2 ZL ZK ZM ZN ZO ZZ";
            int cnt = _itemPayment.Field(61).count;
            for (int i = 1; i <= cnt; i++)
            {
                string qual = _itemPayment.Value(61,i).StringValue;
                if (string.IsNullOrEmpty(qual))
                    continue;
                if (!valQuals.Contains(qual))
                    continue;
                string segment = string.Format("AMT{2}{0}{2}{1}",
                    qual, _itemPayment.Oconv("MR2-EDI", new int[] { 62, i }), ES);
                result = result + TrimSegment(segment, 3);
            }
            return result;
        }
        protected string QTY_835()
        {
            string result = "";
            int cnt = _itemPayment.Field(63).count;
            for (int i = 1; i <= cnt; i++)
            {
                string qual = _itemPayment.Value(63, i).StringValue;
                if (string.IsNullOrEmpty(qual))
                    continue;
                // Qualifiers are filtered only for 5010. For other versions any non-empty
                // qualifier is written with its field 64 quantity.
                if (FileVersion == EDIVersion.VERSION_5010)
                {
                    if (!"CA CD LA LE NE NR OU PS VS ZK ZL ZM ZN ZO".Contains(qual))
                        continue;
                }
                string segment = string.Format("QTY{2}{0}{2}{1}",
                    qual, _itemPayment.Value(64, i).StringValue, ES);
                result = result + TrimSegment(segment, 3);
            }
            return result;
        }
        /// <summary>
        /// Subvalues 2 and 3 of the line are reformatted as amounts. Then SVM marks become ES and
        /// TM marks become SS, which keeps composite procedure codes in one element.
        /// </summary>
        protected string SVC_835(int line)
        {
            CheckAmount(_itemPayment.SubValue(70, line, 2));
            CheckAmount(_itemPayment.SubValue(70, line, 3));
            string segment = "SVC" + ES + _itemPayment.Value(70, line).StringValue.Replace(Unidata.SVM, ES).Replace(Unidata.TM, SS);
            segment = TrimSegment(segment, 3);
            return segment;
        }
        /// <summary>
        /// One DTM per subvalue of field 71 for this line. The date comes from field 72, converted
        /// with Oconv "YYYYMMDD".
        /// </summary>
        protected string DTM_Line_835(int line)
        {
            string result = "";
            int cnt = _itemPayment.Value(71, line).count;
            for (int i = 1; i <= cnt; i++)
            {
                string segment = "DTM" + ES +
                    _itemPayment.SubValue(71, line, i).StringValue + ES +
                    _itemPayment.Oconv("YYYYMMDD", new int[] { 72, line, i });
                result =result + TrimSegment(segment, 3);
            }
            return result;
        }
        /// <summary>
        /// Same grouping as CAS_835, applied to the line's subvalues in fields 73 to 76.
        /// </summary>
        protected string CAS_Line_835(int line)
        {
            string result = "";
            string oldGroupCode = "";
            int adjReasonCount = 0;
            int count = _itemPayment.Value(73,line).count;
            string resultSeg = "";
            for (int i = 1; i <= count; i++)
            {
                string grCode = _itemPayment.SubValue(73, line, i).StringValue;
                if (oldGroupCode == "" || oldGroupCode != grCode || adjReasonCount >= 6)
                {
                    adjReasonCount = 0;
                    oldGroupCode = grCode;
                    result += TrimSegment(resultSeg, 3);
                    resultSeg = "CAS" + ES + grCode;
                }
                string reasCode = _itemPayment.SubValue(74, line, i).StringValue;
                string amt = StringFunc.NumberFormat(_itemPayment.Oconv("MR2-EDI", new int[] { 75, line, i }));
                string qty = _itemPayment.SubValue(76, line, i).StringValue;
                if (reasCode != "")
                {
                    if (amt != "" || qty != "")
                    {
                        resultSeg = resultSeg + string.Format("{3}{0}{3}{1}{3}{2}", reasCode, amt, qty, ES);
                        adjReasonCount++;
                    }
                }
            }
            result += TrimSegment(resultSeg, 3);
            return result;
        }
        /// <summary>
        /// REF with a qualifier and an identifier. Anything beyond the bare tag is kept.
        /// </summary>
        protected string REFSegment(string refQual, string refID)
        {
            string segment = string.Format("REF{2}{0}{2}{1}", refQual, refID, ES);
            return TrimSegment(segment, 3);
        }
        /// <summary>
        /// Line REFs come from fields 77 and 78, filtered by the version's list. For 5010,
        /// additional segments follow in the order handled below.
        /// </summary>
        protected string REF_Line_835(int line) // REF
        {
            string result = "";
            string validQuilifiers = FileVersion == EDIVersion.VERSION_5010 ? "1S APC BB E9 G1 G3 LU RB" : "1S 6R BB E9 G1 G3 LU RB 1A 1B 1C 1D 1G 1H 1J HPI SY TJ";
            int count = _itemPayment.Value(77,line).count;
            for (int i = 1; i <= count; i++)
            {
                string qual = _itemPayment.SubValue(77, line, i).StringValue;
                if (string.IsNullOrEmpty(qual) || !validQuilifiers.Contains(qual))
                    continue;
                else
                    result +=  REFSegment(qual, _itemPayment.SubValue(78, line, i).StringValue);
            }

            // For 5010, 6R is not in the list above. It is written after the filtered REFs, using
            // only its first occurrence.
            if (this.FileVersion == EDIVersion.VERSION_5010)
            {
                string qual = "6R"; // "Provider Control Number"
                if (_itemPayment.Value(77, line).Locate(qual, out int pos, "AL"))
                    result += REFSegment(qual, _itemPayment.SubValue(78, line, pos).StringValue);

                int provIDcount = _itemPayment.Value(79, line).count;

                string provQuals = ""; // Providers Identifiers (1A...., HPI, SY)
                string GAQuals = ""; // Grieance and Appeal Tracking Number
                // Provider identifier REFs from fields 79 and 80 are collected apart from 0K REFs.
                // All provider REFs come before any 0K REF, whatever their order in the record.
                for (int i = 1; i <= provIDcount; i++)
                {
                    qual = _itemPayment.SubValue(79, line, i).StringValue;
                    if (string.IsNullOrEmpty(qual))
                        continue;
                    else if ("0B 1A 1B 1C 1D 1G 1H 1J D3 G2 HPI SY TJ".Contains(qual)) // "Reference Identification "(Provider Id)
                        provQuals += REFSegment(qual, _itemPayment.SubValue(80, line, i).StringValue);
                    else if (qual == "0K")// "Grieance and Appeal Tracking Number"
                        GAQuals += REFSegment(qual, _itemPayment.SubValue(80, line, i).StringValue);
                }
                result = result + provQuals + GAQuals; 
            }
            return result;
        }
        /// <summary>
        /// Line AMT from fields 81 and 82. The qualifier list depends on the version.
        /// </summary>
        protected string AMT_Line_835(int line)
        {
            string result = "";
            string validQuilifiers = FileVersion == EDIVersion.VERSION_5010 ? "B6 KH T T2 ZK ZL ZM ZN ZO" : "B6 DY KH NE T T2 ZK ZL ZM ZN ZO";
            int count = _itemPayment.Value(81, line).count;
            for (int i = 1; i <= count; i++)
            {
                string qual = _itemPayment.SubValue(81, line, i).StringValue;
                if (!validQuilifiers.Contains(qual))
                    continue;
                string amt = _itemPayment.Oconv("MR2-EDI", new int[] { 82, line, i });
                // An empty qualifier passes the substring test above, so this check is what drops
                // it. An empty amount is dropped too.
                if (qual != "" && amt != "")
                {
                    string segment = string.Format("AMT{2}{0}{2}{1}", qual, amt, ES);
                    result += TrimSegment(segment, 3);
                }
            }
            return result;
        }
        /// <summary>
        /// A QTY is written only when both the qualifier in field 83 and the quantity in field 84
        /// are present.
        /// </summary>
        protected string QTY_Line_835(int line)
        {
            string result = "";
            int count = _itemPayment.Value(83, line).count;
            for (int i = 1; i <= count; i++)
            {
                string qual = _itemPayment.SubValue(83, line, i).StringValue;
                string qty = _itemPayment.SubValue(84, line, i).StringValue;
                if (qual != "" && qty != "")
                {
                    string segment = string.Format("QTY{2}{0}{2}{1}", qual, qty, ES);
                    result += TrimSegment(segment, 6);
                }
            }
            return result;
        }
        /// <summary>
        /// Each subvalue of field 85 holds a whole LQ, with TM between its elements. A subvalue
        /// with no data trims to "LQ" and is dropped.
        /// </summary>
        protected string LQ_Line_835(int line)
        {
            string result = "";
            int count = _itemPayment.Value(85, line).count;
            for (int i = 1; i <= count; i++)
            {
                string segment = "LQ" + ES + _itemPayment.SubValue(85, line, i).StringValue.Replace(Unidata.TM, ES);
                result += TrimSegment(segment, 2);
            }
            return result;
        }

    }
}
