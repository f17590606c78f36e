using System.Data.SqlClient;

using DynamicArrayNamespace;

using HIPAAUtilities;
using HIPAAClaimPaymentMaster.Classes;
using System.Windows.Forms;
using HIPAABase;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
    }
}
