// Stand-in for the maker's HIPAABase.License.ProgramLicenseCreator: builds a program's licence (see ProgramLicense: it always refuses).
using HIPAAUtilities;

namespace HIPAABase.License
{
    public static class ProgramLicenseCreator
    {
        /// <summary>
        /// The licence of HIPAA Claim Payment Master. No key that the settings could hold is read:
        /// without the licence server none would be valid.
        /// </summary>
        public static ProgramLicense License835(LogUtil log, RegistryWrapper reg) =>
            new ProgramLicense("HIPAA Claim Payment Master");
    }
}
