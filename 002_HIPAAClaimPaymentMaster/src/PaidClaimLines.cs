/*
 * Carries one row of EDI_PaidClaimLines, which PaidClaimLinesSqlWrapper.ParseEntity builds, with
 * an Int64 ID and a ClaimID string; every other property, amounts and dates included, is a string
 * that this class leaves unparsed.
 */
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaimLines : ISqlWrapperObject
    {
        public System.Int64 ID { get; set; }
        public string ClaimID { get; set; }

        /// <summary>
        /// A qualifier, a code and four fixed modifier slots describe the paid procedure; a fifth
        /// modifier has no property.
        /// </summary>
        public string ProcedureCodeQual { get; set; }
        public string ProcedureCode { get; set; }

        public string ProcedureModifier1 { get; set; }
        public string ProcedureModifier2 { get; set; }
        public string ProcedureModifier3 { get; set; }
        public string ProcedureModifier4 { get; set; }
        /// <summary>
        /// ChargedAmount, PaidAmount and AllowedAmount are independent strings, and nothing here
        /// checks one against another.
        /// </summary>
        public string ChargedAmount { get; set; }
        public string PaidAmount { get; set; }
        public string RevenueCode { get; set; }
        /// <summary>
        /// UnitsPaid and UnitsCharged are strings, so a fractional or empty unit value is not
        /// rejected here.
        /// </summary>
        public string UnitsPaid { get; set; }

        /// <summary>
        /// The submitted procedure mirrors the paid one slot for slot and adds a description; both
        /// sets are kept, and neither is copied from the other.
        /// </summary>
        public string SubmittedProcedureCodeQual { get; set; }
        public string SubmittedProcedureCode { get; set; }
        public string SubmittedProcedureModifier1 { get; set; }
        public string SubmittedProcedureModifier2 { get; set; }
        public string SubmittedProcedureModifier3 { get; set; }
        public string SubmittedProcedureModifier4 { get; set; }
        public string SubmittedProcedureCodeDesc { get; set; }

        public string UnitsCharged { get; set; }
        /// <summary>
        /// ServiceDate, ServicePeriodStart and ServicePeriodEnd are separate properties, and the
        /// class fills none of them from another.
        /// </summary>
        public string ServiceDate { get; set; }

        public string ProviderControlNo { get; set; }
        public string AuthNo { get; set; }
        public string AttachmentCode { get; set; }
        public string LocationNumber { get; set; }
        public string PriorAuthNo { get; set; }
        public string HealthcarePolicyID { get; set; }
        public string APGNumber { get; set; }
        public string AmbPaymentClassification { get; set; }
        public string PredeterminationOfBenefitsID { get; set; }
        public string RateCodeNo { get; set; }

        public string StateLicenseNo { get; set; }
        public string BlueCrossProviderNo { get; set; }

        public string BlueShieldProviderNo { get; set; }

        public string MedicareProviderNo { get; set; }

        public string MedicaidProviderNo { get; set; }
        public string ProviderUPIN { get; set; }

        public string CHAMPUS_ID { get; set; }

        public string FacilityID { get; set; }
        public string NCPDPPharmacyNo { get; set; }
        public string ProviderCommercialNo { get; set; }
        public string NationalProviderID { get; set; }

        public string SSN { get; set; }
        public string FedTaxID { get; set; }

        public string AllowedAmount { get; set; }
        public string Tax { get; set; }
        /// <summary>
        /// The same two qualifier-and-amount and two qualifier-and-quantity slots as on PaidClaim.
        /// </summary>
        public string AMTQual1 { get; set; }
        public string AMT1 { get; set; }
        public string AMTQual2 { get; set; }
        public string AMT2 { get; set; }
        public string QTYQual1 { get; set; }
        public string QTY1 { get; set; }
        public string QTYQual2 { get; set; }
        public string QTY2 { get; set; }
        /// <summary>
        /// Remark codes share one string here, unlike the five numbered slots per set on PaidClaim.
        /// </summary>
        public string RemarkCodes { get; set; }

        public string ServicePeriodStart { get; set; }
        public string ServicePeriodEnd { get; set; }

    }
}
