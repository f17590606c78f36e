// Stand-in for the maker's HIPAABase.HelpBase: opens a topic of the program's help file (the help files are not part of this build).
using System.Windows.Forms;

namespace HIPAABase
{
    public class HelpBase
    {
        /// <summary>The program's help file, set by the subclass.</summary>
        protected static string _helpPath;

        /// <summary>Opens the topic of the help file over the control.</summary>
        public static void ShowHelp(Control parent, string topic) =>
            Help.ShowHelp(parent, _helpPath, HelpNavigator.Topic, topic);
    }
}
