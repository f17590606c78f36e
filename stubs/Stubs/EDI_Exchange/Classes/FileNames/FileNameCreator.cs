// Stand-in for the maker's EDI_Exchange.Classes.FileNames: ICreateString, FileNameCreator, DefaultOutbox and FileNaming (default names and folders of created files).
using System;
using System.IO;
using System.Linq;
using HIPAAUtilities;

namespace EDI_Exchange.Classes.FileNames
{
    /// <summary>A writer of a created file, as its default file name needs it.</summary>
    public interface ICreateString
    {
        /// <summary>The interchange control number (ISA13) of the file.</summary>
        string InterchangeID { get; }
    }

    /// <summary>The default name and folder of one type of created file ("835").</summary>
    public class FileNameCreator
    {
        private readonly string _fileType;

        public FileNameCreator(string fileType)
        {
            _fileType = fileType;
        }

        public string FileName { get; private set; }
        public string ShortFileName { get; private set; }
        public string OutboxDir { get; private set; }

        /// <summary>
        /// The file goes into the outbox as [fileID_][partner name_]ISA13.&lt;type&gt;. False, with
        /// the reason logged, without an outbox or when that file exists.
        /// </summary>
        public bool GetDefaultFileName(string fileID, string outboxDir, ICreateString createStr, CompanySetup company, TradingPartnerUtility tp)
        {
            if (!DefaultOutbox.GetOutboxDir(outboxDir, _fileType, tp?.EdiIdentification.EDINo, tp, out string folder))
                return false;
            string name = FileNaming.Name(fileID, tp, _fileType, createStr.InterchangeID);
            string path = Path.Combine(folder, name);
            if (File.Exists(path))
            {
                LogUtil.Current.ErrorMessage("File '" + path + "' already exists.");
                return false;
            }
            OutboxDir = folder;
            ShortFileName = name;
            FileName = path;
            return true;
        }
    }

    public static class DefaultOutbox
    {
        /// <summary>The outbox folder for created files, made when missing. False, with the reason logged, when it is not set.</summary>
        public static bool GetOutboxDir(string outboxDir, string fileType, string tpEdiNo, TradingPartnerUtility tp, out string folder)
        {
            folder = outboxDir;
            if (string.IsNullOrEmpty(folder))
            {
                LogUtil.Current.ErrorMessage("The outbox folder for " + fileType + " files is not set.");
                return false;
            }
            Directory.CreateDirectory(folder);
            return true;
        }
    }

    public static class FileNaming
    {
        /// <summary>[FileID_][partner name_]yyyyMMddHHmmssfff.&lt;type&gt; for the company and the partner.</summary>
        public static string NameFile(CompanySetup company, TradingPartnerUtility tp, string fileType) =>
            Name(company?.FileID, tp, fileType, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

        internal static string Name(string fileID, TradingPartnerUtility tp, string fileType, string number) =>
            string.Join("_", new[] { fileID, tp?.Name, number }.Where(s => !string.IsNullOrEmpty(s))) + "." + fileType.ToLowerInvariant();
    }
}
