/*
 * End-to-end tests of the 835 spreadsheet export. Each test writes export settings into the
 * Registry835 wrapper and runs Commands835 on a sample file into a freshly emptied folder. It then
 * compares the written CSV, or the tables inside the ODS content.xml, with the expected rows. The
 * constructor runs before every test to clear the output folder and start a new log item, so file
 * and log assertions see only that test's output. The remaining tests call
 * PrintExcel835.Initialize directly and check that it refuses, logs why and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The spreadsheet export of Data/835/sample.835, Commands835's spreadsheet job through
    /// PrintExcel835, with the settings that Frm835ExportSetup saves ("Group" and "Group\Field"
    /// entries, flat adjustment lists); PrintExcel835's own refusals.
    /// </summary>
    public class SpreadsheetTests
    {
        /// <summary>
        /// The long descriptions that the export writes in place of the procedure code qualifier
        /// and the adjustment group codes.
        /// </summary>
        private const string HC = "HC - Health Care Financing Administration Common Procedural Coding System (HCPCS) Codes";
        private const string CO = "Contractual Obligations";
        private const string PR = "Patient Responsibility";
        /// <summary>
        /// The OpenDocument table namespace, used to find sheets, rows and the sheet name attribute
        /// in content.xml.
        /// </summary>
        private static readonly XNamespace Table = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

        /// <summary>The ODS rows that are not blank, cells joined by commas (a covered cell is empty).</summary>
        private static readonly string[] OdsRows =
        {
            "Claim Payment", "Id,Financial,Trn", "Id,PaymentAmount,CheckNumber", "1,1110.00,0012345678", "2,210.00,CHK556677",
            "Paid Claims", "Id,PaymentId,Claim,", "Id,PaymentId,ClaimID,ClaimPaid",
            "Claim - 1,1,PCN1001,640.00", "Claim - 2,2,PCN1002,480.00", "Claim - 3,3,PCN2001,210.00",
            "Claim Line", "Id,ClaimID,Line,,", "Id,ClaimID,ProcedureCodeQual,ProcedureCode,ChargedAmount",
            "1,Claim - 1," + HC + ",99214,300.00", "2,Claim - 1," + HC + ",93000,500.00", "3,Claim - 2," + HC + ",99213,150.00",
            "4,Claim - 2," + HC + ",80053,400.00", "5,Claim - 3," + HC + ",97110,300.00",
            "Claim Level Adjustment", "Id,ClaimID,AdjustmentGroup,AdjustmentAmount", "1,Claim - 1," + CO + ",10.00",
            "Provider Level Adjustment", "Id,PaymentID,ProviderID,AdjustmentIdentifier,AdjustmentAmount",
            "Claim - 2,2,1234567893,INT0001,-5.00", "Claim - 2,2,1234567893,OVP0001,15.00",
            "Line Level Adjustment", "Id,LineID,AdjustmentGroup,AdjustmentAmount",
            "1,1," + CO + ",30.00", "2,1," + PR + ",20.00", "3,2," + CO + ",65.00", "4,2," + CO + ",5.00", "5,2," + PR + ",30.00",
            "6,4," + CO + ",50.00", "7,5," + CO + ",60.00", "8,5,Other Adjustments,30.00"
        };

        /// <summary>
        /// Output folder under the test binaries, shared by every test and deleted again before
        /// each one.
        /// </summary>
        private readonly string _dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spreadsheets");

        public SpreadsheetTests()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
            // Constructed and discarded, for its side effects only.
            new Dictionaries835();
            LogUtil.NewLogItem();
        }

        /// <summary>
        /// Builds a field list in DynamicArray form: one name per row, row indices from 1, column
        /// 1.
        /// </summary>
        internal static DynamicArray Fields(params string[] names)
        {
            var fields = new DynamicArray();
            // Row i holds names[i - 1], so Fields("A", "B") puts A at row 1 and B at row 2.
            for (int i = 1; i <= names.Length; i++) fields.Value(i, 1).StringValue = names[i - 1];
            return fields;
        }

        /// <summary>
        /// Writes every setting the export reads. With withFields false, all six field lists are
        /// cleared, which Initialize refuses.
        /// </summary>
        private Registry835 Settings(string format, string sheets, bool withFields)
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            reg["SpreadsheetFile"] = _dir;
            reg["SpreadsheetFormat"] = format;
            reg["InSingleSheet"] = sheets;
            // The sample stays where it is.
            reg["ProcessedFiles"] = null;
            // A bare group name such as "Financial" adds a group header over the fields that
            // follow it. "Group\Field" entries become columns. The adjustment lists are flat field
            // names.
            reg.SetFieldInArray("PaymentNodesFieldsExport", withFields ? Fields("Financial", @"Financial\PaymentAmount", "Trn", @"Trn\CheckNumber") : null);
            reg.SetFieldInArray("ClaimNodesFieldsExport", withFields ? Fields("Claim", @"Claim\ClaimID", @"Claim\ClaimPaid") : null);
            reg.SetFieldInArray("ClaimLinesNodesFieldsExport", withFields ? Fields("Line", @"Line\ProcedureCodeQual", @"Line\ProcedureCode", @"Line\ChargedAmount") : null);
            reg.SetFieldInArray("ClaimLevelAdjustment", withFields ? Fields("ClaimID", "AdjustmentGroup", "AdjustmentAmount") : null);
            reg.SetFieldInArray("ProviderLevelAdjustment", withFields ? Fields("PaymentID", "ProviderID", "AdjustmentIdentifier", "AdjustmentAmount") : null);
            reg.SetFieldInArray("LineLevelAdjustment", withFields ? Fields("LineID", "AdjustmentGroup", "AdjustmentAmount") : null);
            return reg;
        }

        /// <summary>
        /// Runs the spreadsheet job on the sample as the command line does, after change has altered the settings; returns
        /// the file written.
        /// </summary>
        private string Export(string format, string sheets, string sample = "sample.835", Action<Registry835> change = null)
        {
            // Settings come first so that change can override any of them, such as a field list,
            // before the run.
            Registry835 reg = Settings(format, sheets, true);
            change?.Invoke(reg);
            // The files already present are recorded so that the file this run writes can be told
            // apart, as with the second export in the CSV test.
            string[] before = Directory.Exists(_dir) ? Directory.GetFiles(_dir) : new string[0];
            var cmd = new Commands835 { Path = Samples.Sample(sample), NeedToExportToExcel = true };
            Assert.True(cmd.Initialize());
            cmd.Execute();
            // Single fails the test unless exactly one new file appeared.
            return Directory.GetFiles(_dir).Except(before).Single();
        }

        /// <summary>
        /// Maps each sheet name to its non-blank rows. A cell under a group header spanning several
        /// columns is a covered cell with no text, so it adds an empty field, as in
        /// "Id,PaymentId,Claim,".
        /// </summary>
        private static Dictionary<string, string[]> Sheets(string ods)
        {
            using (ZipArchive zip = ZipFile.OpenRead(ods))
            using (Stream content = zip.GetEntry("content.xml").Open())
                return XDocument.Load(content).Descendants(Table + "table").ToDictionary(t => (string)t.Attribute(Table + "name"),
                    t => t.Elements(Table + "table-row").Select(r => string.Join(",", r.Elements().Select(c => c.Value))).Where(r => r != "").ToArray());
        }

        [Fact]
        public void CsvHasARowPerPaymentClaimLineAndAdjustmentInTheChosenColumns()
        {
            string file = Export("csv", "S");

            // The output takes the sample's name with the extension of the chosen format.
            Assert.Equal(Path.Combine(_dir, "sample.csv"), file);
            // Every CSV line ends with a comma, and CSV has no group header rows. It also titles
            // the claim section "Paid Claim", where the ODS uses "Paid Claims".
            Assert.Equal(new[]
            {
                "Claim Payment", "Id,PaymentAmount,CheckNumber,", "1,1110.00,0012345678,", "2,210.00,CHK556677,",
                "Paid Claim", "Id,PaymentId,ClaimID,ClaimPaid,", "Claim - 1,1,PCN1001,640.00,", "Claim - 2,2,PCN1002,480.00,", "Claim - 3,3,PCN2001,210.00,",
                "Claim Line", "Id,ClaimID,ProcedureCodeQual,ProcedureCode,ChargedAmount,",
                "1,Claim - 1," + HC + ",99214,300.00,", "2,Claim - 1," + HC + ",93000,500.00,", "3,Claim - 2," + HC + ",99213,150.00,",
                "4,Claim - 2," + HC + ",80053,400.00,", "5,Claim - 3," + HC + ",97110,300.00,",
                "Claim Level Adjustment", "Id,ClaimID,AdjustmentGroup,AdjustmentAmount,", "1,Claim - 1," + CO + ",10.00,",
                "Provider Level Adjustment", "Id,PaymentID,ProviderID,AdjustmentIdentifier,AdjustmentAmount,",
                "Claim - 2,2,1234567893,INT0001,-5.00,", "Claim - 2,2,1234567893,OVP0001,15.00,",
                // Line 3 has no CAS: line 4's adjustment still follows, with its own LineID.
                "Line Level Adjustment", "Id,LineID,AdjustmentGroup,AdjustmentAmount,",
                "1,1," + CO + ",30.00,", "2,1," + PR + ",20.00,", "3,2," + CO + ",65.00,", "4,2," + CO + ",5.00,", "5,2," + PR + ",30.00,",
                "6,4," + CO + ",50.00,", "7,5," + CO + ",60.00,", "8,5,Other Adjustments,30.00,"
            }, File.ReadAllLines(file).Where(l => l != ""));
            // The log joins the folder and the file name with a backslash.
            Assert.Contains("The file '" + _dir + @"\sample.csv' has been created", Log835.GetLog().ItemLogStringValue());

            // A name that is taken gets a number.
            Assert.Equal(Path.Combine(_dir, "sample_1.csv"), Export("csv", "S"));
        }

        [Fact]
        public void CsvRowsFillEveryColumnOfTheirHeaderWithTheirOwnValues()
        {
            // NC-501 has two rendering provider IDs and no other reference, and its line a control
            // number, an allowed amount and a tax; NC-502 a medical record and an original reference
            // number and its line none of these. The claim level list has a "Group\Field" entry, and
            // the second provider adjustment no identifier.
            string[] rows = File.ReadAllLines(Export("csv", "S", "claim-variants.835", reg =>
            {
                // The claim list asks for the first rendering provider qualifier and ID, the
                // claim's position in the file, and two references that only NC-502 has.
                reg.SetFieldInArray("ClaimNodesFieldsExport", Fields("Claim", @"Claim\ClaimID", @"Claim\BlueCrossID", @"Claim\RendProvOtherIDQual1", @"Claim\RendProvOtherID1",
                    @"Claim\ClaimPositionInFile", @"Claim\MedicalRecordNum", @"Claim\OrigRefNo"));
                reg.SetFieldInArray("ClaimLinesNodesFieldsExport", Fields("Line", @"Line\ProcedureCode", @"Line\ProviderControlNo", @"Line\AllowedAmount", @"Line\Tax"));
                reg.SetFieldInArray("ClaimLevelAdjustment", Fields("ClaimID", @"Adjustment\AdjustmentGroup", "AdjustmentAmount"));
            }));
            // Worked row: NC-501, BC123, then G2 and PRV77 from the first rendering provider ID,
            // and position 1. MedicalRecordNum and OrigRefNo are empty, then comes the closing
            // comma.
            Assert.Contains("Claim - 1,1,NC-501,BC123,G2,PRV77,1,,,", rows);
            Assert.Contains("Claim - 2,2,NC-502,,,,2,MRN502,ORIG502,", rows);
            Assert.Contains("1,Claim - 1,99203,NC501-1,325.00,4.00,", rows);
            Assert.Contains("2,Claim - 2,36415,,,,", rows);
            Assert.Contains("1,Claim - 1," + PR + ",25.00,", rows);
            // A provider adjustment with no identifier keeps an empty cell, so the amount stays in
            // its own column.
            Assert.Equal(new[] { "Claim - 2,2,1669988776,ADJ77,-415.00,", "Claim - 2,2,1669988776,,10.00," }, rows.Where(r => r.Contains("1669988776")));
        }

        [Fact]
        public void OdsOnOneSheetHoldsEverySectionWithItsGroupHeaders()
        {
            string file = Export("ods", "S");

            Assert.Equal(Path.Combine(_dir, "sample.ods"), file);
            Dictionary<string, string[]> sheets = Sheets(file);
            // With "S", every section goes on one sheet, named after the first section.
            Assert.Equal(new[] { "Claim Payment" }, sheets.Keys);
            Assert.Equal(OdsRows, sheets["Claim Payment"]);
        }

        [Fact]
        public void OdsOnSixSheetsGivesEachSectionItsOwnSheet()
        {
            Dictionary<string, string[]> sheets = Sheets(Export("ods", "M"));

            // With "M", each section gets its own sheet. The sheet names differ from the section
            // titles in the first row of each sheet.
            Assert.Equal(new[] { "Payment", "Paid Claim", "Claim Line", "Claim Level Adjustment", "Provider Level Adjustment", "Line Level Adjustment" }, sheets.Keys);
            Assert.Equal(new[] { "Claim Payment", "Paid Claims", "Claim Line", "Claim Level Adjustment", "Provider Level Adjustment", "Line Level Adjustment" },
                sheets.Values.Select(rows => rows[0]));
            // Read in sheet order, the sheets' rows are exactly the single-sheet rows, so the
            // split changes only where rows go.
            Assert.Equal(OdsRows, sheets.Values.SelectMany(rows => rows));
        }

        [Fact]
        public void InitializeRefusesWithoutFolderFieldListsOrFormat()
        {
            // All field lists are cleared, so Initialize refuses with the field-setup error.
            Registry835 reg = Settings("ods", "S", false);
            Assert.False(new PrintExcel835 { ShortFileName = "sample.835" }.Initialize());

            // Fields are back, but the format is now null.
            Settings(null, "S", true);
            Assert.False(new PrintExcel835 { ShortFileName = "sample.835" }.Initialize());

            // reg is the wrapper from the first call, and clearing its folder setting gives the
            // third refusal.
            reg["SpreadsheetFile"] = null;
            Assert.False(new PrintExcel835 { ShortFileName = "sample.835" }.Initialize());

            // The log holds one line per refusal, in call order.
            Assert.Equal(new[]
            {
                "Error: You need to set up fields to be saved in the Spreadsheet file (menu item SpreadSheet -> SpreadSheet File Setup) !",
                "Error: You need to set up a format (XLS, XLSX or ODS) of the Spreadsheet file (menu item Setup -> SpreadSheet File Setup) !",
                "Error: You need to determine the directory where the Spreadsheet file will be saved!"
            }, Log835.GetLog().ItemLogStringValue().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // The constructor deleted the folder, and none of the refusals created it again.
            Assert.False(Directory.Exists(_dir));
        }

        [Fact]
        public void ExcelFormatsReportTheMissingExcelAndWriteNothing()
        {
            // Only CSV and ODS are produced by the runs above. This test expects the Excel formats
            // to be refused here.
            Settings("xlsx", "M", true);

            Assert.False(new PrintExcel835 { ShortFileName = "sample.835" }.Initialize());

            Assert.StartsWith("Error: ", Log835.GetLog().ItemLogStringValue());
            // The assertion expects the folder to exist but hold no file.
            Assert.Empty(Directory.GetFiles(_dir));
        }
    }
}
