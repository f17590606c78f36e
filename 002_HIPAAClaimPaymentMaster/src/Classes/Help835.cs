/*
 * Points the shared help base at the application's compiled help file.
 */
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Classes
{
    class Help835: HIPAABase.HelpBase
    {
        public static void SetHelp() { _helpPath = Application.StartupPath + "\\Help\\HIPAAClaimPaymentMaster.chm"; }
    }
}
