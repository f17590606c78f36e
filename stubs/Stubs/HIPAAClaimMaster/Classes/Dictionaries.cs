// Stand-in for HIPAAClaimMaster.Classes.Dictionaries (the 837 claim program's code sets): that program's code sets, read from its own code-set file.
using CodeSets;

namespace HIPAAClaimMaster.Classes
{
    public class Dictionaries : DictionariesWithCodeSets
    {
        public Dictionaries(string fileName, bool reportMissingFile)
            : base(DictionariesUtil._log, fileName, reportMissingFile)
        {
        }
    }
}
