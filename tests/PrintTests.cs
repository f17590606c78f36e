using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Print;
using Xunit;
using static Tests.Samples;

namespace Tests
{
    /// <summary>
    /// The remittance pages of Data/835/sample.835 (two payments: claims PCN1001 and PCN1002, then
    /// PCN2001) written as image files with their index file by Commands835's image job, as the
    /// command line runs it; the index table on the SQL Server stand-in.
    /// </summary>
    public class PrintTests : IClassFixture<SqlServerFixture>
    {
        private static readonly string Out = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintOut");
        private static readonly string Images = Path.Combine(Out, "images");
        private static readonly string Index = Path.Combine(Out, "index");

        private readonly Registry835 _reg = Registry835.GetRegistryWrapper();
        private readonly SqlServerFixture _server;

        public PrintTests(SqlServerFixture server)
        {
            _server = server;
            if (Directory.Exists(Out)) Directory.Delete(Out, true);
            new Dictionaries835();
            UseImages(Images);
            _reg["CreateImageInfoFile"] = "True";
            _reg["ImageInfoDir"] = Index;
            _reg["ImageIndex"] = string.Join(Convert.ToChar(254).ToString(), "EDIFilename", "ImageFilename", "ClaimNo", "PayorName", "AmountPaid");
            _reg["PrinterName"] = null;
            // The sample stays where it is.
            _reg["ProcessedFiles"] = null;
        }

        /// <summary>Runs the image job (or the print job) on the sample as the command line does; returns the log of the run.</summary>
        private static string Run(bool print = false, string file = "sample.835")
        {
            var cmd = new Commands835 { Path = Sample(file), NeedToCreateImage = !print, NeedToPrintForm = print };
            Assert.True(cmd.Initialize());
            cmd.Execute();
            return Log835.GetLog().ItemLogStringValue();
        }

        private static string[] ImageNames() => Directory.GetFiles(Images).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        private static string[] IndexLines() => File.ReadAllLines(Path.Combine(Index, "sample_ImageInfo.txt"));

        private static string IndexLine(string image, string claim, string paid) =>
            string.Join("\t", "sample.835", Path.Combine(Images, image), claim, "ACME HEALTH PLAN", paid);

        [Fact]
        public void EachPaymentBecomesOneImageNamedAfterItsFirstClaimWithAnIndexLineAndRowPerClaim()
        {
            _server.Execute("CREATE TABLE ImageIndex (ID int IDENTITY(1,1) PRIMARY KEY, EDIFilename nvarchar(50), " +
                "ImageFilename nvarchar(400), ClaimNo nvarchar(50), PayorName nvarchar(60), AmountPaid decimal(12,2))");
            _reg["WriteImageInfoRecord"] = "True";
            _reg["ImageIndexTable"] = "ImageIndex";
            _reg["ImageIndexType"] = "SQL Server";
            _reg["ImageIndexDSN"] = _server.Server;
            _reg["ImageIndexDatabase"] = SqlServerFixture.Database;
            _reg["ImageIndexUsername"] = SqlServerFixture.User;
            _reg["ImageIndexPassword"] = SqlServerFixture.Password;

            Run();

            Assert.Equal(new[] { "PCN1001.png", "PCN2001.png" }, ImageNames());
            // Letter pages at 200 dpi, one below the other: the first payment takes two.
            using (var image = new Bitmap(Path.Combine(Images, "PCN1001.png")))
                Assert.Equal(new Size(1700, 2 * 2200), image.Size);
            using (var image = new Bitmap(Path.Combine(Images, "PCN2001.png")))
                Assert.Equal(new Size(1700, 2200), image.Size);
            Assert.Equal(new[]
            {
                IndexLine("PCN1001.png", "PCN1001", "640.00"),
                IndexLine("PCN1001.png", "PCN1002", "480.00"),
                IndexLine("PCN2001.png", "PCN2001", "210.00")
            }, IndexLines());
            Assert.Equal(new[] { "PCN1001.png|PCN1001|640.00", "PCN1001.png|PCN1002|480.00", "PCN2001.png|PCN2001|210.00" },
                _server.Rows("SELECT ImageFilename, ClaimNo, AmountPaid FROM ImageIndex ORDER BY ID").Rows.Cast<DataRow>().Select(r => Path.GetFileName((string)r[0]) + "|" + r[1] + "|" + ((decimal)r[2]).ToString("0.00")));
        }

