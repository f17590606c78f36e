// Stand-in for the maker's EDI_Exchange.Classes.EDICommandsWithExchange: base of a program's file commands (a file or a folder, the output choices, timing, events, the processed file moved or deleted).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
    /// <summary>
    /// A command processes Path, one EDI file or every file of a folder, with the outputs its
    /// Need* flags choose. The program's subclass parses one file in ParseFile and, when it is done
    /// with it, calls DeleteOrRemoveFile and, in folder mode, ProcessFilesInEdiDirectory, which
    /// starts the next file. What becomes of a processed file is the program's setting
    /// "ProcessedFiles": "Move" moves it into the folder "ProcessedFilesDir" (EDI Exchange's
    /// processed folder when the module is used), "Delete" deletes it, anything else leaves it.
    /// </summary>
    public abstract class EDICommandsWithExchange
    {
        private readonly Queue<string> _files = new Queue<string>();

        protected LogUtil _log;
        protected RegistryUtil Reg;
        protected ComplianceCheck _chk;
        protected bool _stopFlag;
        /// <summary>Whether the last file was read; with _errorMsg, what the transaction log records.</summary>
        protected bool _isLoadFile;
        protected string _errorMsg = "";
        /// <summary>Where the last processed file is now ("" when it was deleted).</summary>
        protected string _filePath = "";
        /// <summary>Start of the run, as the transaction log records it.</summary>
        public DateTime _StartDateTime;

        protected EDICommandsWithExchange()
        {
        }

        public event EventHandler StartParseFile;
        public event EventHandler FileIsReady;
        /// <summary>Raised for each claim record; the program's own event arguments describe it.</summary>
        public event EventHandler RecordParsingIsReady;

        public bool NeedToShowOnScreen { get; set; }
        public bool NeedToPrintForm { get; set; }
        public bool NeedToCreateImage { get; set; }
        public bool NeedToExportToDb { get; set; }
        public bool NeedToExportToExcel { get; set; }
        public bool NeedToCheckOnCompliance { get; set; }
        /// <summary>Whether EDI Exchange answers the sender of the file with an acknowledgment.</summary>
        public bool NeedToCreateResponse { get; set; }

        /// <summary>The file or folder to process.</summary>
        public string Path { get; set; }

        /// <summary>The file being processed, with its folder, and its name alone.</summary>
        public string FileName { get; private set; }
        public string ShortFileName { get; private set; }

        /// <summary>True when Path is a folder (set by CheckPath).</summary>
        public bool UseDirectory { get; private set; }

        /// <summary>EDI Exchange's folder for processed files; empty when the module is not used.</summary>
        public string ProcessedFolder { get; set; } = "";

        /// <summary>When the current file (or query) started, as StartTiming wrote it.</summary>
        public string StartFileTime { get; private set; }

        /// <summary>The most claims a file may give in a trial run; 0 means no limit.</summary>
        public int MaxClaimsQuantity { get; protected set; }

        public abstract int PercentDone { get; }

        /// <summary>
        /// Checks the trial, the path and the settings for processed files. False, with the reason
        /// logged, stops the run before any file.
        /// </summary>
        public virtual bool Initialize()
        {
            CheckEvaluation();
            if (!CheckPath())
                return false;
            if (EdiExchange.EdiExchangeIsUsed)
                ProcessedFolder = EdiExchange.GetProcessedFileDir();
            return CheckSettings(EdiExchange.EdiExchangeIsUsed);
        }

        public abstract void Execute();

        protected abstract void ParseFile();

        public abstract void Stop(bool auto = false);

        /// <summary>Processes EDI Exchange's inbox with the saved autoprocess options.</summary>
        public abstract void Autoprocess();

        /// <summary>Processes one file with the saved autoprocess options.</summary>
        public abstract void AutoprocessOneFile(string pathToFile);

        /// <summary>
        /// The trial check. A licence with a trial would limit the claims of a file here
        /// (MaxClaimsQuantity). The program's licence has no trial: it refuses every start that
        /// has no valid key (Program), so a run that gets here is not limited.
        /// </summary>
        protected void CheckEvaluation()
        {
        }

        /// <summary>Whether Path is a file or a folder that exists; a file becomes FileName.</summary>
        protected bool CheckPath()
        {
            if (string.IsNullOrWhiteSpace(Path))
            {
                _log.ErrorMessage("No file or directory is selected!");
                return false;
            }
            UseDirectory = Directory.Exists(Path);
            if (UseDirectory)
                return true;
            if (File.Exists(Path))
            {
                SetFile(Path);
                return true;
            }
            _log.ErrorMessage("File or directory '" + Path + "' is not found!");
            return false;
        }

        /// <summary>Whether the processed files have somewhere to go.</summary>
        protected bool CheckSettings(bool ediExchangeIsUsed)
        {
            string processedFiles = Reg.RegistryValue("ProcessedFiles");
            if (string.IsNullOrWhiteSpace(ProcessedFolderInUse(processedFiles)) && (ediExchangeIsUsed || Is(processedFiles, "Move")))
            {
                _log.ErrorMessage("The directory for processed files is not set!");
                return false;
            }
            return true;
        }

        private static bool Is(string setting, string value) => string.Equals(setting, value, StringComparison.OrdinalIgnoreCase);

        /// <summary>Where processed files go, given the setting ProcessedFiles; "" when they stay or are deleted.</summary>
        private string ProcessedFolderInUse(string processedFiles) =>
            !string.IsNullOrEmpty(ProcessedFolder) ? ProcessedFolder : Is(processedFiles, "Move") ? Reg.RegistryValue("ProcessedFilesDir") : "";

        /// <summary>Processes the files of the folder Path in the order of their names.</summary>
        protected void ProcessEdiDirectory()
        {
            _files.Clear();
            foreach (string file in Directory.GetFiles(Path).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                _files.Enqueue(file);
            if (_files.Count == 0)
                _log.LogEvent("There are no files in the directory '" + Path + "'.");
            ProcessFilesInEdiDirectory();
        }

        /// <summary>Processes the folder's files that are still waiting, until Stop.</summary>
        protected void ProcessFilesInEdiDirectory()
        {
            while (_files.Count > 0 && !_stopFlag)
            {
                SetFile(_files.Dequeue());
                ParseFile();
            }
        }

        private void SetFile(string file)
        {
            FileName = file;
            ShortFileName = System.IO.Path.GetFileName(file);
            _filePath = file;
        }

        /// <summary>
        /// Moves the processed file into the processed folder (its subfolder when given; a name that
        /// is taken there gets "_1", "_2"...) or deletes it, as the settings say.
        /// </summary>
        protected void DeleteOrRemoveFile(string tradingPartnerID, string fileType, string subFolder)
        {
            string processedFiles = Reg.RegistryValue("ProcessedFiles");
            string folder = ProcessedFolderInUse(processedFiles);
            try
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    folder = System.IO.Path.Combine(folder, subFolder);
                    Directory.CreateDirectory(folder);
                    string name = System.IO.Path.GetFileNameWithoutExtension(ShortFileName), extension = System.IO.Path.GetExtension(ShortFileName);
                    _filePath = System.IO.Path.Combine(folder, ShortFileName);
                    for (int i = 1; File.Exists(_filePath); i++)
                        _filePath = System.IO.Path.Combine(folder, name + "_" + i + extension);
                    File.Move(FileName, _filePath);
                    _log.LogEvent("\t" + fileType + " file '" + ShortFileName + "' from '" + tradingPartnerID + "' is moved to '" + _filePath + "'");
                }
                else if (Is(processedFiles, "Delete"))
                {
                    File.Delete(FileName);
                    _filePath = "";
                    _log.LogEvent("\t" + fileType + " file '" + ShortFileName + "' from '" + tradingPartnerID + "' is deleted");
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                _log.ErrorMessage(e);
            }
        }

        /// <summary>Ends the compliance check of the run.</summary>
        protected void DisposeChecker()
        {
            _chk?.Dispose();
            _chk = null;
        }

        /// <summary>Notes the start of a file or query in StartFileTime.</summary>
        protected void StartTiming()
        {
            StartFileTime = DateTime.Now.ToString();
        }

        protected void InvokeStartParseFile(EventArgs e) => StartParseFile?.Invoke(this, e);

        protected void InvokeFileIsReady(EventArgs e) => FileIsReady?.Invoke(this, e);

        protected void InvokeRecordParsingIsReady(EventArgs e) => RecordParsingIsReady?.Invoke(this, e);

        /// <summary>The parser stopped at the trial's claim limit.</summary>
        protected void Hndl_MaxClaimQuantityExceeded(object sender, EventArgs e)
        {
            _log.LogEvent("\tOnly the first " + MaxClaimsQuantity + " claims of the file '" + ShortFileName + "' are processed.");
        }
    }
}
