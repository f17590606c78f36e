// Stand-in for the maker's HIPAAClaimMasterBase.Classes.eADFile: attribute positions of a remittance (claim) record.
namespace HIPAAClaimMasterBase.Classes
{
    /// <summary>
    /// Attribute numbers of a claim record, used as DynamicArray field indexes.
    /// </summary>
    public enum eADFile
    {
        /// <summary>The service lines: one value per line (SVC composite, amounts, revenue code, units).</summary>
        ClaimLevelNode = 70
    }
}
