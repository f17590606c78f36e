// Stand-in for the maker's EDI_Exchange.Classes.EdiExchange: the separate EDI Exchange module, which is not part of this build.
using System.IO;
using EDI_Exchange.Classes.FileNames;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
    /// <summary>The program's link to the EDI Exchange module.</summary>
    public static class EdiExchange
    {
        /// <summary>The module's own settings, under HKEY_CURRENT_USER\Software\EDI Exchange.</summary>
        private static readonly RegistryWrapper Settings = new RegistryWrapper(@"Software\EDI Exchange");

        /// <summary>Whether the module handles the program's files; it is not installed, so never.</summary>
        public static bool EdiExchangeIsUsed { get; } = false;

        /// <summary>Whether created files are checked on compliance before they are kept (setting of the module).</summary>
        public static bool CheckOnComplianceOutgoingFiles => Settings.BooleanValue("CheckOnComplianceOutgoingFiles");

        /// <summary>Whether a transaction set that fails the check is left out of the file (setting of the module).</summary>
        public static bool HaltOutgoingFiles => Settings.BooleanValue("HaltOutgoingFiles");

        /// <summary>The module's inbox (setting "InboxDir"); the files of each type come in a subfolder ("835").</summary>
        public static string GetInboxDir() => Settings.RegistryValue("InboxDir");

        /// <summary>The module's folder for processed files (setting "ProcessedDir").</summary>
        public static string GetProcessedFileDir() => Settings.RegistryValue("ProcessedDir");

        /// <summary>
        /// Processes the inbox with the command's saved autoprocess options. The database settings
        /// are the module's (its transaction log), which the stand-in does not keep.
        /// </summary>
        public static void AutoprocessInbox(DatabaseSettings db, EDICommandsWithExchange cmd)
        {
            if (string.IsNullOrWhiteSpace(GetInboxDir()))
            {
                LogUtil.Current.ErrorMessage("The inbox directory of EDI Exchange (InboxDir) is not set!");
                return;
            }
            cmd.Autoprocess();
        }

        /// <summary>
        /// Processes one file with the command's saved autoprocess options. When the command asks for
        /// a response, a 999 acknowledgment of the file goes into the program's outbox ("OutboxDir") as
        /// &lt;file name&gt;.999. The trading partner and the showing of results are the module's.
        /// </summary>
        public static void AutoprocessFile(EDICommandsWithExchange cmd, string fileName, string tradingPartnerID, bool showResults)
        {
            // The acknowledgment is made first: processing may move or delete the file.
            string response = cmd.NeedToCreateResponse ? FileProcessor.Acknowledgment(fileName) : null;
            cmd.AutoprocessOneFile(fileName);
            if (response == null || !DefaultOutbox.GetOutboxDir(RegistryUtil.GetRegistryWrapper().RegistryValue("OutboxDir"), "999", null, null, out string folder))
                return;
            string file = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + ".999");
            File.WriteAllText(file, response);
            LogUtil.Current.LogEvent("The response '" + file + "' has been created");
        }

        /// <summary>Stops the command's run (none when it is null), as an unattended stop.</summary>
        public static void StopProcess(EDICommandsWithExchange cmd) => cmd?.Stop(true);

        /// <summary>Whether the module misses updates the program needs; there is no module here to update.</summary>
        public static bool CheckMissingUpdates() => false;
    }
}
