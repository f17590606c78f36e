/*
 * Binds table EDI_PaidClaims to PaidClaim, passing the given Database835 and the Log835.GetLog()
 * log to SqlWrapper.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaimSqlWrapper : SqlWrapper
    {
        public PaidClaimSqlWrapper(Database835 db)
            : base(db, "EDI_PaidClaims", "", Log835.GetLog())
        {
        }

        public override ISqlWrapperObject ParseEntity(System.Data.DataRow row)
        {
            // Int64 is listed for ID; all other PaidClaim properties are strings.
            return (PaidClaim)Mapper.ExplicitMap<PaidClaim>(row, new List<Type> { typeof(System.Int64) });
        }
    }
}
