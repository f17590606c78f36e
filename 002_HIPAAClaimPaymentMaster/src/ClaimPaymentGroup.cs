/*
 * Pairs a GroupIdentifier, null until assigned, with ClaimPayment and PaidClaim lists that start
 * empty.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class ClaimPaymentGroup
    {
        public GroupIdentifier identifier;
        public List<ClaimPayment> Payments = new List<ClaimPayment>();
        public List<PaidClaim> Claims = new List<PaidClaim>();
        
    }
}
