// Stand-in for the maker's HIPAABase.Messages.HIPAAMessageBox: message boxes while a form is visible, log lines otherwise.
using System.Windows.Forms;
using HIPAAUtilities;

namespace HIPAABase.Messages
{
    /// <summary>
    /// Without a visible form (command line, tests) nothing waits for a user: the text goes to the
    /// log, errors count as errors of the run, and a question is answered with DialogResult.None.
    /// </summary>
    public static class HIPAAMessageBox
    {
        public static DialogResult ShowWarning(string text, string caption = null) =>
            Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        public static DialogResult ShowError(string text, string caption = null)
        {
            if (!LogUtil.FormIsVisible) return LogUtil.Current.ErrorMessage(text, caption ?? "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowInformation(string text, string caption = null) =>
            Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static DialogResult ShowSuccess(string text, string caption = null) =>
            Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static DialogResult ShowConfirmation(string text, string caption, MessageBoxButtons buttons) =>
            Show(text, caption, buttons, MessageBoxIcon.Question);

        private static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (LogUtil.FormIsVisible)
                return MessageBox.Show(text, caption ?? Application.ProductName, buttons, icon);
            LogUtil.Current.LogEvent(string.IsNullOrEmpty(caption) ? text : caption + ": " + text);
            return DialogResult.None;
        }
    }
}