        [Fact]
        public void SingleClaimModeGivesEachClaimItsImageAndAnotherRunNewNames()
        {
            _reg["DisplayMode"] = "SingleClaim";
            Run();
            Run();

            Assert.Equal(new[] { "PCN1001.png", "PCN1001_1.png", "PCN1002.png", "PCN1002_1.png", "PCN2001.png", "PCN2001_1.png" }, ImageNames());
            Assert.Equal(IndexLine("PCN1002.png", "PCN1002", "480.00"), IndexLines()[1]);
            Assert.Equal(IndexLine("PCN1002_1.png", "PCN1002", "480.00"), IndexLines()[4]);
        }

        [Fact]
        public void TheSecondFormStyleNamesAndIndexesItsImagesToo()
        {
            _reg["FormStyle"] = "False";
            _reg["ImageFolder"] = StandardImagePathProvider.SameAsClaimFile;
            _reg["ImageFormat"] = "JPEG";
            Run();

            string folder = Path.Combine(Images, "sample");
            Assert.Equal(new[] { "PCN1001.jpeg", "PCN2001.jpeg" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(new[] { "PCN1001", "PCN1002", "PCN2001" }, IndexLines().Select(line => line.Split('\t')[2]));
            Assert.Equal(Path.Combine(folder, "PCN1001.jpeg"), IndexLines()[1].Split('\t')[1]);
        }

        /// <summary>NC-501 has two MIA remark codes and a line with two supplemental amounts and quantities, NC-502 two MOA remark codes.</summary>
        [Fact]
        public void ClaimsWithSeveralRemarkCodesOrLineAmountsGetTheirImage()
        {
            LogUtil.ErrorsHappened = false;
            _reg["FormStyle"] = "False";
            Run(file: "claim-variants.835");

            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());
            Assert.Equal(new[] { "NC-501.png" }, ImageNames());
        }

        /// <summary>
        /// LONG-1's four service lines of eight adjustments each take four pages: each line that
        /// runs past a page goes on with the rest of its table on the next.
        /// </summary>
        [Fact]
        public void ServiceLinesThatRunPastAPageGoOnWithTheirRestOnTheNext()
        {
            _reg["FormStyle"] = "False";
            Run(file: "long-lines.835");

            using (var image = new Bitmap(Path.Combine(Images, "LONG-1.png")))
                Assert.Equal(new Size(1700, 4 * 2200), image.Size);
        }

        /// <summary>A table that runs past the page stops at its end and goes on from the next row on the next page.</summary>
        [Fact]
        public void ATableStopsAtTheEndOfThePageAndGoesOnWhereItStopped()
        {
            var table = new DataTable();
            table.Columns.Add("Reason");
            for (int i = 1; i <= 5; i++) table.Rows.Add("Row " + i);
            using (var bitmap = new Bitmap(100, 100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                var printer = new HipaaGraphics(graphics);
                float x = PrintingExtensions.StartOfTheLine, y = 240f;
                PrintingExtensions.CurrentSubItem = 0;

                // At y 240 there is room for the header and one row.
                Assert.False(printer.DrawTable(table, new List<float> { 196 }, ref x, ref y));
                Assert.Equal(1, PrintingExtensions.CurrentSubItem);
                y = PrintingExtensions.StartOfThePage;
                Assert.True(printer.DrawTable(table, new List<float> { 196 }, ref x, ref y));
                Assert.Equal(PrintingExtensions.StartOfThePage + 50f, y);
            }
        }

        [Fact]
        public void SettingsThatCantBeUsedStopTheFileBeforeItIsParsed()
        {
            const string stopped = "Errors while set type of printing. File processing stopped.";
            _reg["ImageFormat"] = "PDF";
            Assert.Contains("Image format 'PDF' is not supported.", Run());
            Assert.Contains(stopped, Log835.GetLog().ItemLogStringValue());
            _reg["ImageFormat"] = "PNG";
            _reg["ImageFilesDir"] = null;
            Assert.Contains("Directory for image files is not set!", Run());
            _reg["PrinterName"] = "No Such Printer";
            string log = Run(print: true);
            Assert.Contains("Printer 'No Such Printer' is not available.", log);
            Assert.Contains(stopped, log);
            Assert.DoesNotContain("claims have been", log);
            Assert.False(Directory.Exists(Images));
        }
    }
}
