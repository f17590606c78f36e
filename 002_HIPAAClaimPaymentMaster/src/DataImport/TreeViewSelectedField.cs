/*
 * Keeps the field names chosen in six groups, each list starting empty, and decides whether a name
 * is an adjustment column of its group, ignoring any numeric suffix.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.DataImport
{
    public class TreeViewSelectedField
    {
        public List<string> PaymentFields;
        public List<string> ProviderAdjustmentsFields;
        public List<string> ClaimsFields;
        public List<string> ClaimAdjustmentsFields;
        public List<string> ClaimLinesFields;
        public List<string> LineAdjustmentsFields;

        /// <summary>
        /// Every list is created here, so callers can add to any group without a null check.
        /// </summary>
        public TreeViewSelectedField()
        {
            PaymentFields = new List<string>();
            ProviderAdjustmentsFields = new List<string>();
            ClaimsFields = new List<string>();
            ClaimAdjustmentsFields = new List<string>();
            ClaimLinesFields = new List<string>();
            LineAdjustmentsFields = new List<string>();
        }

        public bool IsAdjustableField(FieldType fieldType, string fieldName)
        {
            // Trailing digits are dropped first, so a numbered name such as "AdjustmentAmount2"
            // matches "AdjustmentAmount".
            string fieldName2 = GetTextOnly(fieldName);
            if (fieldType == FieldType.ProviderAdjustmentsFields)
            {
                if (fieldName2 == "FiscalPeriodDate" || fieldName2 == "AdjustmentReason" || fieldName2 == "AdjustmentIdentifier" || fieldName2 == "AdjustmentAmount")
                {
                    return true;
                }
            }
            else if (fieldType == FieldType.ClaimsFields || fieldType == FieldType.ClaimLinesFields)
            {
                // Claims and claim lines share this set; "FiscalPeriodDate" counts only for
                // provider adjustments, and every other field type returns false.
                if (fieldName2 == "AdjustmentGroup" || fieldName2 == "AdjustmentReason" || fieldName2 == "AdjustmentAmount" || fieldName2 == "AdjustmentQty")
                {
                    return true;
                }
            }

            return false;
        }

        private string GetTextOnly(string text)
        {
            // Any run of trailing digits goes, so "AdjustmentQty12" becomes "AdjustmentQty".
            return text.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        }
    }
}
