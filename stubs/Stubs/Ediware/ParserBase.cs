// Stand-in for the maker's Ediware X12 parser: reads an X12 file, takes its separators from ISA and raises one event per segment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Ediware
{
    /// <summary>
    /// Reads an X12 interchange segment by segment. The element separator, component separator
    /// and segment terminator are taken from the ISA segment; composites are not split.
    /// </summary>
    public class ParserBase
    {
        /// <summary>
        /// One data element of a segment, as written in the file (components still joined by
        /// the component separator).
        /// </summary>
        public class etElement
        {
            public etElement(string data)
            {
                DataAsString = data;
            }

            public string DataAsString { get; }
        }

        /// <summary>
        /// Run-time settings; Stop ends the reading after the current segment.
        /// </summary>
        public class ParserConfiguration
        {
            public bool Stop { get; set; }
        }

        public ParserConfiguration Configuration { get; } = new ParserConfiguration();

        public char ElementSeparator { get; private set; }
        public char SubElementSeparator { get; private set; }
        public char SegmentTerminator { get; private set; }
        public int PercentDone { get; private set; }

        /// <summary>
        /// Raised for every segment in file order, envelope segments included.
        /// </summary>
        public event EventHandler<SegmentReadArrayEventArgs> OnSegmentReadArray;

        /// <summary>
        /// Reads the whole file; returns when all segments are dispatched or Configuration.Stop is
        /// set. A file without a complete ISA, or one that does not end with IEA (cut off), throws
        /// ApplicationException before any segment is dispatched.
        /// </summary>
        public void Parse(string fileName)
        {
            string text = File.ReadAllText(fileName, Encoding.GetEncoding("iso-8859-1"));
            int start = text.IndexOf("ISA", StringComparison.Ordinal);
            int isa16 = start >= 0 && start + 3 < text.Length ? start : -1;
            // ISA16, the component separator, follows the 16th element separator; the segment
            // terminator comes right after it.
            for (int i = 0; i < 16 && isa16 >= 0; i++)
            {
                isa16 = text.IndexOf(text[start + 3], isa16 + 1);
            }
            if (isa16 < 0 || isa16 + 2 >= text.Length)
            {
                throw new ApplicationException("File '" + Path.GetFileName(fileName) + "' is not an X12 file: it has no complete ISA segment.");
            }
            ElementSeparator = text[start + 3];
            SubElementSeparator = text[isa16 + 1];
            SegmentTerminator = text[isa16 + 2];

            string[] segments = text.Substring(start).Split(SegmentTerminator);
            int last = segments.Length - 1;
            if (segments[last].Trim().Length > 0 || !segments[last - 1].Trim().StartsWith("IEA" + ElementSeparator))
            {
                throw new ApplicationException("File '" + Path.GetFileName(fileName) + "' is incomplete: it does not end with an IEA segment.");
            }

            long done = start;
            for (int i = 0; i < last && !Configuration.Stop; i++)
            {
                done += segments[i].Length + 1;
                string segment = segments[i].Trim('\r', '\n');
                if (segment.Length == 0)
                {
                    continue;
                }
                string[] parts = segment.Split(ElementSeparator);
                PercentDone = (int)(done * 100 / text.Length);
                OnSegmentReadArray?.Invoke(this, new SegmentReadArrayEventArgs(parts[0], parts.Skip(1).Select(p => new etElement(p)).ToList()));
            }
        }
    }

    /// <summary>
    /// One segment: its ID and its elements (Elements[0] is element 01; the ID is not included).
    /// </summary>
    public class SegmentReadArrayEventArgs : EventArgs
    {
        public SegmentReadArrayEventArgs(string segment, List<ParserBase.etElement> elements)
        {
            Segment = segment;
            Elements = elements;
        }

        public string Segment { get; }
        public List<ParserBase.etElement> Elements { get; }
    }
}
