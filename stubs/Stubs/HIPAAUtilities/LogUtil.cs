// Stand-in for the maker's HIPAAUtilities.LogUtil: the run's log state, and the base of a program's log (log file, item log, message boxes).
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Every line goes to the item log (what happened since NewLogItem) and, unless a form shows the
    /// run and the program keeps no file for it, to the log file. Messages appear in a message box
    /// only while a form is visible and WithoutMessage is off.
    /// </summary>
    public class LogUtil
    {
        private static readonly object Sync = new object();
        private static readonly StringBuilder ItemLog = new StringBuilder();
        private static LogUtil _current;

        private StreamWriter _writer;
        private int _files;
        private int _claims;

        /// <summary>True when the program runs with its main form, false on the command line.</summary>
        public static bool FormIsVisible { get; set; }

        /// <summary>Set by every error message; the command line ends with -1 then.</summary>
        public static bool ErrorsHappened { get; set; }

        /// <summary>The number of tabs that indent the following lines.</summary>
        public static int Offset { get; set; }

        /// <summary>The log that the message boxes write to when no form is visible.</summary>
        internal static LogUtil Current => _current ?? new LogUtil();

        protected LogUtil()
        {
            _current = this;
        }

        /// <summary>The log file; none is written while it is empty.</summary>
        public string LogFileName { get; set; }

        /// <summary>No message boxes, only log lines (command line, "records only in log").</summary>
        public bool WithoutMessage { get; set; }

        /// <summary>True while a file is being processed: its lines go to the log file.</summary>
        public bool FileProcessing { get; set; }

        /// <summary>True while the processed file is only shown on screen: its lines stay out of the log file.</summary>
        public bool ShowOnlyOnScreen { get; set; }

        /// <summary>Whether the program writes every line to the log file, also under a form.</summary>
        protected virtual bool LogAlways => false;

        /// <summary>Starts a new item log.</summary>
        public static void NewLogItem()
        {
            lock (Sync) ItemLog.Clear();
        }

        /// <summary>The exception's message followed by those of its inner exceptions.</summary>
        public static string MessageFromException(Exception e)
        {
            var text = new StringBuilder(e.Message);
            for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                text.Append(Environment.NewLine).Append(inner.Message);
            return text.ToString();
        }

        public static void MessageBoxWithException(Exception e) => Current.ErrorMessage(e);

        /// <summary>The lines logged since NewLogItem.</summary>
        public string ItemLogStringValue()
        {
            lock (Sync) return ItemLog.ToString();
        }

        public void LogEvent(string message) => Write(message);

        public DialogResult LogEvent(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Write(message);
            return Show(message, Application.ProductName, buttons, icon);
        }

        public void ErrorMessage(string message) => ErrorMessage(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public void ErrorMessage(Exception e) => ErrorMessage(MessageFromException(e), e.GetType().ToString());

        public void ErrorMessage(string message, string caption) => ErrorMessage(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public DialogResult ErrorMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ErrorsHappened = true;
            Write("Error: " + message);
            return Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// Logs how long the processing took since startTime (a time of day as logged at the start)
        /// and how many payments or claims it handled.
        /// </summary>
        public void ProcessingTimeResultInLog(int count, string startTime, bool payments)
        {
            string what = (payments ? " payment" : " claim") + (count == 1 ? "" : "s");
            string took = DateTime.TryParse(startTime, out DateTime start)
                ? " in " + Math.Max((DateTime.Now - start).TotalSeconds, 0).ToString("0.0") + " s" : "";
            LogEvent("Processed " + count + what + took + ", ended at " + DateTime.Now.ToString("HH:mm:ss"));
        }

        /// <summary>Adds a processed file with its claims to the totals of the run and logs them.</summary>
        public void StatsInLog(int claims)
        {
            _files++;
            _claims += claims;
            LogEvent("Files processed: " + _files + "; claims: " + _claims);
        }

        /// <summary>Closes the log file; the next line opens it again.</summary>
        public void CloseLogFile()
        {
            lock (Sync)
            {
                _writer?.Dispose();
                _writer = null;
            }
        }

        private DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            FormIsVisible && !WithoutMessage ? MessageBox.Show(message, caption, buttons, icon) : DialogResult.None;

        private void Write(string message)
        {
            string line = new string('\t', Math.Max(Offset, 0)) + message;
            lock (Sync)
            {
                ItemLog.AppendLine(line);
                bool toFile = !FormIsVisible || LogAlways || FileProcessing && !ShowOnlyOnScreen;
                if (!toFile || string.IsNullOrEmpty(LogFileName)) return;
                if (_writer == null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(LogFileName)));
                    _writer = new StreamWriter(LogFileName, true) { AutoFlush = true };
                }
                _writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + line);
            }
        }
    }
}
