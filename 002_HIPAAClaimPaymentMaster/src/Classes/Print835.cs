/*
 * Holds a registry wrapper and a log fetched in its private constructor; Print returns true
 * without using the claim item.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using System.Data.SqlClient;
using System.Windows.Forms;
using Ediware;
using System.Drawing.Printing;

namespace HIPAAClaimPaymentMaster.Classes
{
    public class Print835
    {
        Registry835 _reg;
        Log835 _log;
        
        private Print835()
        {
            _reg = Registry835.GetRegistryWrapper();
            _log = Log835.GetLog();
        }
        
        public bool Print(DynamicArray ClaimItem)
        {
            return true;
        }
    }
}
