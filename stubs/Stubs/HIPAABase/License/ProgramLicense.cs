// Stand-in for the maker's HIPAABase.License.ProgramLicense: the program's licence, which the licence server (not part of this build) would validate; it always refuses.
using HIPAAUtilities;

namespace HIPAABase.License
{
    /// <summary>
    /// The licence of one program. The licence server that issues and validates the keys is not
    /// here, so no key, trial, setting or date makes a licence valid: the program does not start,
    /// and every licensed part answers "not licensed".
    /// </summary>
    public class ProgramLicense
    {
        internal ProgramLicense(string programName)
        {
            Refusal = "There is no valid license for " + programName + ": the license server that validates " +
                "the keys is not part of this build. The program ends.";
        }

        /// <summary>The message that tells why the program does not run.</summary>
        public string Refusal { get; }

        /// <summary>Whether the licence server has validated a key: never here.</summary>
        public bool IsValid => false;

        /// <summary>True when no main key is in force, as after a revoked one; the callers stop then.</summary>
        public bool MainKeyIsRevoked => !IsValid;

        /// <summary>Whether the creation of files (835 from the database) is licensed.</summary>
        public bool CreateFilesIsLicensed => IsValid;

        /// <summary>Whether the export to a database is licensed.</summary>
        public bool DatabaseIsLicensed => IsValid;

        /// <summary>On the command line: logs the refusal and answers true when the licence is not valid.</summary>
        public bool CheckIncorrectLicenseInCmd(LogUtil log)
        {
            if (IsValid)
                return false;

            log.ErrorMessage(Refusal, "License");
            return true;
        }
    }
}
