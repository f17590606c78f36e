/*
 * Identifies a group by a PayerId and PayeeId pair, compared by string value in ==, !=, Equals and
 * GetHashCode, and printed in two text forms.
 */
namespace HIPAAClaimPaymentMaster
{
    public class GroupIdentifier
    {
        public string PayerId;
        public string PayeeId;


        /// <summary>
        /// Both operands are read without a null check, so neither may be null; two null PayerIds
        /// compare equal.
        /// </summary>
        public static bool operator ==(GroupIdentifier obj1, GroupIdentifier obj2)
        {
            if (obj1.PayerId != obj2.PayerId)
                return false;
            if (obj1.PayeeId != obj2.PayeeId)
                return false;

            return true;
        }
        public static bool operator !=(GroupIdentifier obj1, GroupIdentifier obj2)
        {
            if (obj1.PayerId != obj2.PayerId)
                return true;
            if (obj1.PayeeId != obj2.PayeeId)
                return true;

            return false;
        }
        /// <summary>
        /// GetHashCode is overridden to match, so equal keys land in the same bucket of a
        /// Dictionary or HashSet.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is GroupIdentifier
            && (this.PayerId == (obj as GroupIdentifier).PayerId)
            && (this.PayeeId == (obj as GroupIdentifier).PayeeId));
        }
        public override int GetHashCode()
        {
            int h1 = this.PayerId == null ? 0 : this.PayerId.GetHashCode();
            int h2 = this.PayeeId == null ? 0 : this.PayeeId.GetHashCode();
            // A null ID hashes as 0 and overflow wraps; with h1 = 2 and h2 = 5 the result is 67.
            return unchecked(h1 * 31 + h2);
        }
        /// <summary>
        /// PayerId "A" and PayeeId "B" give "A-B"; a null ID contributes an empty part.
        /// </summary>
        public string CompositeID()
        {
            return this.PayerId + "-" + this.PayeeId;
        }
        public override string ToString()
        {
            return "PayerId(" + this.PayerId + ")-PayeeId(" + this.PayeeId + ")";
        }
    }
}
