/*
 * Binds table EDI_PaidClaimLines to PaidClaimLines, passing the given Database835 and the
 * Log835.GetLog() log to SqlWrapper.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaimLinesSqlWrapper : SqlWrapper
    {
        public PaidClaimLinesSqlWrapper(Database835 db)
            : base(db, "EDI_PaidClaimLines", "", Log835.GetLog())
        {
        }

        public override ISqlWrapperObject ParseEntity(System.Data.DataRow row)
        {
            // Returns one PaidClaimLines per DataRow; Int64 in the type list is the type of its
            // ID.
            return (PaidClaimLines)Mapper.ExplicitMap<PaidClaimLines>(row, new List<Type> { typeof(System.Int64) });
        }
    }
}
