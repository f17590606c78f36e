// Stand-in for the maker's EDI_Exchange.Classes.EdiExchange: the separate EDI Exchange module, which is not part of this build.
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
    }
}
