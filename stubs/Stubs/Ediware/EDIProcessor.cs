// Stand-in for the maker's Ediware.EDIProcessor: base of the transaction handlers; runs ParserBase over a file, keeps the envelope and checks the transaction set.
using System;
using System.IO;
using System.Linq;
using HIPAAUtilities;

namespace Ediware
{
    /// <summary>
    /// Base of a transaction-set handler. Parse reads the file and hands every segment to
    /// Parser_OnSegmentReadArray, after storing ISA, GS and ST in ISA_Array, GS_Array and ST_Array
    /// (index 0 = segment ID). A transaction set of another type is logged, marks the file as
    /// having errors and ends the parse. FinishParsing is raised once when the parse ends without
    /// an exception.
    /// </summary>
    public abstract class EDIProcessor
    {
        private readonly string _transactionSetId;
        private string _fileName;

        protected LogUtil log;
        protected ParserBase parser = new ParserBase();
        protected string[] ISA_Array = new string[0];
        protected string[] GS_Array = new string[0];
        protected string[] ST_Array = new string[0];

        protected EDIProcessor(string transactionSetId, LogUtil log)
        {
            _transactionSetId = transactionSetId;
            this.log = log;
            parser.OnSegmentReadArray += ReadSegment;
        }

        /// <summary>
        /// The component separator (ISA16) as a one-character string.
        /// </summary>
        protected string ParserSubElementSeparator
        {
            get { return parser.SubElementSeparator.ToString(); }
        }

        public bool Stop { get; set; }
        public bool ErrorsInFile { get; private set; }
        public int PercentDone
        {
            get { return parser.PercentDone; }
        }
        /// <summary>
        /// Interchange sender ID (ISA06, trimmed).
        /// </summary>
        public string TraidingPartnerID => ISA_Array.Length > 6 ? ISA_Array[6].Trim() : "";
        /// <summary>
        /// Version of the functional group (GS08).
        /// </summary>
        public string EdiVersion => GS_Array.Length > 8 ? GS_Array[8] : "";
        /// <summary>
        /// Claim limit for the handler; 0 or less means no limit.
        /// </summary>
        public int MaxClaimsQuantity { get; set; }

        public event EventHandler FinishParsing;
        public event EventHandler MaxClaimQuantityExceeded;

        public void Parse(string fileName)
        {
            _fileName = fileName;
            parser.Parse(fileName);
            FinishParsing?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e);

        protected void OnMaxClaimQuantityExceeded(EventArgs e)
        {
            MaxClaimQuantityExceeded?.Invoke(this, e);
        }

        private void ReadSegment(object sender, SegmentReadArrayEventArgs e)
        {
            switch (e.Segment)
            {
                case "ISA":
                    ISA_Array = Data(e);
                    break;
                case "GS":
                    GS_Array = Data(e);
                    break;
                case "ST":
                    ST_Array = Data(e);
                    if (ST_Array.Length < 2 || ST_Array[1] != _transactionSetId)
                    {
                        log.ErrorMessage("Wrong type of file '" + Path.GetFileName(_fileName) + "': transaction set '" + (ST_Array.Length < 2 ? "" : ST_Array[1]) + "' instead of " + _transactionSetId + ".");
                        ErrorsInFile = true;
                        parser.Configuration.Stop = true;
                        return;
                    }
                    break;
            }
            Parser_OnSegmentReadArray(sender, e);
        }

        /// <summary>The segment ID followed by its elements.</summary>
        private static string[] Data(SegmentReadArrayEventArgs e) =>
            new[] { e.Segment }.Concat(e.Elements.Select(element => element.DataAsString)).ToArray();
    }
}
