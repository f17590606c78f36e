/*
 * Holds the string constants shared by the program: a backslash separator, root names for Excel
 * import and export, field-list names for the import and export of payment, claim, claim line and
 * adjustment nodes, and keywords grouped as Excel configuration.
 */
namespace HIPAAClaimPaymentMaster.Classes
{
    public sealed class Constants
    {
        /// <summary>
        /// The verbatim literal makes this a single backslash character.
        /// </summary>
        public const string PATH_SEPARATOR = @"\";
        public const string EXCEL_IMPORT_REGISTRY_PATH = "ExcelImport";
        public const string EXCEL_EXPORT_REGISTRY_PATH = "ExcelExport";
        public const string PAYMENT_NODES_FIELDS_IMPORT = "PaymentNodesFieldsImport";
        public const string PAYMENT_NODES_FIELDS_EXPORT = "PaymentNodesFieldsExport";
        public const string CLAIM_NODES_FIELDS_IMPORT = "ClaimNodesFieldsImport";
        public const string CLAIM_NODES_FIELDS_EXPORT = "ClaimNodesFieldsExport";
        public const string CLAIM_LINES_NODES_FIELDS_IMPORT = "ClaimLinesNodesFieldsImport";
        public const string CLAIM_LEVEL_ADJUSTMENT_IMPORT = "ClaimLevelAdjustmentFieldsImport";
        public const string PROVIDER_LEVEL_ADJUSTMENT_IMPORT = "ProviderLevelAdjustmentFieldsImport";
        public const string LINE_LEVEL_ADJUSTMENT_IMPORT = "LineLevelAdjustmentFieldsImport";
        public const string CLAIM_LINES_NODES_FIELDS_EXPORT = "ClaimLinesNodesFieldsExport";
        
        public const string CLAIM_LEVEL_ADJUSTMENT = "ClaimLevelAdjustment";
        public const string PROVIDER_LEVEL_ADJUSTMENT = "ProviderLevelAdjustment";
        public const string LINE_LEVEL_ADJUSTMENT = "LineLevelAdjustment";

        #region excel configuration keywords
        public const string PAYMENT = "Payment";
        public const string PROVIDER_ADJUST = "ProviderAdjustment";
        public const string PAID_CLAIMS = "PaidClaims";
        /// <summary>
        /// The value equals CLAIM_LEVEL_ADJUSTMENT's, so the two constants compare equal.
        /// </summary>
        public const string CLAIM_LEVEL_ADJUST = "ClaimLevelAdjustment";
        public const string PAID_CLAIM_LINE = "PaidClaimLine";
        public const string PAID_CLAIM_LINE_ADJUST = "PaidClaimLineAdjustment";
        #endregion
       
        /// <summary>
        /// With the class sealed and this constructor private, the type cannot be created or
        /// derived from; it only exposes constants.
        /// </summary>
        private Constants() { }      
    }


}
