/*
 * Carries one row of the EDI_ClaimPayment table, which ClaimPaymentSqlWrapper.ParseEntity builds
 * from a DataRow; ClaimPaymentGroup holds such objects in its Payments list. Only ID is numeric,
 * and every amount, count, date, time and average is a string, so this class does no parsing,
 * rounding or validation and leaves arithmetic and date logic to the caller. The properties come
 * in flat runs: file and load stamps, payment and bank details, payer, payee, and a long block of
 * totals.
 */
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;

namespace HIPAAClaimPaymentMaster
{
    public class ClaimPayment : ISqlWrapperObject
    {
        /// <summary>
        /// Only non-string property; its Int64 type is the one ClaimPaymentSqlWrapper names in the
        /// mapper type list.
        /// </summary>
        public System.Int64 ID { get; set; }
        public string TradingPartnerID { get; set; }
        public string EDIFileName { get; set; }
        /// <summary>
        /// Date and time are separate strings, and nothing here combines, parses or checks them.
        /// </summary>
        public string FileDate { get; set; }
        public string FileTime { get; set; }
        /// <summary>
        /// Kept apart from FileDate and FileTime; the two pairs share no logic in this class.
        /// </summary>
        public string LoadDate { get; set; }
        public string LoadTime { get; set; }
        public string TransactionHandlingCode { get; set; }
        /// <summary>
        /// A string amount, so an empty or null value passes through unchanged, and DebitCredit is
        /// not applied to it here.
        /// </summary>
        public string PaymentAmount { get; set; }
        public string DebitCredit { get; set; }
        public string PaymentMethod { get; set; }
        public string PaymentFormat { get; set; }
        /// <summary>
        /// Each ...Qual property pairs with the value property after it; the two are independent
        /// strings, so one may be set while the other is null.
        /// </summary>
        public string SendingBankNoQual { get; set; }
        public string SendingBankNo { get; set; }
        public string SenderAccountNo { get; set; }
        /// <summary>
        /// PayerID, TRNPayerID and PayerIDNumber are three distinct properties with no link between
        /// them in this class.
        /// </summary>
        public string PayerID { get; set; }
        public string PayerDivision { get; set; }
        public string ReceivingBankNoQual { get; set; }
        public string ReceivingBankNo { get; set; }
        public string ReceiverAccountNoQual { get; set; }
        public string ReceiverAccountNo { get; set; }
        public string EffectiveDate { get; set; }
        public string CheckNumber { get; set; }
        public string TRNPayerID { get; set; }
        public string SupplementalCode { get; set; }
        public string CurrencyCode { get; set; }
        public string ReceiverID { get; set; }
        public string LocalVersionID { get; set; }
        public string ProductionDate { get; set; }
        public string PayerName { get; set; }
        public string PlanID { get; set; }
        /// <summary>
        /// Address, contact and website parts stay separate strings; no combined address or
        /// formatted phone number is built here.
        /// </summary>
        public string PayerAddress1 { get; set; }
        public string PayerAddress2 { get; set; }
        public string PayerCity { get; set; }
        public string PayerState { get; set; }
        public string PayerZip { get; set; }
        public string PayerIDNumber { get; set; }
        public string SubmitterID { get; set; }
        public string HIN { get; set; }
        public string NAIC { get; set; }
        public string PayerContact { get; set; }
        public string PayerTelefon { get; set; }
        public string PayerFax { get; set; }
        public string PayerEmail { get; set; }
        public string PayerTechnicalContact { get; set; }
        public string PayerTechnicalTelefon { get; set; }
        public string PayerTechnicalWebsite { get; set; }
        public string PayerTechnicalEmail { get; set; }
        public string PayerWebsite { get; set; }
        public string PayeeName { get; set; }
        public string PayeeIDQual { get; set; }
        public string PayeeID { get; set; }
        public string PayeeAddress1 { get; set; }
        public string PayeeAddress2 { get; set; }
        public string PayeeCity { get; set; }
        public string PayeeState { get; set; }
        public string PayeeZip { get; set; }
        /// <summary>
        /// Exactly three numbered qualifier and ID pairs exist; a fourth would need new properties.
        /// </summary>
        public string PayeeOtherID1Qual { get; set; }
        public string PayeeOtherID1 { get; set; }
        public string PayeeOtherID2Qual { get; set; }
        public string PayeeOtherID2 { get; set; }
        public string PayeeOtherID3Qual { get; set; }
        public string PayeeOtherID3 { get; set; }
        public string RemittanceDeliveryCode { get; set; }
        public string RemittanceDeliveryContact { get; set; }
        public string RemittanceDeliveryCommNumber { get; set; }
        /// <summary>
        /// ProviderID and FacilityTypeCode also appear on PaidClaim under the same names, and
        /// nothing here keeps the two in step.
        /// </summary>
        public string ProviderID { get; set; }
        public string FacilityTypeCode { get; set; }
        /// <summary>
        /// From here on the totals, counts included, are strings, so summing or comparing them
        /// needs parsing by the caller; as text "10" sorts before "9".
        /// </summary>
        public string TotalClaimCount { get; set; }
        public string FiscalPeriodEndDate { get; set; }
        public string TotalClaimChargeAmount { get; set; }
        public string TotalCoveredChargeAmount { get; set; }
        public string TotalNoncoveredChargeAmount { get; set; }
        public string TotalDeniedChargeAmount { get; set; }
        public string TotalProviderPaymentAmount { get; set; }
        public string TotalInterestAmount { get; set; }
        public string TotalContractualAdjustmentAmount { get; set; }
        public string TotalGrammRudmanReductionAmount { get; set; }
        public string TotalMSPPayerAmount { get; set; }
        public string TotalBloodDeductibleAmount { get; set; }
        public string TotalNonLabChargeAmount { get; set; }
        public string TotalCoinsuranceAmount { get; set; }
        public string TotalHCPCSReportedChargeAmount { get; set; }
        public string TotalHCPCSPayableAmount { get; set; }
        public string TotalDeductibleAmount { get; set; }
        public string TotalProfessionalComponentAmount { get; set; }
        public string TotalMSPPatientLiabilityMetAmount { get; set; }
        public string TotalPatientReimbursementAmount { get; set; }
        public string TotalPIPClaimCount { get; set; }
        public string TotalPIPAdjustmentAmount { get; set; }
        public string TotalDRGAmount { get; set; }
        public string TotalFederalSpecificAmount { get; set; }
        public string TotalHospitalSpecificAmount { get; set; }
        public string TotalDisproportionateShareAmount { get; set; }
        public string TotalCapitalAmount { get; set; }
        public string TotalIndirectMedicalEducationAmount { get; set; }
        public string TotalOutlierDayCount { get; set; }
        public string TotalDayOutlierAmount { get; set; }
        public string TotalCostOutlierAmount { get; set; }
        /// <summary>
        /// Averages are strings as well, so no rounding or precision is applied in this class.
        /// </summary>
        public string AverageDRGLengthofStay { get; set; }
        public string TotalDischargeCount { get; set; }
        public string TotalCostReportDayCount { get; set; }
        public string TotalCoveredDayCount { get; set; }
        public string TotalNoncoveredDayCount { get; set; }
        public string TotalMSPPassThroughAmount { get; set; }
        public string AverageDRGweight { get; set; }
        public string TotalPPSCapitalFSPDRGAmount { get; set; }
        public string TotalPPSCapitalHSPDRGAmount { get; set; }
        public string TotalPPSDSHDRGAmount { get; set; }
        /// <summary>
        /// Same property name as on PaidClaim; the payment-level and claim-level values are stored
        /// separately.
        /// </summary>
        public string ClaimStatusCategory { get; set; }
    }
}
