// Stand-in for the maker's HIPAAUtilities.OdsWriter: writes an OpenDocument spreadsheet (kept beside Ods835 because it takes the program's CellFormat).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using HIPAAClaimPaymentMaster.Classes;

namespace HIPAAUtilities
{
    /// <summary>
    /// Collects rows in memory and saves them as an .ods file: a zip holding mimetype, content.xml,
    /// styles.xml, meta.xml and META-INF/manifest.xml. With several sheets, the six section flags
    /// of a row (payment, paid claim, claim line, claim level, provider level and line level
    /// adjustment) choose its sheet; otherwise, or with no flag set, the row goes to the first sheet.
    /// </summary>
    public class OdsWriter
    {
        private const string MimeType = "application/vnd.oasis.opendocument.spreadsheet";

        private static readonly XNamespace Office = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
        private static readonly XNamespace Table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
        private static readonly XNamespace Text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
        private static readonly XNamespace Style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
        private static readonly XNamespace Fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        private static readonly XNamespace Meta = "urn:oasis:names:tc:opendocument:xmlns:meta:1.0";
        private static readonly XNamespace Dc = "http://purl.org/dc/elements/1.1/";
        private static readonly XNamespace Manifest = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";

        private static readonly string[] SectionSheets =
            { "Payment", "Paid Claim", "Claim Line", "Claim Level Adjustment", "Provider Level Adjustment", "Line Level Adjustment" };

        private readonly List<XElement> _sheets = new List<XElement>();
        private string _fileName;
        private string _recordCount;

        /// <summary>
        /// Starts an empty document: six sheets named after the sections, or one "Claim Payment" sheet.
        /// </summary>
        public void OpenOdsFile(bool isMultiSheet)
        {
            _sheets.Clear();
            foreach (string name in isMultiSheet ? SectionSheets : new[] { "Claim Payment" })
            {
                _sheets.Add(new XElement(Table + "table", new XAttribute(Table + "name", name)));
            }
        }

        /// <summary>
        /// Appends a row of text cells; a null value leaves its cell empty. With mergeCells, a cell
        /// spans its ColumnsSpanned columns. Header cells are bold and centred.
        /// </summary>
        public void SaveRow(RowValue[] values, bool mergeCells, CellFormat format, bool isMultiSheet, params bool[] sections)
        {
            XElement row = new XElement(Table + "table-row");
            foreach (RowValue value in values ?? new RowValue[0])
            {
                XElement cell = new XElement(Table + "table-cell");
                if (format == CellFormat.Header)
                {
                    cell.Add(new XAttribute(Table + "style-name", "Header"));
                }
                if (!string.IsNullOrEmpty(value.Value))
                {
                    cell.Add(new XAttribute(Office + "value-type", "string"), new XElement(Text + "p", value.Value));
                }
                row.Add(cell);
                if (mergeCells && value.ColumnsSpanned > 1)
                {
                    cell.Add(new XAttribute(Table + "number-columns-spanned", value.ColumnsSpanned));
                    for (int i = 1; i < value.ColumnsSpanned; i++)
                    {
                        row.Add(new XElement(Table + "covered-table-cell"));
                    }
                }
            }
            SheetOf(isMultiSheet, sections).Add(row);
        }

        /// <summary>
        /// Appends an empty row to the sheet that the flags choose.
        /// </summary>
        public void AddBlankRow(bool isMultiSheet, params bool[] sections)
        {
            SheetOf(isMultiSheet, sections).Add(new XElement(Table + "table-row", new XElement(Table + "table-cell")));
        }

        /// <summary>
        /// Kept in the document's properties: the title and a "RecordCount" property.
        /// </summary>
        public void SaveFileNameAndRecordCount(string fileName, string recordCount)
        {
            _fileName = fileName;
            _recordCount = recordCount;
        }

        /// <summary>
        /// Writes the document to the file, replacing one that is there.
        /// </summary>
        public void SaveOdsFile(string fileName)
        {
            XAttribute version = new XAttribute(Office + "version", "1.2");
            XElement content = new XElement(Office + "document-content", Prefixes(), version,
                new XElement(Office + "body", new XElement(Office + "spreadsheet", _sheets)));
            XElement styles = new XElement(Office + "document-styles", Prefixes(), version,
                new XElement(Office + "styles",
                    new XElement(Style + "style", new XAttribute(Style + "name", "Header"), new XAttribute(Style + "family", "table-cell"),
                        new XElement(Style + "paragraph-properties", new XAttribute(Fo + "text-align", "center")),
                        new XElement(Style + "text-properties", new XAttribute(Fo + "font-weight", "bold")))));
            XElement meta = new XElement(Office + "document-meta", Prefixes(), version,
                new XElement(Office + "meta",
                    _fileName == null ? null : new XElement(Dc + "title", _fileName),
                    _recordCount == null ? null : new XElement(Meta + "user-defined", new XAttribute(Meta + "name", "RecordCount"), _recordCount)));
            XElement manifest = new XElement(Manifest + "manifest", new XAttribute(XNamespace.Xmlns + "manifest", Manifest),
                new XAttribute(Manifest + "version", "1.2"),
                FileEntry("/", MimeType), FileEntry("content.xml", "text/xml"), FileEntry("styles.xml", "text/xml"),
                FileEntry("meta.xml", "text/xml"));

            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                // The mimetype comes first, as the format asks (Mono's zip deflates it all the same,
                // which LibreOffice accepts).
                using (Stream entry = zip.CreateEntry("mimetype", CompressionLevel.NoCompression).Open())
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(MimeType);
                    entry.Write(bytes, 0, bytes.Length);
                }
                Write(zip, "content.xml", content);
                Write(zip, "styles.xml", styles);
                Write(zip, "meta.xml", meta);
                Write(zip, "META-INF/manifest.xml", manifest);
            }
        }

        private XElement SheetOf(bool isMultiSheet, bool[] sections)
        {
            int section = Array.IndexOf(sections, true);
            return _sheets[isMultiSheet && section > 0 ? section : 0];
        }

        private static object[] Prefixes() => new object[]
        {
            new XAttribute(XNamespace.Xmlns + "office", Office), new XAttribute(XNamespace.Xmlns + "table", Table),
            new XAttribute(XNamespace.Xmlns + "text", Text), new XAttribute(XNamespace.Xmlns + "style", Style),
            new XAttribute(XNamespace.Xmlns + "fo", Fo), new XAttribute(XNamespace.Xmlns + "meta", Meta),
            new XAttribute(XNamespace.Xmlns + "dc", Dc)
        };

        private static XElement FileEntry(string path, string mediaType) =>
            new XElement(Manifest + "file-entry", new XAttribute(Manifest + "full-path", path), new XAttribute(Manifest + "media-type", mediaType));

        private static void Write(ZipArchive zip, string name, XElement root)
        {
            using (Stream entry = zip.CreateEntry(name).Open())
            using (XmlWriter writer = XmlWriter.Create(entry, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                new XDocument(root).Save(writer);
            }
        }
    }
}
