/*
 * Builds image index data for one claim from a parsed payment record, in three possible forms: a
 * "; "-separated keyword string, a tab-separated line appended to a text file named after the EDI
 * file, and a row inserted into a database table. Which fields take part is set by
 * mDictImageIndex, which LoadCollections fills from the "ImageIndex" registry entry when the
 * object is built. SetImageInfoSettings reads the two output switches and clears each one when its
 * table name or folder is unusable, so the write methods only test a flag. WriteImageInfoRecord
 * opens the table through OpenImageIndexTable, which sets the adapter and table fields it then
 * fills, and Dispose releases them.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using HIPAAUtilities.Print;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Serves as the 835 image info provider; the three public outputs pick their fields in the
    /// same fixed order and differ in separator, fallbacks and error handling.
    /// </summary>
    class ImageInfoProvider835: IImageInfoProvider, IDisposable
    {
        /// <summary>
        /// Opens the image index connection and supplies the provider factories OpenImageIndexTable
        /// needs; WriteImageInfoRecord closes its connection after each insert.
        /// </summary>
        Database835 databaseImageIndex = new Database835();
        /// <summary>
        /// Output switches: each is cleared on a configuration or open failure, after which its
        /// write method returns at once for the life of the object.
        /// </summary>
        private bool _createRecord;
        private bool _createFile;
        /// <summary>
        /// When true, the next WriteImageInfoFile deletes any existing index file before appending
        /// and then clears this flag, so the delete happens once.
        /// </summary>
        private bool firstOpenFile;
        private string _imageIndexTable;
        private string _imageIndexFolder;

        /// <summary>
        /// WriteImageInfoRecord reopens the table whenever this is null or not open; Dispose closes
        /// and releases it.
        /// </summary>
        DbConnection connection;
        /// <summary>
        /// Both are set by OpenImageIndexTable: the adapter carries the generated insert command,
        /// and the table holds the index table's schema with no rows.
        /// </summary>
        DbDataAdapter adapter;
        DataTable table; 
        /// <summary>
        /// Key is a field name such as "ClaimNo"; value is the first word of the registry entry's
        /// second value, or the key itself in the older single-value format.
        /// </summary>
        Dictionary<string, string> mDictImageIndex;

        public ImageInfoProvider835()
        {
            // Settings are read once here; a later registry change takes effect only if
            // SetImageInfoSettings is called again.
            SetImageInfoSettings();
        }
        public void SetImageInfoSettings()
        {
            Registry835 registry = Registry835.GetRegistryWrapper();
            Log835 log835 = Log835.GetLog();
            // A missing (null) registry value converts to false, so that output stays off.
            _createFile = Convert.ToBoolean(registry["CreateImageInfoFile"]);
            _createRecord = Convert.ToBoolean(registry["WriteImageInfoRecord"]);
            // Loaded whatever the switches say, because ImageInfoKeywords uses the dictionary even
            // when both outputs are off.
            mDictImageIndex = LoadCollections();
            if (_createFile || _createRecord)
            {
                // With an enabled output but no fields, logging and stopping here skips reading
                // the table name and folder.
                if (mDictImageIndex == null || mDictImageIndex.Count == 0)
                {
                    log835.ErrorMessage("Can't get fields for Image Index records.");
                    return;
                }
            }
            if (_createRecord)
            {
                _imageIndexTable = registry.RegistryValue("ImageIndexTable");
                // An empty table name turns record output off; file output is still checked below.
                if (_imageIndexTable == "")
                {
                    log835.ErrorMessage("Image Index Table is not set up.");
                    _createRecord = false;
                }
            }
            if (_createFile)
            {
                _imageIndexFolder = registry.RegistryValue("ImageInfoDir");
                // A null, empty or whitespace folder turns file output off and ends configuration.
                if (string.IsNullOrWhiteSpace(_imageIndexFolder))
                {
                    log835.ErrorMessage("Directory for image index files is not set!");
                    _createFile = false;
                    return;
                }
                // A missing folder is created now; if that fails, file output is turned off
                // instead of each later write failing.
                if (!Directory.Exists(_imageIndexFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(_imageIndexFolder);
                    }
                    catch (Exception error)
                    {
                        log835.ErrorMessage(error);
                        _createFile = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the selected values joined by "; " in fixed order, whatever the dictionary
        /// order. Example: keys EDIFilename, ImageFilename and ClaimNo with "a.835", "img.pdf" and
        /// claim 123 give "a.835; img.pdf; 123". Without EDIFilename the result starts with "; ".
        /// Any exception is logged and yields "".
        /// </summary>
        public string ImageInfoKeywords(string shortFileName, string imageFilePath, DynamicArray Payment)
        {
            try
            {
                if (mDictImageIndex == null || mDictImageIndex.Count == 0)
                {
                    return "";
                }
                string keywordString = "";
                if (mDictImageIndex.ContainsKey("EDIFilename"))
                {
                    keywordString = shortFileName;
                }
                if (mDictImageIndex.ContainsKey("ImageFilename"))
                {
                    keywordString += "; " + imageFilePath;
                }
                // A null payment record still yields the file name parts, since they come from the
                // arguments.
                if (Payment == null)
                {
                    return keywordString;
                }
                if (mDictImageIndex.ContainsKey("ClaimNo"))
                {
                    // Each value comes from a fixed position of the payment record, given as
                    // Value(field, value).
                    keywordString += "; " + Payment.Value(33, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("TradingPartnerID"))
                {
                    keywordString += "; " + Payment.Value(1, 6).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayDate"))
                {
                    // The pay date is passed through StringFunc.DateFormat with "D8" before it is
                    // added.
                    keywordString += "; " + StringFunc.DateFormat(Payment.Value(4, 16).StringValue, "D8");
                }
                if (mDictImageIndex.ContainsKey("PayorID"))
                {
                    keywordString += "; " + Payment.Value(10, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayorName"))
                {
                    keywordString += "; " + Payment.Value(10, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayeeID"))
                {
                    keywordString += "; " + Payment.Value(20, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayeeLast"))
                {
                    keywordString += "; " + Payment.Value(20, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberLast"))
                {
                    keywordString += "; " + Payment.Value(41, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberFirst"))
                {
                    keywordString += "; " + Payment.Value(41, 4).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberID"))
                {
                    keywordString += "; " + Payment.Value(41, 9).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientLast"))
                {
                    keywordString += "; " + Payment.Value(40, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientFirst"))
                {
                    keywordString += "; " + Payment.Value(40, 4).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientID"))
                {
                    keywordString += "; " + Payment.Value(40, 9).StringValue;
                }
                if (mDictImageIndex.ContainsKey("AmountCharged"))
                {
                    keywordString += "; " + Payment.Value(33, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("AmountPaid"))
                {
                    keywordString += "; " + Payment.Value(33, 4).StringValue;
                }
                int i;
                string tempService;
                // Looks up "232" in field 52; if found, converts the same position of field 53
                // with "D4/". If that is blank, looks up "150" in value 1 of field 71 and converts
                // the matching part of field 72 value 1. If "232" is absent, an empty slot "; " is
                // added; if it is found blank and "150" is absent, nothing is added.
                if (mDictImageIndex.ContainsKey("ServiceDateFrom"))
                {
                    if (Payment.Field(52).Locate("232",out i, "AL"))
                    {
                        tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            keywordString += "; " + tempService;
                        }
                        else if (Payment.Value(71, 1).Locate("150",out i, "AL"))
                        {
                            keywordString += "; " + Payment.Oconv("D4/", 72, 1, i);
                        }
                    }
                    else
                    {
                        keywordString += "; ";
                    }
                }
                // Same search as ServiceDateFrom with "233" and, as fallback, "151".
                if (mDictImageIndex.ContainsKey("ServiceDateTo"))
                {
                    if (Payment.Field(52).Locate("233", out i, "AL"))
                    {
                        tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            keywordString += "; " + tempService;
                        }
                        else if (Payment.Value(71, 1).Locate("151", out i, "AL"))
                        {
                            keywordString += "; " + Payment.Oconv("D4/", 72, 1, i);
                        }
                    }
                    else
                    {
                        keywordString += "; ";
                    }
                }
                return keywordString;
            }
            catch (Exception error)
            {
                // The logger is fetched only here, so a successful call does not touch it.
                Log835.GetLog().ErrorMessage(error);
                return "";
            }
        }
        /// <summary>
        /// Appends one tab-separated line per call to &lt;folder&gt;\&lt;EDI
        /// name&gt;_ImageInfo.txt. Example: "claims.835" gives "claims_ImageInfo.txt". Payment must
        /// be non-null when any payment field is selected, because it is read without a check.
        /// </summary>
        public void WriteImageInfoFile(string shortFileName, string imageFilePath, DynamicArray Payment)
        {
            if (!_createFile)
            {
                return;
            }
            Log835 log835 = Log835.GetLog();
            int pos = shortFileName.LastIndexOf('.');
            string edifileName = shortFileName;
            // pos > 0 keeps names with no dot, or only a leading dot such as ".835", whole.
            if (pos > 0)
            {
                edifileName = shortFileName.Substring(0, pos); 
            }
            // The folder is joined with a backslash, so the path is built for Windows.
            string imageInfoFile = _imageIndexFolder + "\\" + edifileName + "_ImageInfo.txt";
            if (firstOpenFile)
            {
                if (File.Exists(imageInfoFile))
                {
                    File.Delete(imageInfoFile);
                }
                firstOpenFile = false;
            }
            StreamWriter imageInfoStream;
            try
            {
                // Opened in append mode so successive claims of one EDI file add up in one file;
                // an open failure also turns file output off for later calls.
                imageInfoStream = new StreamWriter(imageInfoFile, true);
            }
            catch (Exception error)
            {
                log835.ErrorMessage(error);
                _createFile = false;
                return;
            }
            try
            {
                // Same fields and order as ImageInfoKeywords, separated by tabs; without
                // EDIFilename the line starts with a tab.
                string indexLine = "";
                if (mDictImageIndex.ContainsKey("EDIFilename"))
                {
                    indexLine = shortFileName;
                }
                if (mDictImageIndex.ContainsKey("ImageFilename"))
                {
                    indexLine = indexLine + "\t" + imageFilePath;
                }
                if (mDictImageIndex.ContainsKey("ClaimNo"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(33, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("TradingPartnerID"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(1, 6).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayDate"))
                {
                    indexLine = indexLine + "\t" + StringFunc.DateFormat(Payment.Value(4, 16).StringValue, "D8");
                }
                if (mDictImageIndex.ContainsKey("PayorID"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(10, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayorName"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(10, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayeeID"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(20, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PayeeLast"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(20, 1).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberLast"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(41, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberFirst"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(41, 4).StringValue;
                }
                if (mDictImageIndex.ContainsKey("SubscriberID"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(41, 9).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientLast"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(40, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientFirst"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(40, 4).StringValue;
                }
                if (mDictImageIndex.ContainsKey("PatientID"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(40, 9).StringValue;
                }
                if (mDictImageIndex.ContainsKey("AmountCharged"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(33, 3).StringValue;
                }
                if (mDictImageIndex.ContainsKey("AmountPaid"))
                {
                    indexLine = indexLine + "\t" + Payment.Value(33, 4).StringValue;
                }
                int i;
                // Same date search and fallbacks as ImageInfoKeywords, with a tab added when "232"
                // is absent.
                if (mDictImageIndex.ContainsKey("ServiceDateFrom"))
                {
                    if (Payment.Field(52).Locate("232", out i, "AL"))
                    {
                        string tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            indexLine = indexLine + "\t" + tempService;
                        }
                        else if (Payment.Value(71, 1).Locate("150", out i, "AL"))
                        {
                            indexLine = indexLine + "\t" + Payment.Oconv("D4/", 72, 1, i);
                        }
                    }
                    else
                    {
                        indexLine += "\t";
                    }
                }
                if (mDictImageIndex.ContainsKey("ServiceDateTo"))
                {
                    if (Payment.Field(52).Locate("233", out i, "AL"))
                    {
                        string tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            indexLine = indexLine + "\t" + tempService;
                        }
                        else if (Payment.Value(71, 1).Locate("151", out i, "AL"))
                        {
                            indexLine = indexLine + "\t" + Payment.Oconv("D4/", 72, 1, i);
                        }
                    }
                    else
                    {
                        indexLine += "\t";
                    }
                }
                // Write errors are logged and swallowed, so one bad line does not stop later
                // claims; the finally block disposes the stream on every path.
                try
                {
                    imageInfoStream.WriteLine(indexLine);
                    imageInfoStream.Close();
                    imageInfoStream.Dispose();
                }
                catch (Exception error)
                {
                    log835.ErrorMessage(error);
                }
            }
            finally
            {
                imageInfoStream.Dispose();
            }
        }
        /// <summary>
        /// Builds one DataRow and inserts it through the adapter. Every field name is passed to
        /// WriteInIndexTableRow, which receives the dictionary along with it, so which columns get
        /// set is left to DatabaseUtil. "ImageFilePath" is offered only here, not in the text
        /// outputs.
        /// </summary>
        public void WriteImageInfoRecord(string shortFileName, string imageFilePath, DynamicArray Payment)
        {
            if (!_createRecord)
            {
                return;
            }
            try
            {
                // A failed open turns record output off, so later claims skip the database.
                if ((connection == null) || (connection.State != ConnectionState.Open))
                {
                    if (!OpenImageIndexTable())
                    {
                        _createRecord = false;
                        return;
                    }
                }
                DataRow row = table.NewRow();
                WriteInIndexTableRow(table, row, mDictImageIndex, "EDIFilename", shortFileName);
                WriteInIndexTableRow(table, row, mDictImageIndex, "ImageFilePath", imageFilePath);
                WriteInIndexTableRow(table, row, mDictImageIndex, "ImageFilename", imageFilePath);
                WriteInIndexTableRow(table, row, mDictImageIndex, "ClaimNo", Payment.Value(33, 1).StringValue);
                WriteInIndexTableRow(table,row, mDictImageIndex, "TradingPartnerID", Payment.Value(1, 6).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PayDate", StringFunc.DateFormat(Payment.Value(4, 16).StringValue, "D8"));
                WriteInIndexTableRow(table, row, mDictImageIndex, "PayorID", Payment.Value(10, 3).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PayorName", Payment.Value(10, 1).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PayeeID", Payment.Value(20, 3).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PayeeLast", Payment.Value(20, 1).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "SubscriberLast", Payment.Value(41, 3).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "SubscriberFirst", Payment.Value(41, 4).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "SubscriberID", Payment.Value(41, 9).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PatientLast", Payment.Value(40, 3).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PatientFirst", Payment.Value(40, 4).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "PatientID", Payment.Value(40, 9).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "AmountCharged", Payment.Value(33, 3).StringValue);
                WriteInIndexTableRow(table, row, mDictImageIndex, "AmountPaid", Payment.Value(33, 4).StringValue);
                string tempService;
                int i;
                // Unlike the text outputs, the "150" fallback is tried both when "232" is absent
                // and when its date is blank; if neither gives a date, the column is left unset.
                if (mDictImageIndex.ContainsKey("ServiceDateFrom"))
                {
                    bool dateFound = false;
                    if (Payment.Field(52).Locate("232", out i, "AL"))
                    {
                        tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            WriteInIndexTableRow(table, row, mDictImageIndex, "ServiceDateFrom", tempService);
                            dateFound = true;
                        }
                    }
                    if (!dateFound)
                    {
                        if (Payment.Value(71, 1).Locate("150",out i, "AL"))
                        {
                            WriteInIndexTableRow(table, row, mDictImageIndex, "ServiceDateFrom", Payment.Oconv("D4/", 72, 1, i));
                        }
                    }
                }
                if (mDictImageIndex.ContainsKey("ServiceDateTo"))
                {
                    bool dateFound = false;
                    if (Payment.Field(52).Locate("233", out i, "AL"))
                    {
                        tempService = Payment.Oconv("D4/", 53, i);
                        if (tempService.Trim() != "")
                        {
                            WriteInIndexTableRow(table, row, mDictImageIndex, "ServiceDateTo", tempService);
                            dateFound = true;
                        }
                    }
                    if (!dateFound)
                    {
                        if (Payment.Value(71, 1).Locate("151", out i, "AL"))
                        {
                            WriteInIndexTableRow(table, row, mDictImageIndex, "ServiceDateTo", Payment.Oconv("D4/", 72, 1, i));
                        }
                    }
                }
                // The row joins the empty table, and Update sends it through the builder's insert
                // command; the connection is then closed and the adapter disposed, so each record
                // reopens through OpenImageIndexTable.
                table.Rows.Add(row);
                adapter.Update(table);
                databaseImageIndex.CloseConnection();
                adapter.Dispose();
            }
            catch (Exception error)
            {
                // Failures are logged with the image path; record output stays on, so later claims
                // are still tried.
                Log835 log835 = Log835.GetLog();
                log835.ErrorMessage(error);
                log835.LogEvent("\tRecord for image " + imageFilePath + " was not made in Image Index Table");
            }
        }
        /// <summary>
        /// Opens the connection and builds an adapter whose SELECT lists the dictionary's fields
        /// with "where 1=0". That query matches no rows but still returns the column schema, from
        /// which the command builder derives the INSERT. Returns false if the provider cannot
        /// create a command, adapter or builder.
        /// </summary>
        private bool OpenImageIndexTable()
        {
            databaseImageIndex.OpenImageIndexConnection();

            // The column list comes from GetFields over the dictionary and the table name from the
            // registry.
            string sqlSelect = "SELECT " + databaseImageIndex.GetFields(mDictImageIndex) + " FROM " + _imageIndexTable + " where 1=0";
            DbCommand queryCommand = databaseImageIndex.provider.CreateCommand();
            if (queryCommand == null)
            {
                Log835.GetLog().ErrorMessage("Error while trying to create image info record.");
                return false;
            }
            queryCommand.CommandText = sqlSelect;
            queryCommand.Connection = databaseImageIndex.CurrentConnection;

            adapter = databaseImageIndex.provider.CreateDataAdapter();
            if (adapter == null)
            {
                Log835.GetLog().ErrorMessage("Error while trying to create image info record.");
                return false;
            }
            // The select command must be set before the builder is attached, because
            // GetInsertCommand takes the columns from it.
            adapter.SelectCommand = queryCommand;

            DbCommandBuilder insertBuilder = databaseImageIndex.provider.CreateCommandBuilder();
            if (insertBuilder == null)
            {
                Log835.GetLog().ErrorMessage("Error while trying to create image info record.");
                return false;
            }
            insertBuilder.DataAdapter = adapter;
            adapter.InsertCommand = insertBuilder.GetInsertCommand();

            table = new DataTable();
            // FillSchema gives the table the columns and types the insert needs; Fill adds no rows
            // because of the "where 1=0" filter.
            adapter.FillSchema(table, SchemaType.Mapped);
            adapter.Fill(table);
            return true;
        }
        /// <summary>
        /// Keeps the call sites short by adding the shared log to the DatabaseUtil call.
        /// </summary>
        private static void WriteInIndexTableRow(DataTable table, DataRow newRow, Dictionary<string, string> mDict, string currentField, string currentValue)
        {
            DatabaseUtil.WriteInIndexTableRow(table, newRow, mDict, currentField, currentValue, Log835.GetLog());

        }
        /// <summary>
        /// Each field of the "ImageIndex" registry array becomes one entry. If value 2 is
        /// non-empty, value 1 is the key and the first space-delimited word of value 2 is the
        /// value, so "CLAIM_NO Field Info" gives "CLAIM_NO". Otherwise the whole field is both key
        /// and value. On a duplicate key the first entry wins, and an empty array gives an empty
        /// dictionary.
        /// </summary>
        private static Dictionary<string, string> LoadCollections()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            DynamicArray dArray = Registry835.GetRegistryWrapper().GetFieldInArray(@"ImageIndex");
            for (int i = 1; i <= dArray.Count(); i++)
            {
                if (dArray.Value(i, 2).StringValue != string.Empty)
                {
                    if (!ret.ContainsKey(dArray.Value(i, 1).StringValue))
                    {
                        ret.Add(dArray.Value(i, 1).StringValue, Unidata.Field(dArray.Value(i, 2).StringValue, " ", 1)); // Because Table stort field could contain "Field Info" 
                    }
                }
                else
                {
                    if (!ret.ContainsKey(dArray.Field(i).StringValue))
                    {
                        ret.Add(dArray.Field(i).StringValue, dArray.Field(i).StringValue); //if old format where "Table store field" = ""
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Closes and releases each held object and sets it to null, so a repeat call finds nothing
        /// left to release.
        /// </summary>
        public void Dispose()
        {
            if (connection != null)
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
                connection = null;
            }
            if (table != null)
            {
                table.Dispose();
                table = null;
            }
            if (adapter != null)
            {
                adapter.Dispose();
                adapter = null;
            }
        }
    }
}
