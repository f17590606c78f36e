using System.Collections.Generic;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    /// <summary>
    /// Pays adjudicated claims. SqlToArray835 lists the unpaid claims per billing provider in
    /// ProviderDetails.
    /// </summary>
    public partial class frmPayAdjudicatedClaims : Form
    {
        /// <summary>
        /// A billing provider with its unpaid adjudicated claims: claim number to payment amount.
        /// </summary>
        public class ProviderDetails
        {
            public string ID { get; }
            public string Name { get; }
            public Dictionary<string, float> Claims { get; } = new Dictionary<string, float>();

            public ProviderDetails(string id, string name)
            {
                ID = id;
                Name = name;
            }
        }
    }
}
