// Stand-in for the maker's HIPAAUtilities.CmdUtil: the command-line arguments as the programs read them.
using System.Linq;

namespace HIPAAUtilities
{
    public static class CmdUtil
    {
        /// <summary>
        /// Each argument without the spaces around it and without a pair of double quotes around
        /// it (as a script that quotes an argument twice leaves it); empty arguments stay.
        /// </summary>
        public static string[] TransformArguments(string[] args) =>
            args.Select(a => a.Trim()).Select(a => a.Length > 1 && a[0] == '"' && a[a.Length - 1] == '"' ? a.Substring(1, a.Length - 2) : a).ToArray();
    }
}
