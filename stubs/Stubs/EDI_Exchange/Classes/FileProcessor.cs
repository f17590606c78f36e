// Stand-in for the maker's EDI_Exchange.Classes.FileProcessor: EDI Exchange's 999 acknowledgments (reading one that came in, writing one for a file that came in).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ediware;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;

namespace EDI_Exchange.Classes
{
    public static class FileProcessor
    {
        /// <summary>
        /// Reads a 999 and logs what it acknowledges: the functional group (AK1) with its result
        /// (AK9, given back in groupResult) and each transaction set (AK2) with its own (IK5).
        /// groupResult is "" when the file is not a 999. With showResults the lines are also shown.
        /// </summary>
        public static void ScanFile(string fileName, out string groupResult, string tradingPartnerID, bool showResults)
        {
            groupResult = "";
            List<string[]> segments = Segments(fileName);
            if (segments == null)
                return;
            if (!segments.Any(s => s[0] == "ST" && E(s, 1) == "999"))
            {
                LogUtil.Current.ErrorMessage("File '" + Path.GetFileName(fileName) + "' is not a 999 acknowledgment.");
                return;
            }
            var text = new StringBuilder("Acknowledgment '" + Path.GetFileName(fileName) + "' from " + E(segments[0], 6).Trim() + ":" + Environment.NewLine);
            string set = "";
            foreach (string[] s in segments)
            {
                if (s[0] == "AK1")
                    text.AppendLine("\tFunctional group " + E(s, 2) + " (" + E(s, 1) + ", " + E(s, 3) + ")");
                else if (s[0] == "AK2")
                    set = E(s, 1) + " " + E(s, 2);
                else if (s[0] == "IK5")
                    text.AppendLine("\t\tTransaction set " + set + ": " + Result(E(s, 1)));
                else if (s[0] == "AK9")
                {
                    groupResult = E(s, 1);
                    text.AppendLine("\tGroup " + Result(groupResult) + ": " + E(s, 4) + " of " + E(s, 2) + " transaction sets accepted");
                }
            }
            if (showResults)
                LogUtil.Current.LogEvent(text.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                LogUtil.Current.LogEvent(text.ToString());
        }

        /// <summary>
        /// A 999 for the first functional group of the file, from its receiver to its sender: a
        /// transaction set is accepted when SE01 counts its segments and SE02 repeats ST02. Null,
        /// with the reason logged, when the file can't be read as X12.
        /// </summary>
        internal static string Acknowledgment(string fileName)
        {
            List<string[]> segments = Segments(fileName);
            string[] gs = segments?.FirstOrDefault(s => s[0] == "GS");
            if (gs == null)
                return null;
            string[] isa = segments[0];
            DateTime now = DateTime.Now;
            string control = now.ToString("HHmmssfff");
            string Segment(params object[] elements) => string.Join(CreateEDI.ES, elements);
            var body = new List<string> { Segment("ST", "999", "0001", "005010X231A1"), Segment("AK1", E(gs, 1), E(gs, 6), E(gs, 8)) };
            int sets = 0, accepted = 0, st = 0;
            string st02 = "";
            for (int i = segments.IndexOf(gs); i < segments.Count && segments[i][0] != "GE"; i++)
            {
                string[] s = segments[i];
                if (s[0] == "ST")
                {
                    st = i;
                    st02 = E(s, 2);
                    sets++;
                    body.Add(Segment("AK2", E(s, 1), st02));
                }
                else if (s[0] == "SE")
                {
                    bool ok = !SEFaults(s, i - st + 1, st02).Any();
                    accepted += ok ? 1 : 0;
                    body.Add(Segment("IK5", ok ? "A" : "R"));
                }
            }
            body.Add(Segment("AK9", accepted == sets ? "A" : accepted == 0 ? "R" : "P", sets, sets, accepted));
            body.Add(Segment("SE", body.Count + 1, "0001"));
            return string.Join(CreateEDI.ST, new[]
            {
                Segment("ISA", "00", "          ", "00", "          ", E(isa, 7), E(isa, 8), E(isa, 5), E(isa, 6), now.ToString("yyMMdd"), now.ToString("HHmm"),
                    "^", "00501", control, "0", E(isa, 15), CreateEDI.SS),
                Segment("GS", "FA", E(gs, 3), E(gs, 2), now.ToString("yyyyMMdd"), now.ToString("HHmm"), control, "X", "005010X231A1")
            }.Concat(body).Concat(new[] { Segment("GE", 1, control), Segment("IEA", 1, control) })) + CreateEDI.ST;
        }

        /// <summary>The segments of the file, each its ID and its elements; null, with the reason logged, when it can't be read.</summary>
        private static List<string[]> Segments(string fileName)
        {
            var segments = new List<string[]>();
            var parser = new ParserBase();
            parser.OnSegmentReadArray += (sender, e) => segments.Add(new[] { e.Segment }.Concat(e.Elements.Select(element => element.DataAsString)).ToArray());
            try
            {
                parser.Parse(fileName);
                return segments;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ApplicationException)
            {
                LogUtil.Current.ErrorMessage(e);
                return null;
            }
        }

        /// <summary>Element n of the segment (0 is its ID); "" past its end. ComplianceCheck reads with it too.</summary>
        internal static string E(string[] segment, int n) => n < segment.Length ? segment[n] : "";

        /// <summary>What is wrong with an SE segment: SE01 must count the segments from ST to SE, SE02 repeat ST02.</summary>
        internal static IEnumerable<string> SEFaults(string[] se, int segments, string st02)
        {
            if (E(se, 1) != segments.ToString()) yield return "SE01 is not the number of segments " + segments;
            if (E(se, 2) != st02) yield return "SE02 is not ST02 " + st02;
        }

        private static string Result(string code) =>
            code == "A" ? "accepted" : code == "E" ? "accepted with errors" : code == "P" ? "partially accepted" : "rejected (" + code + ")";
    }
}
