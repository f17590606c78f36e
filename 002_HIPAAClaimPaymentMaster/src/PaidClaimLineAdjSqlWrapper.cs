/*
 * Binds table EDI_PaidClaimLineAdj to PaidClaimLineAdj, passing the given Database835 and the
 * Log835.GetLog() log to SqlWrapper.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class PaidClaimLineAdjSqlWrapper : SqlWrapper
    {
        public PaidClaimLineAdjSqlWrapper(Database835 db)
            : base(db, "EDI_PaidClaimLineAdj", "", Log835.GetLog())
        {
        }

        public override ISqlWrapperObject ParseEntity(System.Data.DataRow row)
        {
            // Int64 in the type list matches ID; every other PaidClaimLineAdj property is a
            // string.
            return (PaidClaimLineAdj)Mapper.ExplicitMap<PaidClaimLineAdj>(row, new List<Type> { typeof(System.Int64) });
        }
    }
}
