// Stand-in for the maker's EDI_Exchange.Integration EdiAutoprocess and AutoprocessSettings: the saved options of unattended (autoprocess) runs.
using HIPAAUtilities;

namespace EDI_Exchange.Integration
{
    /// <summary>What an unattended run does with each claim of a file.</summary>
    public class AutoprocessSettings
    {
        public bool NeedToExportToDb { get; set; }
        public bool NeedToPrintForm { get; set; }
        public bool NeedToCreateImage { get; set; }
    }

    public static class EdiAutoprocess
    {
        /// <summary>
        /// The saved options, under HKEY_CURRENT_USER\Software\EDI Exchange\Autoprocess: "ExportToDb",
        /// "PrintForm" and "CreateImage" (True or False). False when none of them is saved.
        /// </summary>
        public static bool AutoProcessSettings(out AutoprocessSettings settings)
        {
            var reg = new RegistryWrapper(@"Software\EDI Exchange\Autoprocess");
            settings = new AutoprocessSettings
            {
                NeedToExportToDb = reg.BooleanValue("ExportToDb"),
                NeedToPrintForm = reg.BooleanValue("PrintForm"),
                NeedToCreateImage = reg.BooleanValue("CreateImage")
            };
            return reg.Exists("ExportToDb") || reg.Exists("PrintForm") || reg.Exists("CreateImage");
        }
    }
}
