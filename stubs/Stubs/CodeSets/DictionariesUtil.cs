// Stand-in for the maker's CodeSets.DictionariesUtil: the log that the code-set windows report to.
using HIPAAUtilities;

namespace CodeSets
{
    public static class DictionariesUtil
    {
        /// <summary>Set when a program's dictionaries are loaded with a log.</summary>
        public static LogUtil _log;
    }
}
