/*
 * Holds one row of EDI_ClaimLevelAdjustments as ClaimLevelAdjustmentSqlWrapper builds it: a 64-bit
 * ID plus ClaimID and adjustment group, reason, amount and quantity, all as strings.
 */
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;

namespace HIPAAClaimPaymentMaster
{
    public class ClaimLevelAdjustment : ISqlWrapperObject
    {
        public System.Int64 ID { get; set; }
        public string ClaimID { get; set; }
        public string AdjustmentGroup { get; set; }
        public string AdjustmentReason { get; set; }
        public string AdjustmentAmount { get; set; }
        public string AdjustmentQty { get; set; }
    }
}
