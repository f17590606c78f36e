/*
 * Turns one parsed claim payment record, held as a DynamicArray of numbered fields, values and
 * subvalues, into named spreadsheet cells for payment, claim, claim line and claim-level
 * adjustment rows. Each row method reads fixed positions and resolves coded qualifiers through
 * Dictionaries835 lookups. Dates go through StringFunc.DateFormat or Oconv. The result goes to an
 * abstract cell writer under a column name, and subclasses decide where that column lives and how
 * the file is opened, saved and closed. The counter properties (RowNumer, ClaimNo,
 * PaymentIdentificationId, ClaimLineId, ClaimLevelAdjustmentId) are read, never changed, by the
 * row methods, so a caller must set them before each row call; ClaimNo links lines and adjustments
 * to their claim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Base for spreadsheet writers: this class owns the mapping from record positions to column
    /// names, while subclasses supply the cell writers and the file lifecycle. Because every cell
    /// is addressed by a column name string, renaming a column here means renaming it in each
    /// subclass's layout too.
    /// </summary>
    public abstract class Spreadsheet835
    {
        #region Variables
        public List<DynamicArray> LstPayment;

        protected Dictionary<string, int> _dictPaymentNodes = new Dictionary<string, int>();
        protected Dictionary<string, int> _dictClaimNodes = new Dictionary<string, int>();
        protected Dictionary<string, int> _dictClaimLineNodes = new Dictionary<string, int>();

        protected Dictionary<string, int> _dictClaimLevelAdjustment = new Dictionary<string, int>();
        protected Dictionary<string, int> _dictProviderLevelAdjustment = new Dictionary<string, int>();
        protected Dictionary<string, int> _dictLineLevelAdjustment = new Dictionary<string, int>();
        
        #region Properties

        public string SpreadSheetFormat { get; set; }
        public string SpreadSheetPath { get; set; }
        public bool IsMultiSheet { get; set; }
        public bool IsPrintHeader { get; set; }
        /// <summary>
        /// Written as the payment row's Id cell; no method here increments it, so each payment row
        /// gets whatever value the caller set beforehand.
        /// </summary>
        public int RowNumer { get; set; }
        /// <summary>
        /// Read by every claim-related row: the claim row's Id is "Claim - " plus this number, and
        /// claim lines and claim-level adjustments write the same text as their ClaimID, so with
        /// ClaimNo 3 all three carry "Claim - 3" and can be joined on it.
        /// </summary>
        public int ClaimNo { get; set; }

        /// <summary>
        /// Written into the claim row's PaymentId cell, linking a claim back to its payment row;
        /// the caller must keep it in step with RowNumer or whatever id the payment row used.
        /// </summary>
        public int PaymentIdentificationId { get; set; }
        /// <summary>
        /// Written as the Id of each claim-level adjustment row; it must change between calls,
        /// since the row method does not advance it.
        /// </summary>
        public int ClaimLevelAdjustmentId { get; set; }
        /// <summary>
        /// Written as the Id of each claim line row; as with the other counters, only the caller
        /// advances it.
        /// </summary>
        public int ClaimLineId { get; set; }
        public int LineLevelId { get; set; }
        public int LineId { get; set; }

        public DynamicArray PaymentNodesFields { get; set; }
        public DynamicArray ClaimNodesFields { get; set; }
        public DynamicArray ClaimLinesNodesFields { get; set; }

        public DynamicArray ClaimLevelAdjustment { get; set; }
        public DynamicArray ProviderLevelAdjustment { get; set; }
        public DynamicArray LineLevelAdjustment { get; set; }
        #endregion
        #endregion

        protected static Dictionary<string, float> ColumnWidth(float koef = 1)
        {
            var dictWidth = new Dictionary<string, float>();
            return dictWidth;
        }
        /// <summary>
        /// Lifecycle members that subclasses implement; none of them is called by the row methods
        /// here, so opening a target before writing rows and saving or closing afterwards is up to
        /// the caller.
        /// </summary>
        public abstract void WriteLine(List<DynamicArray> lstitem);
        public abstract void Close();
        public abstract bool Save(string shortFileName, string excelFileName);
        public abstract void Open(string excelFileName);
        #region Cell
        /// <summary>
        /// Each row method calls one of these per column with an already formatted string. Several
        /// columns are written only when their qualifier is found, so an implementation must accept
        /// rows in which some column names never arrive.
        /// </summary>
        protected abstract void WriteInPaymentCell(string columnName, string value);
        protected abstract void WriteInClaimCell(string columnName, string value);
        protected abstract void WriteInClaimLineCell(string columnName, string value);

        protected abstract void WriteInClaimLevelAdjustmentCell(string columnName, string value);
        protected abstract void WriteInProviderLevelAdjustmentCell(string columnName, string value);
        protected abstract void WriteInLineLevelAdjustmentCell(string columnName, string value);
       
        #endregion

        #region Rows
        /// <summary>
        /// Fills one payment row from fields 1 to 32 of the record. Most cells copy a fixed field
        /// and value position; coded qualifiers are expanded through dictionary lookups, and
        /// contact and identifier cells are found by locating a qualifier and reading the parallel
        /// position in the next field.
        /// </summary>
        protected void WriteInPaymentRow(DynamicArray _itemClaim)
        {
            // P receives the positions found by Locate and is overwritten by each call; K holds
            // the number of contact entries in field 17.
            var P = 0;
            var K = 0;

            // The payment Id comes from the caller's counter, not from the record.
            WriteInPaymentCell("Id", Convert.ToString(RowNumer));
            WriteInPaymentCell("TradingPartnerID", _itemClaim.Value(1, 6).StringValue);
            // The raw value is trimmed before formatting, so surrounding spaces in the record do
            // not reach StringFunc.DateFormat.
            WriteInPaymentCell("FileDate", StringFunc.DateFormat(_itemClaim.Value(2, 4).StringValue.Trim(), "D8"));
            WriteInPaymentCell("FileTime", StringFunc.DateFormat(_itemClaim.Value(2, 5).StringValue.Trim(), "TM"));
            // LoadDate and LoadTime come from the local clock at the moment the row is written, so
            // rewriting the same record gives different values.
            WriteInPaymentCell("LoadDate", DateTime.Now.Date.ToString());
            WriteInPaymentCell("LoadTime", DateTime.Now.TimeOfDay.ToString());

            WriteInPaymentCell("AuthInfoType", _itemClaim.Value(1, 1).StringValue);
            WriteInPaymentCell("AuthInfo", _itemClaim.Value(1, 2).StringValue);
            WriteInPaymentCell("SecurityInfoType", _itemClaim.Value(1, 3).StringValue);
            WriteInPaymentCell("SecurityInfo", _itemClaim.Value(1, 4).StringValue);
            WriteInPaymentCell("InterchangeReceiverIDType", _itemClaim.Value(1, 7).StringValue);
            WriteInPaymentCell("InterchangeReceiverID", _itemClaim.Value(1, 8).StringValue);
            WriteInPaymentCell("InterchangeDate", StringFunc.DateFormat(_itemClaim.Value(1, 9).StringValue.Trim(), "D6"));
            WriteInPaymentCell("InterchangeTime", StringFunc.DateFormat(_itemClaim.Value(1, 10).StringValue, "TM"));
            WriteInPaymentCell("InterchangeControlNo", _itemClaim.Value(1, 13).StringValue);
            WriteInPaymentCell("AckRequested", _itemClaim.Value(1, 14).StringValue);
            WriteInPaymentCell("AppSenderCode", _itemClaim.Value(2, 2).StringValue);
            WriteInPaymentCell("AppRecieverCode", _itemClaim.Value(2, 3).StringValue);
            WriteInPaymentCell("GroupControlNo", _itemClaim.Value(2, 6).StringValue);
            WriteInPaymentCell("TransactionSetControlNo", _itemClaim.Value(3, 2).StringValue);

            // Qualifier pattern used throughout: a code found in its dictionary is written as
            // code, " - ", description; any other code is written as it stands. If the dictionary
            // maps "C" to some text, the cell reads "C - text".
            var transactionHandlingCode = _itemClaim.Value(4, 1).StringValue;

            if (Dictionaries835.TransactionHandlingCode.ContainsKey(transactionHandlingCode))
            {
                // ContainsKey has already confirmed the key, so the Where search finds exactly the
                // entry the indexer would return and FirstOrDefault never falls back to the
                // default pair here.
                WriteInPaymentCell("TransactionHandlingCode", transactionHandlingCode + " - " + Dictionaries835.TransactionHandlingCode.Where(m => m.Key == transactionHandlingCode).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("TransactionHandlingCode", transactionHandlingCode);
            }

            WriteInPaymentCell("PaymentAmount", _itemClaim.Value(4, 2).StringValue);

            var debitCredit = _itemClaim.Value(4, 3).StringValue;

            if (Dictionaries835.Cards.ContainsKey(debitCredit))
            {
                WriteInPaymentCell("DebitCredit", debitCredit + " - " + Dictionaries835.Cards.Where(m => m.Key == debitCredit).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("DebitCredit", debitCredit);
            }

            // Unlike the neighbouring qualifiers, the payment method goes through the shared
            // RefLookUpInDict helper, so its cell text follows that helper's format rather than
            // the inline "code - description" form.
            WriteInPaymentCell("PaymentMethod", DictionariesMethods.RefLookUpInDict(Dictionaries835.PaymentMethod, _itemClaim.Value(4, 4).StringValue));

            var paymentFormatCode = _itemClaim.Value(4, 5).StringValue;

            if (Dictionaries835.PaymentFormatCode.ContainsKey(paymentFormatCode))
            {
                WriteInPaymentCell("PaymentFormat", paymentFormatCode + " - " + Dictionaries835.PaymentFormatCode.Where(m => m.Key == paymentFormatCode).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("PaymentFormat", paymentFormatCode);
            }

            var sendingBankNoQual = _itemClaim.Value(4, 6).StringValue;

            if (Dictionaries835.IdNumberQualifier.ContainsKey(sendingBankNoQual))
            {
                WriteInPaymentCell("SendingBankNoQual", sendingBankNoQual + " - " + Dictionaries835.IdNumberQualifier.Where(m => m.Key == sendingBankNoQual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("SendingBankNoQual", sendingBankNoQual);
            }

            WriteInPaymentCell("SendingBankNo", _itemClaim.Value(4, 7).StringValue);
            // Value 8 of field 4 is skipped: the sender account number is read from value 9.
            WriteInPaymentCell("SenderAccountNo", _itemClaim.Value(4, 9).StringValue);
            WriteInPaymentCell("PayerID", _itemClaim.Value(4, 10).StringValue);
            WriteInPaymentCell("PayerDivision", _itemClaim.Value(4, 11).StringValue);

            var receivingBankNoQual = _itemClaim.Value(4, 12).StringValue;

            if (Dictionaries835.IdNumberQualifier.ContainsKey(receivingBankNoQual))
            {
                WriteInPaymentCell("ReceivingBankNoQual", receivingBankNoQual + " - " + Dictionaries835.IdNumberQualifier.Where(m => m.Key == receivingBankNoQual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("ReceivingBankNoQual", receivingBankNoQual);
            }

            WriteInPaymentCell("ReceivingBankNo", _itemClaim.Value(4, 13).StringValue);

            var receiverAccountNoQual = _itemClaim.Value(4, 14).StringValue;

            if (Dictionaries835.AccountNumberQualifier.ContainsKey(receiverAccountNoQual))
            {
                WriteInPaymentCell("ReceiverAccountNoQual", receiverAccountNoQual + " - " + Dictionaries835.AccountNumberQualifier.Where(m => m.Key == receiverAccountNoQual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("ReceiverAccountNoQual", receiverAccountNoQual);
            }

            WriteInPaymentCell("ReceiverAccountNo", _itemClaim.Value(4, 15).StringValue);
            WriteInPaymentCell("EffectiveDate", StringFunc.DateFormat(_itemClaim.Value(4, 16).StringValue.Trim(), "D8"));

            WriteInPaymentCell("CheckNumber", _itemClaim.Value(5, 2).StringValue);
            WriteInPaymentCell("TRNPayerID", _itemClaim.Value(5, 3).StringValue);
            WriteInPaymentCell("SupplementalCode", _itemClaim.Value(5, 4).StringValue);

            // Whole-field reads take the field's entire string, so if the field ever held several
            // values the cell would receive all of them with their separators.
            WriteInPaymentCell("CurrencyCode", _itemClaim.Field(6).StringValue);

            // Field 7 keeps qualifiers as subvalues of value 1 and the matching data as subvalues
            // of value 2; if "EV" is the second qualifier, P is 2 and ReceiverID comes from
            // SubValue(7, 2, 2).
            if (_itemClaim.Value(7, 1).Locate("EV", out P))
            {
                WriteInPaymentCell("ReceiverID", _itemClaim.SubValue(7, 2, P).StringValue);
            }

            if (_itemClaim.Value(7, 1).Locate("F2", out P))
            {
                WriteInPaymentCell("LocalVersionID", _itemClaim.SubValue(7, 2, P).StringValue);
            }

            WriteInPaymentCell("ProductionDate", StringFunc.DateFormat(_itemClaim.Value(8, 2).StringValue.Trim(), "D8"));
            WriteInPaymentCell("PayerName", _itemClaim.Value(10, 1).StringValue);
            WriteInPaymentCell("PlanID", _itemClaim.Value(10, 3).StringValue);
            WriteInPaymentCell("PayerAddress1", _itemClaim.Value(11, 1).StringValue);
            WriteInPaymentCell("PayerAddress2", _itemClaim.Value(11, 2).StringValue);
            WriteInPaymentCell("PayerCity", _itemClaim.Field(12).StringValue);
            WriteInPaymentCell("PayerState", _itemClaim.Field(13).StringValue);
            WriteInPaymentCell("PayerZip", _itemClaim.Field(14).StringValue);

            // Fields 15 and 16 are parallel lists: the position of a qualifier in field 15 picks
            // the value in field 16. With qualifiers "EO" and "2U" at positions 1 and 2,
            // PayerIDNumber reads Value(16, 2). A qualifier that is absent leaves its column
            // unwritten.
            if (_itemClaim.Field(15).Locate("2U", out P))
            {
                WriteInPaymentCell("PayerIDNumber", _itemClaim.Value(16, P).StringValue);
            }

            if (_itemClaim.Field(15).Locate("EO", out P))
            {
                WriteInPaymentCell("SubmitterID", _itemClaim.Value(16, P).StringValue);
            }

            if (_itemClaim.Field(15).Locate("HI", out P))
            {
                WriteInPaymentCell("HIN", _itemClaim.Value(16, P).StringValue);
            }

            if (_itemClaim.Field(15).Locate("NF", out P))
            {
                WriteInPaymentCell("NAIC", _itemClaim.Value(16, P).StringValue);
            }

            // Only the first contact in field 17 is tested for "CX"; subvalue 1 holds the contact
            // function code and subvalue 2 the name, while fields 18 and 19 hold that contact's
            // communication qualifiers and numbers.
            if (_itemClaim.SubValue(17, 1, 1).StringValue == "CX")
            {
                WriteInPaymentCell("PayerContact", _itemClaim.SubValue(17, 1, 2).StringValue);

                if (_itemClaim.Value(18, 1).Locate("TE", out P))
                {
                    var tel = _itemClaim.SubValue(19, 1, P).StringValue;

                    // Locate overwrites P, which is safe because the phone number was already
                    // read. A phone "123" with extension "45" becomes "123 x 45"; without an
                    // extension the number is written alone.
                    if (_itemClaim.Value(18, 1).Locate("EX", out P))
                    {
                        tel = tel + " x " + _itemClaim.SubValue(19, 1, P).StringValue;
                    }

                    WriteInPaymentCell("PayerTelefon", tel);
                }

                if (_itemClaim.Value(18, 1).Locate("FX", out P))
                {
                    WriteInPaymentCell("PayerFax", _itemClaim.SubValue(19, 1, P).StringValue);
                }

                if (_itemClaim.Value(18, 1).Locate("EM", out P))
                {
                    WriteInPaymentCell("PayerEmail", _itemClaim.SubValue(19, 1, P).StringValue);
                }
            }

            // K is the count of contact values in field 17 and drives both the technical-contact
            // search and the website check below.
            K = _itemClaim.Field(17).count;

            // Scans contacts in order for the first one coded "BL"; the break stops after it, so
            // later "BL" contacts are never written.
            for (var i = 1; i <= K; i++)
            {
                if ((string)_itemClaim.SubValue(17, i, 1) == "BL")
                {
                    WriteInPaymentCell("PayerTechnicalContact", _itemClaim.SubValue(17, i, 2).StringValue);

                    if (_itemClaim.Value(18, i).Locate("TE", out P))
                    {
                        var tel = _itemClaim.SubValue(19, i, P).StringValue;

                        if (_itemClaim.Value(18, i).Locate("EX", out P))
                        {
                            tel = tel + " x " + _itemClaim.SubValue(19, i, P).StringValue;
                        }

                        WriteInPaymentCell("PayerTechnicalTelefon", tel);
                    }

                    if (_itemClaim.Value(18, i).Locate("UR", out P))
                    {
                        WriteInPaymentCell("PayerTechnicalWebsite", _itemClaim.SubValue(19, i, P).StringValue);
                    }

                    if (_itemClaim.Value(18, i).Locate("EM", out P))
                    {
                        WriteInPaymentCell("PayerTechnicalEmail", _itemClaim.SubValue(19, i, P).StringValue);
                    }

                    break;
                }
            }

            // The website is read only from the last contact value, and only when that last
            // contact is coded "IC".
            if ((string)_itemClaim.SubValue(17, K, 1) == "IC")
            {
                if (_itemClaim.Value(18, K).Locate("UR", out P))
                {
                    WriteInPaymentCell("PayerWebsite", _itemClaim.SubValue(19, K, P).StringValue);
                }
            }

            // Payee data lives in fields 20 to 27 and follows the same patterns: fixed positions
            // for name and address, and qualifier lookups for identifiers.
            WriteInPaymentCell("PayeeName", _itemClaim.Value(20, 1).StringValue);

            var payeeIDQual = _itemClaim.Value(20, 2).StringValue;

            if (Dictionaries835.IdentificationCodeQualifier.ContainsKey(payeeIDQual))
            {
                WriteInPaymentCell("PayeeIDQual", payeeIDQual + " - " + Dictionaries835.IdentificationCodeQualifier.Where(m => m.Key == payeeIDQual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("PayeeIDQual", payeeIDQual);
            }

            WriteInPaymentCell("PayeeID", _itemClaim.Value(20, 3).StringValue);
            WriteInPaymentCell("PayeeAddress1", _itemClaim.Value(21, 1).StringValue);
            WriteInPaymentCell("PayeeAddress2", _itemClaim.Value(21, 2).StringValue);
            WriteInPaymentCell("PayeeCity", _itemClaim.Field(22).StringValue);
            WriteInPaymentCell("PayeeState", _itemClaim.Field(23).StringValue);
            WriteInPaymentCell("PayeeZip", _itemClaim.Field(24).StringValue);

            // Exactly three other-ID slots are read, pairing value n of field 25 with value n of
            // field 26; any fourth pair is not written.
            var payeeOtherID1Qual = _itemClaim.Value(25, 1).StringValue;

            if (Dictionaries835.PayeeIdentificationQualifier.ContainsKey(payeeOtherID1Qual))
            {
                WriteInPaymentCell("PayeeOtherID1Qual", payeeOtherID1Qual + " - " + Dictionaries835.PayeeIdentificationQualifier.Where(m => m.Key == payeeOtherID1Qual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("PayeeOtherID1Qual", payeeOtherID1Qual);
            }

            WriteInPaymentCell("PayeeOtherID1", _itemClaim.Value(26, 1).StringValue);
            var payeeOtherID2Qual = _itemClaim.Value(25, 2).StringValue;

            if (Dictionaries835.PayeeIdentificationQualifier.ContainsKey(payeeOtherID2Qual))
            {
                WriteInPaymentCell("PayeeOtherID2Qual", payeeOtherID2Qual + " - " + Dictionaries835.PayeeIdentificationQualifier.Where(m => m.Key == payeeOtherID2Qual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("PayeeOtherID2Qual", payeeOtherID2Qual);
            }

            WriteInPaymentCell("PayeeOtherID2", _itemClaim.Value(26, 2).StringValue);

            var payeeOtherID3Qual = _itemClaim.Value(25, 3).StringValue;

            if (Dictionaries835.PayeeIdentificationQualifier.ContainsKey(payeeOtherID3Qual))
            {
                WriteInPaymentCell("PayeeOtherID3Qual", payeeOtherID3Qual + " - " + Dictionaries835.PayeeIdentificationQualifier.Where(m => m.Key == payeeOtherID3Qual).FirstOrDefault().Value);
            }
            else
            {
                WriteInPaymentCell("PayeeOtherID3Qual", payeeOtherID3Qual);
            }

            WriteInPaymentCell("PayeeOtherID3", _itemClaim.Value(26, 3).StringValue);
            // The delivery method code is expanded through RefLookUpInDict, while contact and
            // communication number are copied unchanged.
            WriteInPaymentCell("RemittanceDeliveryCode", DictionariesMethods.RefLookUpInDict(Dictionaries835.RDMCode, _itemClaim.Value(27, 1).StringValue));
            WriteInPaymentCell("RemittanceDeliveryContact", _itemClaim.Value(27, 2).StringValue);
            WriteInPaymentCell("RemittanceDeliveryCommNumber", _itemClaim.Value(27, 3).StringValue);

            // Field 31 values 1 to 24 and field 32 values 1 to 19 map one to one onto summary
            // columns; inserting a column in the middle means shifting every later index.
            WriteInPaymentCell("ProviderID", _itemClaim.Value(31, 1).StringValue);
            WriteInPaymentCell("FacilityTypeCode", _itemClaim.Value(31, 2).StringValue);
            WriteInPaymentCell("FiscalPeriodEndDate", StringFunc.DateFormat(_itemClaim.Value(31, 3).StringValue, "D8"));
            WriteInPaymentCell("TotalClaimCount", _itemClaim.Value(31, 4).StringValue);
            WriteInPaymentCell("TotalClaimChargeAmount", _itemClaim.Value(31, 5).StringValue);
            WriteInPaymentCell("TotalCoveredChargeAmount", _itemClaim.Value(31, 6).StringValue);
            WriteInPaymentCell("TotalNoncoveredChargeAmount", _itemClaim.Value(31, 7).StringValue);
            WriteInPaymentCell("TotalDeniedChargeAmount", _itemClaim.Value(31, 8).StringValue);
            WriteInPaymentCell("TotalProviderPaymentAmount", _itemClaim.Value(31, 9).StringValue);
            WriteInPaymentCell("TotalInterestAmount", _itemClaim.Value(31, 10).StringValue);
            WriteInPaymentCell("TotalContractualAdjustmentAmount", _itemClaim.Value(31, 11).StringValue);
            WriteInPaymentCell("TotalGrammRudmanReductionAmount", _itemClaim.Value(31, 12).StringValue);
            WriteInPaymentCell("TotalMSPPayerAmount", _itemClaim.Value(31, 13).StringValue);
            WriteInPaymentCell("TotalBloodDeductibleAmount", _itemClaim.Value(31, 14).StringValue);
            WriteInPaymentCell("TotalNonLabChargeAmount", _itemClaim.Value(31, 15).StringValue);
            WriteInPaymentCell("TotalCoinsuranceAmount", _itemClaim.Value(31, 16).StringValue);
            WriteInPaymentCell("TotalHCPCSReportedChargeAmount", _itemClaim.Value(31, 17).StringValue);
            WriteInPaymentCell("TotalHCPCSPayableAmount", _itemClaim.Value(31, 18).StringValue);
            WriteInPaymentCell("TotalDeductibleAmount", _itemClaim.Value(31, 19).StringValue);
            WriteInPaymentCell("TotalProfessionalComponentAmount", _itemClaim.Value(31, 20).StringValue);
            WriteInPaymentCell("TotalMSPPatientLiabilityMetAmount", _itemClaim.Value(31, 21).StringValue);
            WriteInPaymentCell("TotalPatientReimbursementAmount", _itemClaim.Value(31, 22).StringValue);
            WriteInPaymentCell("TotalPIPClaimCount", _itemClaim.Value(31, 23).StringValue);
            WriteInPaymentCell("TotalPIPAdjustmentAmount", _itemClaim.Value(31, 24).StringValue);

            WriteInPaymentCell("TotalDRGAmount", _itemClaim.Value(32, 1).StringValue);
            WriteInPaymentCell("TotalFederalSpecificAmount", _itemClaim.Value(32, 2).StringValue);
            WriteInPaymentCell("TotalHospitalSpecificAmount", _itemClaim.Value(32, 3).StringValue);
            WriteInPaymentCell("TotalDisproportionateShareAmount", _itemClaim.Value(32, 4).StringValue);
            WriteInPaymentCell("TotalCapitalAmount", _itemClaim.Value(32, 5).StringValue);
            WriteInPaymentCell("TotalIndirectMedicalEducationAmount", _itemClaim.Value(32, 6).StringValue);
            WriteInPaymentCell("TotalOutlierDayCount", _itemClaim.Value(32, 7).StringValue);
            WriteInPaymentCell("TotalDayOutlierAmount", _itemClaim.Value(32, 8).StringValue);
            WriteInPaymentCell("TotalCostOutlierAmount", _itemClaim.Value(32, 9).StringValue);
            WriteInPaymentCell("AverageDRGLengthofStay", _itemClaim.Value(32, 10).StringValue);
            WriteInPaymentCell("TotalDischargeCount", _itemClaim.Value(32, 11).StringValue);
            WriteInPaymentCell("TotalCostReportDayCount", _itemClaim.Value(32, 12).StringValue);
            WriteInPaymentCell("TotalCoveredDayCount", _itemClaim.Value(32, 13).StringValue);
            WriteInPaymentCell("TotalNoncoveredDayCount", _itemClaim.Value(32, 14).StringValue);
            WriteInPaymentCell("TotalMSPPassThroughAmount", _itemClaim.Value(32, 15).StringValue);
            WriteInPaymentCell("AverageDRGweight", _itemClaim.Value(32, 16).StringValue);
            WriteInPaymentCell("TotalPPSCapitalFSPDRGAmount", _itemClaim.Value(32, 17).StringValue);
            WriteInPaymentCell("TotalPPSCapitalHSPDRGAmount", _itemClaim.Value(32, 18).StringValue);
            WriteInPaymentCell("TotalPPSDSHDRGAmount", _itemClaim.Value(32, 19).StringValue);
        }
        /// <summary>
        /// Fills one claim row from fields 31 to 67. Provider summary values repeat those of the
        /// payment row, and claim status, filing and frequency codes are expanded through
        /// dictionaries. Reference numbers, dates, contacts, amounts and quantities are found
        /// through parallel qualifier and value fields.
        /// </summary>
        protected void WriteInClaimRow(DynamicArray _itemClaim)
        {
            // The Id is built from ClaimNo, for example "Claim - 7", matching the ClaimID text
            // written by the line and adjustment rows.
            WriteInClaimCell("Id", "Claim - " + Convert.ToString(ClaimNo));
            WriteInClaimCell("PaymentId", Convert.ToString(PaymentIdentificationId));
            WriteInClaimCell("ProviderID", _itemClaim.Value(31, 1).StringValue);
            WriteInClaimCell("FacilityType", _itemClaim.Value(31, 2).StringValue);
            WriteInClaimCell("FiscalPeriodDate", StringFunc.DateFormat(_itemClaim.Value(31, 3).StringValue.Trim(), "D8"));
            WriteInClaimCell("ClaimCount", _itemClaim.Value(31, 4).StringValue);
            // The position in the summary is taken from field 57 as a whole.
            WriteInClaimCell("PositionInSummary", _itemClaim.Field(57).StringValue);
            WriteInClaimCell("TotalCharges", _itemClaim.Value(31, 5).StringValue);
            WriteInClaimCell("ClaimID", _itemClaim.Value(33, 1).StringValue);
            // ClaimNo counts the claims of the file, so it is this claim's position.
            WriteInClaimCell("ClaimPositionInFile", Convert.ToString(ClaimNo));
            WriteInClaimCell("ClaimStatus", DictionariesMethods.RefLookUpInDict(Dictionaries835.Status, _itemClaim.Value(33, 2).StringValue));
            WriteInClaimCell("ClaimAmount", _itemClaim.Value(33, 3).StringValue);
            WriteInClaimCell("ClaimPaid", _itemClaim.Value(33, 4).StringValue);
            WriteInClaimCell("PatientResponsibility", _itemClaim.Value(33, 5).StringValue);
            WriteInClaimCell("InsuranceType", DictionariesMethods.RefLookUpInDict(Dictionaries835.Filing, _itemClaim.Value(33, 6).StringValue));
            WriteInClaimCell("PayersClaimID", _itemClaim.Value(33, 7).StringValue);
            // The dictionary for the facility code is picked per record by GetFacilityByClaimType,
            // so the same code can resolve differently depending on the claim's type.
            WriteInClaimCell("FacilityTypeCode", DictionariesMethods.RefLookUpInDict(Dictionaries835.GetFacilityByClaimType(_itemClaim), _itemClaim.Value(33, 8).StringValue, 20));
            WriteInClaimCell("ClaimFrequency", DictionariesMethods.RefLookUpInDict(Dictionaries835.Frequency, _itemClaim.Value(33, 9).StringValue));
            WriteInClaimCell("DRGCode", _itemClaim.Value(33, 11).StringValue);
            WriteInClaimCell("DRGWeight", _itemClaim.Value(33, 12).StringValue);
            WriteInClaimCell("DischargeFraction", _itemClaim.Value(33, 13).StringValue);
            // Value marks are replaced with "*", so a field holding values A, B and C is written
            // as "A*B*C"; the same fields 55 and 56 are also split into separate columns further
            // down.
            WriteInClaimCell("MIA", _itemClaim.Field(55).StringValue.Replace(Unidata.VM, "*"));
            WriteInClaimCell("MOA", _itemClaim.Field(56).StringValue.Replace(Unidata.VM, "*"));

            // X names the field of reference qualifiers and F the parallel field of their values;
            // keeping them in variables lets every Locate below share the same pair.
            var P = 0;
            var X = 50;
            var F = 51;

            // Each qualifier is looked up independently, and only the position Locate reports is
            // read, so if a qualifier repeated, only that one occurrence would be written. Missing
            // qualifiers leave their columns unwritten.
            if (_itemClaim.Field(X).Locate("G1", out P))
            {
                WriteInClaimCell("PriorAuthNum", _itemClaim.Value(F, P).StringValue);
                P = 0;
            }

            if (_itemClaim.Field(X).Locate("9A", out P))
            {
                WriteInClaimCell("RepricedClaimNum", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("EA", out P))
            {
                WriteInClaimCell("MedicalRecordNum", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("F8", out P))
            {
                WriteInClaimCell("OrigRefNo", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("BB", out P))
            {
                WriteInClaimCell("AuthorizationNumber", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("CE", out P))
            {
                WriteInClaimCell("ClassofContract", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("G3", out P))
            {
                WriteInClaimCell("PreDeterminationNum", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("1W", out P))
            {
                WriteInClaimCell("MemberID", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("SY", out P))
            {
                WriteInClaimCell("SSN", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("IG", out P))
            {
                WriteInClaimCell("PolicyNumber", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("1L", out P))
            {
                WriteInClaimCell("GroupNumber", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("28", out P))
            {
                WriteInClaimCell("EmployerID", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("6P", out P))
            {
                WriteInClaimCell("OtherInsuredGroupNo", _itemClaim.Value(F, P).StringValue);
            }

            if (_itemClaim.Field(X).Locate("9C", out P))
            {
                WriteInClaimCell("AdjRepricedClaimReferenceNo", _itemClaim.Value(F, P).StringValue);
            }

            // P is reset and then reused as the loop index over the rendering provider
            // identifiers.
            P = 0;

            // Fields 48 and 49 pair provider-ID qualifiers with values. Qualifiers "1A", "0B",
            // "1D", "2U" give BlueCrossID, RendProvOtherIDQual1 "0B", MedicaidID and
            // RendProvOtherIDQual2 "2U". O numbers only the unrecognised ones, so the numbered
            // columns have no gaps.
            var K = _itemClaim.Field(48).count;

            var O = 0;

            for (P = 1; P <= K; P++)
            {
                var qual = _itemClaim.Value(48, P).StringValue;
                var val = _itemClaim.Value(49, P).StringValue;

                switch (qual)
                {
                    case "1A":
                        WriteInClaimCell("BlueCrossID", val);
                        break;
                    case "1C":
                        WriteInClaimCell("MedicareID", val);
                        break;
                    case "1D":
                        WriteInClaimCell("MedicaidID", val);
                        break;
                    default:
                        O++;
                        WriteInClaimCell("RendProvOtherIDQual" + O.ToString(), qual);
                        WriteInClaimCell("RendProvOtherID" + O.ToString(), val);
                        break;
                }
            }
            // Fields 52 and 53 pair date qualifiers with dates; each located date is formatted
            // with Oconv "D4/" at that position of field 53.
            if (_itemClaim.Field(52).Locate("050", out P))
            {
                WriteInClaimCell("ReceivedDate", _itemClaim.Oconv("D4/", 53, P));
            }

            if (_itemClaim.Field(52).Locate("232", out P))
            {
                WriteInClaimCell("StatementBegin", _itemClaim.Oconv("D4/", 53, P));
            }

            if (_itemClaim.Field(52).Locate("233", out P))
            {
                WriteInClaimCell("StatementEnd", _itemClaim.Oconv("D4/", 53, P));
            }

            if (_itemClaim.Field(52).Locate("036", out P))
            {
                WriteInClaimCell("ExpirationDate", _itemClaim.Oconv("D4/", 53, P));
            }

            // The claim office contact is written only when field 66, the list of communication
            // qualifiers, is non-empty; here phone and extension go to separate cells, unlike the
            // payment row, which joins them with " x ".
            if (_itemClaim.Field(66).StringValue != "")
            {
                WriteInClaimCell("ClaimOfficeContact", _itemClaim.Field(65).StringValue);
                int location;

                if (_itemClaim.Field(66).Locate("TE", out location))
                {
                    WriteInClaimCell("ClaimOfficePhone", _itemClaim.Value(67, location).StringValue);
                }

                if (_itemClaim.Field(66).Locate("EX", out location))
                {
                    WriteInClaimCell("ClaimOfficeExt", _itemClaim.Value(67, location).StringValue);
                }

                if (_itemClaim.Field(66).Locate("FX", out location))
                {
                    WriteInClaimCell("ClaimOfficeFax", _itemClaim.Value(67, location).StringValue);
                }

                if (_itemClaim.Field(66).Locate("EM", out location))
                {
                    WriteInClaimCell("ClaimOfficeEmail", _itemClaim.Value(67, location).StringValue);
                }
            }

            // amounts
            var cntAmounts = _itemClaim.Field(61).count;
            // otherAmountNumber numbers only the amounts that fall to the default branch, so AMTQual1 is the
            // first amount that is not AU, F5, D8 or T.
            var otherAmountNumber = 0;

            // Amounts from field 62 are formatted with Oconv "MR2" at the matching position. For
            // qualifiers "AU", "ZK", "T", "ZL" this writes CoverageAmount, AMTQual1 "ZK" with
            // AMT1, Tax, then AMTQual2 "ZL" with AMT2.
            for (P = 1; P <= cntAmounts; P++)
            {
                var qual = _itemClaim.Value(61, P).StringValue;
                var val = _itemClaim.Oconv("MR2", 62, P);

                switch (qual)
                {
                    case "AU":
                        WriteInClaimCell("CoverageAmount", val);
                        break;
                    case "F5":
                        WriteInClaimCell("PatientPaid", val);
                        break;
                    case "D8":
                        WriteInClaimCell("DiscountAmount", val);
                        break;
                    case "T":
                        WriteInClaimCell("Tax", val);
                        break;
                    default:
                        otherAmountNumber++;
                        // Only the unrecognised qualifiers are expanded through the
                        // AmountQualifier dictionary; the named cases need no qualifier cell
                        // because the column name carries it.
                        WriteInClaimCell("AMTQual" + otherAmountNumber.ToString(), DictionariesMethods.RefLookUpInDict(Dictionaries835.AmountQualifier, qual));
                        WriteInClaimCell("AMT" + otherAmountNumber.ToString(), val);
                        break;
                }
            }

            // quantities
            int count1 = _itemClaim.Field(63).count;

            // Only two quantity column pairs exist, so with three quantities in field 63 the third
            // is dropped; fewer than two leaves the later columns unwritten.
            if (count1 > 2)
            {
                count1 = 2;
            }

            for (int k = 1; k <= count1; k++)
            {
                // The explicit string cast reads the value's text, as StringValue does elsewhere;
                // field 64 holds the quantity at the same position as its qualifier in field 63.
                WriteInClaimCell("QTYQual" + k.ToString(), DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, (string)_itemClaim.Value(63, k)));
                WriteInClaimCell("QTY" + k.ToString(), (string)_itemClaim.Value(64, k));
            }

            // Field 55 values are spread by position: remark code 1 sits at value 5 while remark
            // codes 2 to 5 sit at values 20 to 23, so the column order here does not follow the
            // value order.
            WriteInClaimCell("CoveredDaysOrVisitsCount", _itemClaim.Value(55, 1).StringValue);
            WriteInClaimCell("PPSOperatingOutlierAmount", _itemClaim.Value(55, 2).StringValue);
            WriteInClaimCell("LifetimePsychiatricDaysCount", _itemClaim.Value(55, 3).StringValue);
            WriteInClaimCell("ClaimDRGAmount", _itemClaim.Value(55, 4).StringValue);
            WriteInClaimCell("MIA_ClaimPaymentRemarkCode1", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(55, 5).StringValue));
            WriteInClaimCell("MIA_ClaimPaymentRemarkCode2", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(55, 20).StringValue));
            WriteInClaimCell("MIA_ClaimPaymentRemarkCode3", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(55, 21).StringValue));
            WriteInClaimCell("MIA_ClaimPaymentRemarkCode4", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(55, 22).StringValue));
            WriteInClaimCell("MIA_ClaimPaymentRemarkCode5", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(55, 23).StringValue));
            WriteInClaimCell("ClaimDisproportionateShareAmount", _itemClaim.Value(55, 6).StringValue);
            WriteInClaimCell("ClaimMSPPassthroughAmount", _itemClaim.Value(55, 7).StringValue);
            WriteInClaimCell("ClaimPPSCapitalAmount", _itemClaim.Value(55, 8).StringValue);
            WriteInClaimCell("PPSCapitalFSPDRGAmount", _itemClaim.Value(55, 9).StringValue);
            WriteInClaimCell("PPSCapitalHSPDRGAmount", _itemClaim.Value(55, 10).StringValue);
            WriteInClaimCell("PPSCapitalDSHDRGAmount", _itemClaim.Value(55, 11).StringValue);
            WriteInClaimCell("OldCapitalAmount", _itemClaim.Value(55, 12).StringValue);
            WriteInClaimCell("PPSCapitalIMEamount", _itemClaim.Value(55, 13).StringValue);
            WriteInClaimCell("PPSOperatingHospitalSpecificDRGAmount", _itemClaim.Value(55, 14).StringValue);
            WriteInClaimCell("CostReportDayCount", _itemClaim.Value(55, 15).StringValue);
            WriteInClaimCell("PPSOperatingFederalSpecificDRGAmount", _itemClaim.Value(55, 16).StringValue);
            WriteInClaimCell("ClaimPPSCapitalOutlierAmount", _itemClaim.Value(55, 17).StringValue);
            WriteInClaimCell("ClaimIndirectTeachingAmount", _itemClaim.Value(55, 18).StringValue);
            WriteInClaimCell("NonpayableProfessionalComponentAmount", _itemClaim.Value(55, 19).StringValue);
            WriteInClaimCell("PPSCapitalExceptionAmount", _itemClaim.Value(55, 24).StringValue);
            // Field 56 values 1 to 9 map in order, with remark codes 1 to 5 at values 3 to 7
            // expanded through the RemarkCodes dictionary.
            WriteInClaimCell("ReimbursementRate", _itemClaim.Value(56, 1).StringValue);
            WriteInClaimCell("ClaimHCPCSPayableAmount", _itemClaim.Value(56, 2).StringValue);
            WriteInClaimCell("MOA_ClaimPaymentRemarkCode1", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(56, 3).StringValue));
            WriteInClaimCell("MOA_ClaimPaymentRemarkCode2", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(56, 4).StringValue));
            WriteInClaimCell("MOA_ClaimPaymentRemarkCode3", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(56, 5).StringValue));
            WriteInClaimCell("MOA_ClaimPaymentRemarkCode4", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(56, 6).StringValue));
            WriteInClaimCell("MOA_ClaimPaymentRemarkCode5", DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, _itemClaim.Value(56, 7).StringValue));
            WriteInClaimCell("ClaimESRDPaymentAmount", _itemClaim.Value(56, 8).StringValue);
            WriteInClaimCell("NonpayableProfComponentAmount", _itemClaim.Value(56, 9).StringValue);

            // Person blocks in fields 40 to 46 share one layout: value 3 last name, 4 first, 5
            // middle, 7 suffix, 8 ID qualifier, 9 ID; value 6 is not read.
            WriteInClaimCell("PatientLast", _itemClaim.Value(40, 3).StringValue);
            WriteInClaimCell("PatientFirst", _itemClaim.Value(40, 4).StringValue);
            WriteInClaimCell("PatientMiddle", _itemClaim.Value(40, 5).StringValue);
            WriteInClaimCell("PatientSuffix", _itemClaim.Value(40, 7).StringValue);
            WriteInClaimCell("PatientIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(40, 8).StringValue));
            WriteInClaimCell("PatientID", _itemClaim.Value(40, 9).StringValue);

            WriteInClaimCell("InsuredLast", _itemClaim.Value(41, 3).StringValue);
            WriteInClaimCell("InsuredFirst", _itemClaim.Value(41, 4).StringValue);
            WriteInClaimCell("InsuredMiddle", _itemClaim.Value(41, 5).StringValue);
            WriteInClaimCell("InsuredSuffix", _itemClaim.Value(41, 7).StringValue);
            WriteInClaimCell("InsuredIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(41, 8).StringValue));
            WriteInClaimCell("InsuredID", _itemClaim.Value(41, 9).StringValue);

            WriteInClaimCell("CorrectedInsuredLast", _itemClaim.Value(42, 3).StringValue);
            WriteInClaimCell("CorrectedInsuredFirst", _itemClaim.Value(42, 4).StringValue);
            WriteInClaimCell("CorrectedInsuredMiddle", _itemClaim.Value(42, 5).StringValue);
            WriteInClaimCell("CorrectedInsuredSuffix", _itemClaim.Value(42, 7).StringValue);
            WriteInClaimCell("CorrectedInsuredIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(42, 8).StringValue));
            WriteInClaimCell("CorrectedInsuredID", _itemClaim.Value(42, 9).StringValue);

            WriteInClaimCell("RenderingLast", _itemClaim.Value(43, 3).StringValue);
            WriteInClaimCell("RenderingFirst", _itemClaim.Value(43, 4).StringValue);
            WriteInClaimCell("RenderingMiddle", _itemClaim.Value(43, 5).StringValue);
            WriteInClaimCell("RenderingSuffix", _itemClaim.Value(43, 7).StringValue);
            WriteInClaimCell("RenderingIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(43, 8).StringValue));
            WriteInClaimCell("RenderingID", _itemClaim.Value(43, 9).StringValue);

            // Payer blocks in fields 44 and 45 use only the name at value 3 and the ID pair at
            // values 8 and 9.
            WriteInClaimCell("CrossOverPayerName", _itemClaim.Value(44, 3).StringValue);
            WriteInClaimCell("CrossOverPayerIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(44, 8).StringValue));
            WriteInClaimCell("CrossOverPayerID", _itemClaim.Value(44, 9).StringValue);

            WriteInClaimCell("CorrectedPayerName", _itemClaim.Value(45, 3).StringValue);
            WriteInClaimCell("CorrectedPayerIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(45, 8).StringValue));
            WriteInClaimCell("CorrectedPayerID", _itemClaim.Value(45, 9).StringValue);

            WriteInClaimCell("OtherSubscriberLast", _itemClaim.Value(46, 3).StringValue);
            WriteInClaimCell("OtherSubscriberFirst", _itemClaim.Value(46, 4).StringValue);
            WriteInClaimCell("OtherSubscriberMiddle", _itemClaim.Value(46, 5).StringValue);
            WriteInClaimCell("OtherSubscriberSuffix", _itemClaim.Value(46, 7).StringValue);
            WriteInClaimCell("OtherSubscriberIDQual", DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, _itemClaim.Value(46, 8).StringValue));
            WriteInClaimCell("OtherSubscriberID", _itemClaim.Value(46, 9).StringValue);
        }
        /// <summary>
        /// Writes one claim line: row is the 1-based position of the line among the values of field
        /// 70. The loop skips every other position, so a row of 0 or beyond the count writes
        /// nothing. The caller sets ClaimLineId and ClaimNo before each call.
        /// </summary>
        protected void WriteInClaimLineRow(DynamicArray _itemClaim, int row)
        {
            // P first holds qualifier text; LocationField numbers the unrecognised amount
            // qualifiers of this line.
            var P = string.Empty;
            var LocationField = 0;

            for (var i = 1; i <= _itemClaim.Field(70).count; i++)
            {
                if (i == row)
                {
                    WriteInClaimLineCell("Id", Convert.ToString(ClaimLineId));
                    WriteInClaimLineCell("ClaimID", "Claim - " + Convert.ToString(ClaimNo));

                    // Subvalue 1 of the line holds a composite split by text marks: position 1 the
                    // code qualifier, 2 the procedure code, 3 to 6 the modifiers.
                    P = _itemClaim.TextValue(70, i, 1, 1).StringValue;

                    if (Dictionaries835.CompositeIdentificationQualifier.ContainsKey(P))
                    {
                        WriteInClaimLineCell("ProcedureCodeQual", P + " - " + Dictionaries835.CompositeIdentificationQualifier.Where(m => m.Key == P).FirstOrDefault().Value);
                    }
                    else
                    {
                        WriteInClaimLineCell("ProcedureCodeQual", P);
                    }

                    WriteInClaimLineCell("ProcedureCode", _itemClaim.TextValue(70, i, 1, 2).StringValue);

                    // P1 runs over text positions 3 to 6 and is shifted by two, so position 3
                    // becomes ProcedureModifier1 and position 6 ProcedureModifier4; all four
                    // columns are written even when empty.
                    for (var P1 = 3; P1 <= 6; P1++)
                    {
                        WriteInClaimLineCell("ProcedureModifier" + (P1 - 2).ToString(), _itemClaim.TextValue(70, i, 1, P1).StringValue);
                    }

                    // Subvalues of the line are read by position: 2 charged amount, 3 paid amount,
                    // 4 revenue code, 5 units paid, 7 units charged; subvalue 6 holds the
                    // submitted procedure composite.
                    WriteInClaimLineCell("RevenueCode", _itemClaim.SubValue(70, i, 4).StringValue);

                    P = _itemClaim.TextValue(70, i, 6, 1).StringValue;

                    if (Dictionaries835.CompositeIdentificationQualifier.ContainsKey(P))
                    {
                        WriteInClaimLineCell("SubmittedProcedureCodeQual", P + " - " + Dictionaries835.CompositeIdentificationQualifier.Where(m => m.Key == P).FirstOrDefault().Value);
                    }
                    else
                    {
                        WriteInClaimLineCell("SubmittedProcedureCodeQual", P);
                    }

                    WriteInClaimLineCell("SubmittedProcedureCode", _itemClaim.TextValue(70, i, 6, 2).StringValue);

                    for (var P1 = 3; P1 <= 6; P1++)
                    {
                        WriteInClaimLineCell("SubmittedProcedureModifier" + (P1 - 2).ToString(), _itemClaim.TextValue(70, i, 6, P1).StringValue);
                    }

                    // Text position 7 of the submitted composite carries the description; the
                    // adjudicated composite in subvalue 1 has no such column.
                    WriteInClaimLineCell("SubmittedProcedureCodeDesc", _itemClaim.TextValue(70, i, 6, 7).StringValue);

                    WriteInClaimLineCell("ChargedAmount", _itemClaim.SubValue(70, i, 2).StringValue);
                    WriteInClaimLineCell("PaidAmount", _itemClaim.SubValue(70, i, 3).StringValue);
                    WriteInClaimLineCell("UnitsPaid", _itemClaim.SubValue(70, i, 5).StringValue);
                    WriteInClaimLineCell("UnitsCharged", _itemClaim.SubValue(70, i, 7).StringValue);

                    var date = "";
                    var loc = 0;

                    // Records whether the line has a "150" date, which the ServiceDate logic below
                    // checks.
                    var hasServicePeriodStart = false;

                    // Fields 71 and 72 hold, at value i, the line's date qualifiers and dates as
                    // parallel subvalues; both period cells are written in either case, empty when
                    // the qualifier is absent.
                    if (_itemClaim.Value(71, i).Locate("150", out loc))
                    {
                        hasServicePeriodStart = true;
                        date = _itemClaim.Oconv("D4/", 72, i, loc);
                        WriteInClaimLineCell("ServicePeriodStart", date);
                    }
                    else
                    {
                        WriteInClaimLineCell("ServicePeriodStart", string.Empty);
                    }

                    if (_itemClaim.Value(71, i).Locate("151", out loc))
                    {
                        date = _itemClaim.Oconv("D4/", 72, i, loc);
                        WriteInClaimLineCell("ServicePeriodEnd", date);
                    }
                    else
                    {
                        WriteInClaimLineCell("ServicePeriodEnd", string.Empty);
                    }

                    date = string.Empty;

                    // ServiceDate takes the "472" date when one exists and is otherwise written as
                    // the value left in date at this point.
                    if (_itemClaim.Value(71, i).Locate("472", out loc))
                    {
                        date = _itemClaim.Oconv("D4/", 72, i, loc);
                    }
                    else
                    {
                        if (_itemClaim.Value(71, i).Locate("150", out loc) && hasServicePeriodStart == false)
                        {
                            date = _itemClaim.Oconv("D4/", 72, i, loc);

                            if (_itemClaim.Value(71, i).Locate("151", out loc))
                            {
                                date = date + " - " + _itemClaim.Oconv("D4/", 72, i, loc);
                            }
                        }
                    }

                    WriteInClaimLineCell("ServiceDate", date);

                    // Reference data sits in two qualifier and value pairs, fields 77 with 78 and
                    // fields 79 with 80, each at value i; every located value is passed through
                    // RefLookUpInDict with the REFCode dictionary, and absent qualifiers leave
                    // their columns unwritten.
                    if (_itemClaim.Value(77, i).Locate("6R", out loc))
                    {
                        WriteInClaimLineCell("ProviderControlNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("BB", out loc))
                    {
                        WriteInClaimLineCell("AuthNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("E9", out loc))
                    {
                        WriteInClaimLineCell("AttachmentCode", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("LU", out loc))
                    {
                        WriteInClaimLineCell("LocationNumber", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("G1", out loc))
                    {
                        WriteInClaimLineCell("PriorAuthNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    // HealthcarePolicyID is located in field 79, not field 77, so it is read from
                    // field 80 alongside the provider identifiers.
                    if (_itemClaim.Value(79, i).Locate("OK", out loc))
                    {
                        WriteInClaimLineCell("HealthcarePolicyID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("1S", out loc))
                    {
                        WriteInClaimLineCell("APGNumber", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("APC", out loc))
                    {
                        WriteInClaimLineCell("AmbPaymentClassification", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("G3", out loc))
                    {
                        WriteInClaimLineCell("PredeterminationOfBenefitsID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(77, i).Locate("RB", out loc))
                    {
                        WriteInClaimLineCell("RateCodeNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(78, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("OB", out loc))
                    {
                        WriteInClaimLineCell("StateLicenseNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1A", out loc))
                    {
                        WriteInClaimLineCell("BlueCrossProviderNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1B", out loc))
                    {
                        WriteInClaimLineCell("BlueShieldProviderNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1C", out loc))
                    {
                        WriteInClaimLineCell("MedicareProviderNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1D", out loc))
                    {
                        WriteInClaimLineCell("MedicaidProviderNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1G", out loc))
                    {
                        WriteInClaimLineCell("ProviderUPIN", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1H", out loc))
                    {
                        WriteInClaimLineCell("CHAMPUS_ID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("1J", out loc))
                    {
                        WriteInClaimLineCell("FacilityID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("D3", out loc))
                    {
                        WriteInClaimLineCell("NCPDPPharmacyNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("G2", out loc))
                    {
                        WriteInClaimLineCell("ProviderCommercialNo", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("HPI", out loc))
                    {
                        WriteInClaimLineCell("NationalProviderID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("SY", out loc))
                    {
                        WriteInClaimLineCell("SSN", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    if (_itemClaim.Value(79, i).Locate("TJ", out loc))
                    {
                        WriteInClaimLineCell("FedTaxID", DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, _itemClaim.SubValue(80, i, loc).StringValue));
                    }

                    // count2 is the number of amount qualifiers for this line, held as subvalues
                    // of field 81 with amounts in field 82 at the same positions.
                    var count2 = _itemClaim.Value(81, i).count;

                    LocationField = 0;

                    // These cells are written empty once before the line's amounts are read, so
                    // each amount keeps the column that its qualifier gives it.
                    WriteInClaimLineCell("AllowedAmount", string.Empty);
                    WriteInClaimLineCell("Tax", string.Empty);

                    WriteInClaimLineCell("AMTQual", string.Empty);
                    WriteInClaimLineCell("AMT", string.Empty);

                    // For qualifiers "B6", "ZZ", "T" this writes AllowedAmount, then AMTQual1 "ZZ"
                    // with AMT1, then Tax. Unlike the claim row, the qualifier is written raw
                    // without a dictionary lookup, and the numbering restarts for every line.
                    for (var j = 1; j <= count2; j++)
                    {
                        var qual = _itemClaim.SubValue(81, i, j).StringValue;
                        var val = _itemClaim.Oconv("MR2", 82, i, j);

                        switch (qual)
                        {
                            case "B6":
                                WriteInClaimLineCell("AllowedAmount", val);
                                break;

                            case "T":
                                WriteInClaimLineCell("Tax", val);
                                break;

                            default:
                                LocationField++;
                                WriteInClaimLineCell("AMTQual" + LocationField.ToString(), qual);                  
                                WriteInClaimLineCell("AMT" + LocationField.ToString(), val);
                                break;
                        }
                    }

                    // As in the claim row, at most two quantity pairs are written, taken from
                    // subvalues of fields 83 and 84 at value i.
                    int count1 = _itemClaim.Value(83, i).count;

                    if (count1 > 2)
                    {
                        count1 = 2;
                    }

                    for (int j = 1; j <= count1; j++)
                    {
                        WriteInClaimLineCell("QTYQual" + j.ToString(), DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, (string)_itemClaim.SubValue(83, i, j)));
                        WriteInClaimLineCell("QTY" + j.ToString(), (string)_itemClaim.SubValue(84, i, j));
                    }
                    // Separators inside the line's remark codes become punctuation: subvalue marks
                    // turn into "," and text marks into ":", so two codes "M1" and "N2" read
                    // "M1,N2".
                    WriteInClaimLineCell("RemarkCodes", _itemClaim.Value(85, i).StringValue.Replace(Unidata.SVM, ",").Replace(Unidata.TM, ":"));
                }
            }
        }
        /// <summary>
        /// Writes one claim-level adjustment: X is the 1-based position in the parallel fields 35
        /// to 38 (group, reason, amount, quantity). The caller sets ClaimLevelAdjustmentId and
        /// calls once per adjustment.
        /// </summary>
        protected void WriteInClaimLevelAdjustmentRow(DynamicArray _itemClaim, int X)
        {
            // The early return tests the whole of field 35, so a claim with no adjustments writes
            // no row, while any non-empty field still writes a row for X even if value X is empty.
            if (_itemClaim.Field(35).StringValue == "")
            {
                return;
            }

            WriteInClaimLevelAdjustmentCell("Id", Convert.ToString(ClaimLevelAdjustmentId));
            WriteInClaimLevelAdjustmentCell("ClaimID", "Claim - " + Convert.ToString(ClaimNo));
            WriteInClaimLevelAdjustmentCell("AdjustmentGroup", DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, _itemClaim.Value(35, X).StringValue));
            // The reason is written as the code, " - ", and whatever RefLookUpInDict returns, so a
            // code such as "45" always appears first, followed by the lookup result.
            WriteInClaimLevelAdjustmentCell("AdjustmentReason", _itemClaim.Value(36, X).StringValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, _itemClaim.Value(36, X).StringValue));
            // The amount is formatted with Oconv "MR2" at value X of field 37, as the claim and
            // line amounts are.
            WriteInClaimLevelAdjustmentCell("AdjustmentAmount", _itemClaim.Oconv("MR2", 37, X));
            WriteInClaimLevelAdjustmentCell("AdjustmentQty", _itemClaim.Value(38, X).StringValue);
        }
        #endregion
    }
}
