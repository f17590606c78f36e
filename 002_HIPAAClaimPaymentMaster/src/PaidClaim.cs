/*
 * Carries one row of the EDI_PaidClaims table, which PaidClaimSqlWrapper.ParseEntity builds from a
 * DataRow; ClaimPaymentGroup holds such objects in its Claims list. As in ClaimPayment, only ID is
 * numeric and every amount, count, date and code is a string, so no parsing or validation happens
 * here. The properties run from a summary section through claim amounts, references, dates,
 * contact details, numbered amount and quantity slots and remark codes, to repeated name-and-ID
 * blocks for patient, insured, rendering provider and other parties.
 */
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaim : ISqlWrapperObject
    {
        /// <summary>
        /// Int64 row ID, separate from the string ClaimID and PayersClaimID below.
        /// </summary>
        public System.Int64 ID { get; set; }
        /// <summary>
        /// A string, while ClaimPayment.ID is Int64, so matching the two needs a conversion.
        /// </summary>
        public string PaymentID { get; set; }
        public string ProviderID { get; set; }
        public string FacilityType { get; set; }
        public string FiscalPeriodDate { get; set; }
        public string ClaimCount { get; set; }
        /// <summary>
        /// Position values are strings, so "10" sorts before "2" unless parsed first.
        /// </summary>
        public string PositionInSummary { get; set; }
        public string TotalCharges { get; set; }

        /// <summary>
        /// ClaimID and PayersClaimID are separate strings; the class does not relate them to each
        /// other or to ID.
        /// </summary>
        public string ClaimID { get; set; }
        public string ClaimPositionInFile { get; set; }
        public string ClaimStatus { get; set; }
        /// <summary>
        /// ClaimAmount, ClaimPaid and PatientResponsibility are independent strings; no balance
        /// check ties them together here.
        /// </summary>
        public string ClaimAmount { get; set; }
        public string ClaimPaid { get; set; }
        public string PatientResponsibility { get; set; }
        public string InsuranceType { get; set; }
        public string PayersClaimID { get; set; }
        /// <summary>
        /// Present alongside FacilityType above; both are kept, with no rule here choosing between
        /// them.
        /// </summary>
        public string FacilityTypeCode { get; set; }
        public string ClaimFrequency { get; set; }
        public string DRGCode { get; set; }
        public string DRGWeight { get; set; }
        public string DischargeFraction { get; set; }
        public string PreDeterminationNum { get; set; }
        public string PriorAuthNum { get; set; }
        public string AuthorizationNum { get; set; }
        public string RepricedClaimNum { get; set; }
        public string ClassofContract { get; set; }
        public string MedicalRecordNum { get; set; }
        public string OrigRefNo { get; set; }
        public string MemberID { get; set; }
        public string SSN { get; set; }
        public string PolicyNumber { get; set; }
        public string GroupNumber { get; set; }
        public string EmployerID { get; set; }
        public string OtherInsuredGroupNo { get; set; }
        public string AdjRepricedClaimReferenceNo { get; set; }
        /// <summary>
        /// Received, statement and expiration dates are strings with no range check; nothing here
        /// tests that StatementBegin precedes StatementEnd.
        /// </summary>
        public string ReceivedDate { get; set; }
        public string StatementBegin { get; set; }
        public string StatementEnd { get; set; }
        public string ExpirationDate { get; set; }
        public string ClaimOfficeContact { get; set; }
        public string ClaimOfficePhone { get; set; }
        public string ClaimOfficeExt { get; set; }
        public string ClaimOfficeFax { get; set; }
        public string ClaimOfficeEmail { get; set; }
        public string CoverageAmount { get; set; }
        public string PatientPaid { get; set; }
        public string DiscountAmount { get; set; }
        public string Tax { get; set; }
        /// <summary>
        /// Two fixed slots, each qualifier paired with the amount after it; a third amount has no
        /// property.
        /// </summary>
        public string AMTQual1 { get; set; }
        public string AMT1 { get; set; }
        public string AMTQual2 { get; set; }
        public string AMT2 { get; set; }
        /// <summary>
        /// Quantity slots follow the same two-pair shape as the amount slots.
        /// </summary>
        public string QTYQual1 { get; set; }
        public string QTY1 { get; set; }
        public string QTYQual2 { get; set; }
        public string QTY2 { get; set; }
        public string CoveredDaysOrVisitsCount { get; set; }
        public string PPSOperatingOutlierAmount { get; set; }
        public string LifetimePsychiatricDaysCount { get; set; }
        public string ClaimDRGAmount { get; set; }
        /// <summary>
        /// Five fixed remark-code slots, each set independently; a sixth code has no property.
        /// </summary>
        public string MIA_ClaimPaymentRemarkCode1 { get; set; }
        public string MIA_ClaimPaymentRemarkCode2 { get; set; }
        public string MIA_ClaimPaymentRemarkCode3 { get; set; }
        public string MIA_ClaimPaymentRemarkCode4 { get; set; }
        public string MIA_ClaimPaymentRemarkCode5 { get; set; }
        public string ClaimDisproportionateShareAmount { get; set; }
        public string ClaimMSPPassthroughAmount { get; set; }
        public string ClaimPPSCapitalAmount { get; set; }
        public string PPSCapitalFSPDRGAmount { get; set; }
        public string PPSCapitalHSPDRGAmount { get; set; }
        public string PPSCapitalDSHDRGAmount { get; set; }
        public string OldCapitalAmount { get; set; }
        public string PPSCapitalIMEamount { get; set; }
        public string PPSOperatingHospitalSpecificDRGAmount { get; set; }
        public string CostReportDayCount { get; set; }
        public string PPSOperatingFederalSpecificDRGAmount { get; set; }
        public string ClaimPPSCapitalOutlierAmount { get; set; }
        public string ClaimIndirectTeachingAmount { get; set; }
        /// <summary>
        /// NonpayableProfessionalComponentAmount and NonpayableProfComponentAmount further down are
        /// two distinct properties, each holding its own value.
        /// </summary>
        public string NonpayableProfessionalComponentAmount { get; set; }
        public string PPSCapitalExceptionAmount { get; set; }
        public string ReimbursementRate { get; set; }
        public string ClaimHCPCSPayableAmount { get; set; }
        /// <summary>
        /// A second set of five remark-code slots, separate from the MIA_ set above.
        /// </summary>
        public string MOA_ClaimPaymentRemarkCode1 { get; set; }
        public string MOA_ClaimPaymentRemarkCode2 { get; set; }
        public string MOA_ClaimPaymentRemarkCode3 { get; set; }
        public string MOA_ClaimPaymentRemarkCode4 { get; set; }
        public string MOA_ClaimPaymentRemarkCode5 { get; set; }
        public string ClaimESRDPaymentAmount { get; set; }
        public string NonpayableProfComponentAmount { get; set; }
        /// <summary>
        /// Each party block splits a name into last, first, middle and suffix, then an ID qualifier
        /// and ID; Insured, CorrectedInsured, Rendering and OtherSubscriber repeat this shape.
        /// </summary>
        public string PatientLast { get; set; }
        public string PatientFirst { get; set; }
        public string PatientMiddle { get; set; }
        public string PatientSuffix { get; set; }
        public string PatientIDQual { get; set; }
        public string PatientID { get; set; }
        public string InsuredLast { get; set; }
        public string InsuredFirst { get; set; }
        public string InsuredMiddle { get; set; }
        public string InsuredSuffix { get; set; }
        public string InsuredIDQual { get; set; }
        public string InsuredID { get; set; }
        /// <summary>
        /// Corrected insured values sit beside the Insured ones; this class neither merges them nor
        /// prefers either.
        /// </summary>
        public string CorrectedInsuredLast { get; set; }
        public string CorrectedInsuredFirst { get; set; }
        public string CorrectedInsuredMiddle { get; set; }

        public string CorrectedInsuredSuffix { get; set; }
        public string CorrectedInsuredIDQual { get; set; }
        public string CorrectedInsuredID { get; set; }
        public string RenderingLast { get; set; }
        public string RenderingFirst { get; set; }
        public string RenderingMiddle { get; set; }
        public string RenderingSuffix { get; set; }
        public string RenderingIDQual { get; set; }
        public string RenderingID { get; set; }
        /// <summary>
        /// BlueCrossID, MedicareID and MedicaidID are fixed slots, unlike the two generic
        /// RendProvOtherID pairs after them.
        /// </summary>
        public string BlueCrossID { get; set; }
        public string MedicareID { get; set; }
        public string MedicaidID { get; set; }
        public string RendProvOtherIDQual1 { get; set; }
        public string RendProvOtherID1 { get; set; }
        public string RendProvOtherIDQual2 { get; set; }
        public string RendProvOtherID2 { get; set; }
        /// <summary>
        /// Cross-over and corrected payers each use a name, ID qualifier and ID triple with no
        /// split name parts.
        /// </summary>
        public string CrossOverPayerName { get; set; }
        public string CrossOverPayerIDQual { get; set; }
        public string CrossOverPayerID { get; set; }
        public string CorrectedPayerName { get; set; }
        public string CorrectedPayerIDQual { get; set; }
        public string CorrectedPayerID { get; set; }
        public string OtherSubscriberLast { get; set; }
        public string OtherSubscriberFirst { get; set; }
        public string OtherSubscriberMiddle { get; set; }
        public string OtherSubscriberSuffix { get; set; }
        public string OtherSubscriberIDQual { get; set; }
        public string OtherSubscriberID { get; set; }
        /// <summary>
        /// Also present on ClaimPayment; the claim's own value is held here independently.
        /// </summary>
        public string ClaimStatusCategory { get; set; }
    }
}
