/*
 * Binds table EDI_ClaimLevelAdjustments to ClaimLevelAdjustment, passing the given Database835 and
 * the Log835.GetLog() log to SqlWrapper.
 */
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities.Database.Helpers;
using System;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster
{
    public class ClaimLevelAdjustmentSqlWrapper : SqlWrapper
    {
        public ClaimLevelAdjustmentSqlWrapper(Database835 db)
            : base(db, "EDI_ClaimLevelAdjustments", "", Log835.GetLog())
        {
        }

        public override ISqlWrapperObject ParseEntity(System.Data.DataRow row)
        {
            // The type list names only Int64, the type of ID, the sole non-string property.
            return (ClaimLevelAdjustment)Mapper.ExplicitMap<ClaimLevelAdjustment>(row, new List<Type> { typeof(System.Int64) });
        }
    }
}
