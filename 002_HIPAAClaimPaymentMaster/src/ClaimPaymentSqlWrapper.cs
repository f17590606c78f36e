/*
 * Binds table EDI_ClaimPayment to ClaimPayment, passing the given Database835 and the
 * Log835.GetLog() log to SqlWrapper.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class ClaimPaymentSqlWrapper : SqlWrapper
    {
        public ClaimPaymentSqlWrapper(Database835 db)
            : base(db, "EDI_ClaimPayment", "", Log835.GetLog())
        {
        }

        public override ISqlWrapperObject ParseEntity(System.Data.DataRow row)
        {
            // A mapper result of another type makes this cast throw InvalidCastException.
            return (ClaimPayment)Mapper.ExplicitMap<ClaimPayment>(row, new List<Type> { typeof(System.Int64) });
        }
    }
}
