using System;
using System.IO;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// The program's one log: the log file beside the program, the item log shown after a run,
    /// and message boxes while the main form is visible. The "LogAllways" setting writes every
    /// line to the file, also under the main form.
    /// </summary>
    internal class Log835 : LogUtil
    {
        private static readonly Log835 m_instance = new Log835();

        private Log835()
        {
            LogFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HIPAAClaimPaymentMaster.log");
        }

        public static Log835 GetLog()
        {
            return m_instance;
        }

        protected override bool LogAlways => Registry835.GetRegistryWrapper().BooleanValue("LogAllways");
    }
}
