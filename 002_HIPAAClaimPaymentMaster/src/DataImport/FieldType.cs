/*
 * Lists four field groups: payment, claim, claim line, provider adjustment.
 */
namespace HIPAAClaimPaymentMaster.DataImport
{
    public enum FieldType
    {
        PaymentFields,
        ClaimsFields,
        ClaimLinesFields,
        ProviderAdjustmentsFields
    }
}
