// Stand-in for the maker's HIPAAUtilities.Database.Helpers.ISqlWrapperObject: the mark of an entity loaded from a table row.
namespace HIPAAUtilities.Database.Helpers
{
    /// <summary>An entity that a table row is mapped to (ClaimPayment, PaidClaim, ...).</summary>
    public interface ISqlWrapperObject
    {
    }
}
