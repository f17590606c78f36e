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

        private int _files;
        private int _claims;

        private Log835()
        {
            LogFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HIPAAClaimPaymentMaster.log");
        }

        public static Log835 GetLog()
        {
            return m_instance;
        }

        protected override bool LogAlways => Registry835.GetRegistryWrapper().BooleanValue("LogAllways");

        /// <summary>
        /// Logs how long the processing took since startTime (a time of day as logged at the start)
        /// and how many payments or claims it handled.
        /// </summary>
        public void ProcessingTimeResultInLog(int count, string startTime, bool payments)
        {
            string what = (payments ? " payment" : " claim") + (count == 1 ? "" : "s");
            string took = DateTime.TryParse(startTime, out DateTime start)
                ? " in " + Math.Max((DateTime.Now - start).TotalSeconds, 0).ToString("0.0") + " s" : "";
            LogEvent("Processed " + count + what + took + ", ended at " + DateTime.Now.ToString("HH:mm:ss"));
        }

        /// <summary>Adds a processed file with its claims to the totals of the run and logs them.</summary>
        public void StatsInLog(int claims)
        {
            _files++;
            _claims += claims;
            LogEvent("Files processed: " + _files + "; claims: " + _claims);
        }
    }
}
