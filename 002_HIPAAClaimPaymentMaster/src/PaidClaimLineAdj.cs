/*
 * Holds one row of EDI_PaidClaimLineAdj: a 64-bit ID plus LineID and adjustment group, reason,
 * amount and quantity, all stored as strings.
 */
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaimLineAdj : ISqlWrapperObject
    {
        public System.Int64 ID { get; set; }

        public string LineID { get; set; }
        public string AdjustmentGroup { get; set; }
        public string AdjustmentReason { get; set; }
        public string AdjustmentAmount { get; set; }
        public string AdjustmentQty { get; set; }
    }
}
