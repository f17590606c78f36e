// Stand-in for the maker's HIPAAUtilities.ProgramUtil: the Windows Forms settings every program of the suite starts with.
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class ProgramUtil
    {
        /// <summary>
        /// Visual styles and GDI+ text for the windows (not on the command line, which may run
        /// without a display), and an exception that no handler of a window catches goes to the log
        /// instead of ending the program.
        /// </summary>
        public static void SetDefaultAppSettings(LogUtil log)
        {
            if (LogUtil.FormIsVisible)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            Application.ThreadException += (sender, e) => log.ErrorMessage(e.Exception);
        }
    }
}
