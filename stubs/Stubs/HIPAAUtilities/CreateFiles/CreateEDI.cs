// Stand-in for the maker's HIPAAUtilities.CreateFiles writer base: CreateEDI (the X12 separators), Transaction and EDIVersion.
using System.Text;

namespace HIPAAUtilities.CreateFiles
{
    /// <summary>
    /// Base of the programs' X12 writers: the separators they write with. EDIEnvelopeCreator builds
    /// its ISA and GS segments with the same ones.
    /// </summary>
    public class CreateEDI
    {
        /// <summary>Element separator.</summary>
        public const string ES = "*";
        /// <summary>Component (sub-element) separator, ISA16.</summary>
        public const string SS = ":";
        /// <summary>Segment terminator.</summary>
        public const string ST = "~";
        public const char ChES = '*';
        public const char ChST = '~';
    }

    /// <summary>One finished transaction set (ST to SE) kept until the interchange is wrapped up.</summary>
    public class Transaction
    {
        public string Version { get; set; }
        public StringBuilder StringValue { get; set; }
    }

    /// <summary>
    /// The X12 version a file is written in. The VERSION_ names are the same values as the
    /// Version names, so either spelling selects the same rules.
    /// </summary>
    public enum EDIVersion
    {
        VersionNull,
        Version400,
        Version501,
        VERSION_4010 = Version400,
        VERSION_5010 = Version501
    }
}
