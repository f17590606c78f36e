// Stand-in for the maker's HIPAABase.License.ProgramLicenseChecker: shows or logs a licence that is not valid, and stops the program's processing then.
using System;
using System.Windows.Forms;
using HIPAAUtilities;

namespace HIPAABase.License
{
    /// <summary>
    /// Acts on the licence's answer: at the start of the window it shows the refusal over the main
    /// form; after a command-line run it logs it and stops the processing through the callback.
    /// </summary>
    public class ProgramLicenseChecker
    {
        private readonly ProgramLicense _license;
        private readonly bool _commandLine;
        private readonly LogUtil _log;
        private readonly Action _stopProcessing;

        public ProgramLicenseChecker(ProgramLicense license, bool commandLine, LogUtil log, Action stopProcessing)
        {
            _license = license;
            _commandLine = commandLine;
            _log = log;
            _stopProcessing = stopProcessing;
        }

        /// <summary>The program's main form, which the licence message belongs to.</summary>
        public Form MainForm { get; set; }

        /// <summary>
        /// Shows the refusal (a message box over the main form; the log on the command line) when
        /// the licence is not valid, and answers true then: the program ends.
        /// </summary>
        public bool ShowLicenseOnStartIfNeeded()
        {
            if (_license.IsValid)
                return false;

            _log.LogEvent(_license.Refusal);
            if (!_commandLine)
                MessageBox.Show(MainForm, _license.Refusal, "License", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        /// <summary>After a command-line run: a licence that is not valid is logged and stops the processing.</summary>
        public void CheckLicenseValidationResultsForCommandLine()
        {
            if (_license.IsValid)
                return;

            _log.ErrorMessage(_license.Refusal, "License");
            _stopProcessing();
        }
    }
}
