// Stand-in for the maker's EDI_Exchange.Classes.ComplianceCheck: EDI Exchange's check of outgoing X12 text (here its envelope: counts and control numbers).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;

namespace EDI_Exchange.Classes
{
    /// <summary>
    /// Checks an interchange written with CreateEDI's separators: ST01 is the transaction type,
    /// SE01 counts ST to SE and SE02 repeats ST02, GS08 is the version, GE01 counts the sets and
    /// GE02 repeats GS06, IEA02 repeats ISA13. Each fault is logged with its segment number.
    /// </summary>
    public class ComplianceCheck : IDisposable
    {
        /// <summary>
        /// Segment numbers of one envelope level (1 ISA, 2 GS, 3 ST to SE) in a checked piece of a
        /// file: the first skipped segments of the piece are not in the file there, and before
        /// segments of that level come first in the file.
        /// </summary>
        public class Offset
        {
            public Offset(int level, long skipped, long before)
            {
                Level = level;
                Skipped = skipped;
                Before = before;
            }

            public int Level { get; }
            public long Skipped { get; }
            public long Before { get; }
        }

        private readonly bool _showOnScreen;
        private string _type = "";

        public ComplianceCheck()
        {
        }

        /// <summary>A check whose faults are also shown in a message box (a run shown on screen).</summary>
        public ComplianceCheck(bool showOnScreen)
        {
            _showOnScreen = showOnScreen;
        }

        private string _version = "";

        public void Initialize(string transactionType, string version, string guide, object settings)
        {
            _type = transactionType ?? "";
            _version = version ?? "";
        }

        /// <summary>True when the text has no fault.</summary>
        public bool ProcessOutgoingString(string text, List<Offset> offsets)
        {
            string[][] segments = text.Split(CreateEDI.ChST).Select(s => s.Trim()).Where(s => s != "").Select(s => s.Split(CreateEDI.ChES)).ToArray();
            bool ok = true;
            string isa13 = "", gs06 = "", st02 = "";
            int sets = 0, stAt = 0;
            for (int i = 0; i < segments.Length; i++)
            {
                string[] e = segments[i];
                string E(int n) => FileProcessor.E(e, n);
                void Fault(int level, string message)
                {
                    Offset offset = offsets?.FirstOrDefault(o => o.Level == level);
                    long number = i + 1 - (offset?.Skipped ?? 0) + (offset?.Before ?? 0);
                    string fault = "Segment " + number + " (" + e[0] + "): " + message;
                    if (_showOnScreen)
                        LogUtil.Current.LogEvent(fault, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        LogUtil.Current.LogEvent(fault);
                    ok = false;
                }
                switch (e[0])
                {
                    case "ISA": isa13 = E(13); break;
                    case "GS":
                        gs06 = E(6);
                        if (_version != "" && E(8) != _version) Fault(2, "GS08 is not " + _version);
                        break;
                    case "ST":
                        st02 = E(2);
                        stAt = i;
                        sets++;
                        if (E(1) != _type) Fault(3, "ST01 is not " + _type);
                        break;
                    case "SE":
                        foreach (string fault in FileProcessor.SEFaults(e, i - stAt + 1, st02))
                            Fault(3, fault);
                        break;
                    case "GE":
                        if (E(1) != sets.ToString()) Fault(2, "GE01 is not the number of transaction sets " + sets);
                        if (E(2) != gs06) Fault(2, "GE02 is not GS06 " + gs06);
                        break;
                    case "IEA":
                        if (E(2) != isa13) Fault(1, "IEA02 is not ISA13 " + isa13);
                        break;
                }
            }
            return ok;
        }

        /// <summary>
        /// Records the processing of an incoming file in EDI Exchange's transaction log. The module
        /// is not installed, so the entry goes into the program's log.
        /// </summary>
        public void WriteProcessingInTransLog(string tradingPartnerID, string fileName, string fileType, string firstRecordID, int count, string note,
            DateTime start, DateTime end, string ediVersion, bool loaded, string filePath, string errorMessage, string response)
        {
            LogUtil.Current.LogEvent(string.Join("\t", "Transaction log:", tradingPartnerID, fileName, fileType, firstRecordID, count, note, start, end,
                ediVersion, loaded ? "loaded" : "not loaded", filePath, errorMessage, response));
        }

        public void Dispose()
        {
            _type = "";
            _version = "";
        }
    }
}
