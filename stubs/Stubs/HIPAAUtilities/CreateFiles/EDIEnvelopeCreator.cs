// Stand-in for the maker's HIPAAUtilities.CreateFiles envelope classes: GSSettings, SavedEnvelopeInReg, EDIEnvelope and EDIEnvelopeCreator (the ISA and GS of a created file).
using System;
using System.Linq;
using DynamicArrayNamespace;

namespace HIPAAUtilities.CreateFiles
{
    /// <summary>The functional group of a created file: GS01, the GS08 of each version and GS06.</summary>
    public class GSSettings
    {
        public GSSettings(string functionalID, string version5010, string version4010)
        {
            FunctionalID = functionalID;
            Version5010 = version5010;
            Version4010 = version4010;
        }

        public string FunctionalID { get; }
        public string Version5010 { get; }
        public string Version4010 { get; }
        /// <summary>The group control number; ISA13 is the same number, nine digits long.</summary>
        public string GS06 { get; set; }
    }

    /// <summary>
    /// The envelope saved in the settings "ISA" and "GS" (section CreateFiles): one segment each, as
    /// "ISA*00*...~". Their values are used where the company and the trading partner give none.
    /// </summary>
    public class SavedEnvelopeInReg
    {
        public SavedEnvelopeInReg(RegistryUtil reg)
        {
            ISA = reg.RegistryValue("ISA");
            GS = reg.RegistryValue("GS");
        }

        public string ISA { get; }
        public string GS { get; }
    }

    /// <summary>The ISA and GS segments of a file, with their terminators, and the date they carry.</summary>
    public class EDIEnvelope
    {
        public string ISA { get; set; }
        public string GS { get; set; }
        /// <summary>The ISA with its tag as attribute 1, so Field(n + 1) is ISAn.</summary>
        public DynamicArray ISASegment { get; set; }
        public DateTime DateToUse { get; set; }
    }

    public static class EDIEnvelopeCreator
    {
        /// <summary>
        /// Builds the envelope: the sender from the company (SenderIDQualifier, SenderID), the
        /// receiver from the trading partner's EDI number (qualifier ZZ), the rest from the saved
        /// envelope or the usual defaults; "00401" in the saved ISA12 gives a 4010 file, anything
        /// else 5010. False, with the reason logged, without a sender or a receiver.
        /// </summary>
        public static bool CreateEnvelope(LogUtil log, SavedEnvelopeInReg saved, TradingPartnerUtility tp, CompanySetup company,
            DateTime date, GSSettings gs, out EDIEnvelope env)
        {
            env = null;
            string[] isa = { "ISA", "00", "", "00", "", "ZZ", "", "ZZ", "", "", "", "", "00501", "", "0", "P", "" };
            string[] savedIsa = Elements(saved.ISA);
            for (int i = 1; i < isa.Length && i < savedIsa.Length; i++)
                if (savedIsa[i] != "") isa[i] = savedIsa[i];
            if (!string.IsNullOrEmpty(company?.SenderID))
            {
                isa[5] = company.SenderIDQualifier == "" ? "ZZ" : company.SenderIDQualifier;
                isa[6] = company.SenderID;
            }
            if (!string.IsNullOrEmpty(tp?.EdiIdentification.EDINo))
            {
                isa[7] = "ZZ";
                isa[8] = tp.EdiIdentification.EDINo;
            }
            if (isa[6] == "" || isa[8] == "")
            {
                log.ErrorMessage("The envelope needs a sender ID (company setup or the saved ISA) and a receiver ID (trading partner or the saved ISA).");
                return false;
            }
            bool v4010 = isa[12] == "00401";
            string control = string.IsNullOrEmpty(gs.GS06) ? CreateUtil.CreateTickId().TrimStart('0') : gs.GS06;
            string[] savedGs = Elements(saved.GS);
            string[] gsElements =
            {
                "GS", gs.FunctionalID, savedGs.Length > 2 && savedGs[2] != "" ? savedGs[2] : isa[6], savedGs.Length > 3 && savedGs[3] != "" ? savedGs[3] : isa[8],
                date.ToString("yyyyMMdd"), date.ToString("HHmm"), control, "X", v4010 ? gs.Version4010 : gs.Version5010
            };
            isa[2] = isa[2].PadRight(10);
            isa[4] = isa[4].PadRight(10);
            isa[6] = isa[6].PadRight(15);
            isa[8] = isa[8].PadRight(15);
            isa[9] = date.ToString("yyMMdd");
            isa[10] = date.ToString("HHmm");
            isa[11] = v4010 ? "U" : "^";
            isa[13] = control.PadLeft(9, '0');
            isa[16] = CreateEDI.SS;
            env = new EDIEnvelope
            {
                ISA = string.Join(CreateEDI.ES, isa) + CreateEDI.ST,
                GS = string.Join(CreateEDI.ES, gsElements) + CreateEDI.ST,
                ISASegment = new DynamicArray(string.Join(DynamicArray.Marks[0].ToString(), isa)),
                DateToUse = date
            };
            return true;
        }

        private static string[] Elements(string segment) => segment.Trim().TrimEnd(CreateEDI.ChST).Split(CreateEDI.ChES).Select(e => e.Trim()).ToArray();
    }
}
