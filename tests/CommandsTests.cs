/*
 * Runs Commands835 against the SqlServerFixture database and a scratch folder under the test
 * output directory, the way the command line and autoprocess drive it. Each test sets Registry835
 * and autoprocess options, copies sample 835 files into a folder, and starts a run through
 * Commands835 or EdiExchange. It then checks the database rows, images, spreadsheets, the 999
 * response and where the input files ended up. The constructor empties the folders and the log and
 * sets processed files to be moved. Other registry values keep whatever earlier tests wrote, so
 * each test sets the ones it depends on.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using EDI_Exchange.Classes;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;
using static Tests.Samples;

namespace Tests
{
    /// <summary>
    /// Commands835 created and driven the way Program's command line drives it: a file or folder
    /// with the database, image and spreadsheet choices, autoprocess with the saved options, the
    /// SOAP forms, and the runs that are refused before any file.
    /// </summary>
    public class CommandsTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// Every path below sits inside this folder, so deleting it in the constructor removes
        /// everything an earlier test left behind.
        /// </summary>
        private static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Commands");
        private static readonly string In = Path.Combine(Dir, "in");
        private static readonly string Processed = Path.Combine(Dir, "processed");
        private static readonly string Images = Path.Combine(Dir, "images");

        private readonly SqlServerFixture _server;
        private readonly Registry835 _reg = Registry835.GetRegistryWrapper();
        /// <summary>
        /// A separate key from _reg; AutoprocessInbox and AutoprocessFile take their ExportToDb,
        /// PrintForm and CreateImage choices from it.
        /// </summary>
        private readonly RegistryWrapper _autoprocess = new RegistryWrapper(@"Software\EDI Exchange\Autoprocess");

        public CommandsTests(SqlServerFixture server)
        {
            _server = server;
            // The connection, the table names and the exported columns of the database tests.
            DatabaseTests.UseStandIn(server);
            server.CreateTablesOnce();
            // Only In is recreated, and Processed and Images are not, so a test can assert that a
            // run never created them.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(In);
            UseImages(Images);
            // With Move and this folder, a run that succeeds leaves In empty and the input files
            // in Processed.
            _reg["ProcessedFiles"] = "Move";
            _reg["ProcessedFilesDir"] = Processed;
            // Starts a fresh log item so Log holds only this test's messages; the last test
            // compares the whole log line by line.
            LogUtil.NewLogItem();
        }

        /// <summary>
        /// Gives an empty array for a missing folder, so absent and empty folders compare the same,
        /// and sorts the names so the comparison does not depend on directory order.
        /// </summary>
        private static string[] Names(string folder) =>
            Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];

        /// <summary>
        /// Joins the columns of each row with "|", so a row of EDIFileName and CheckNumber reads as
        /// "sample.835|0012345678".
        /// </summary>
        private string[] Column(string query) =>
            _server.Rows(query).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();

        private static string Log => Log835.GetLog().ItemLogStringValue();

        [Fact]
        public void AFolderWithDatabaseAndImagesGivesRowsAndImagesForEachFileAndMovesThem()
        {
            Copy("sample.835", In);
            Copy("second-pipe-newline.835", In);
            var cmd = new Commands835 { Path = In };
            cmd._StartDateTime = DateTime.Now;
            cmd.NeedToExportToDb = true;
            cmd.NeedToCreateImage = true;

            Assert.True(cmd.Initialize());
            cmd.Execute();

            // Three payments come out in ID order: two from sample.835 and one from the second
            // file.
            Assert.Equal(new[] { "sample.835|0012345678", "sample.835|CHK556677", "second-pipe-newline.835|EFT20240405" },
                Column("SELECT EDIFileName, CheckNumber FROM EDI_ClaimPayment WHERE EDIFileName IN ('sample.835', 'second-pipe-newline.835') ORDER BY ID"));
            Assert.Equal(new[] { "PCN1001", "PCN1002", "PCN2001", "NC-501", "NC-502" },
                Column("SELECT c.ClaimID FROM EDI_PaidClaims c JOIN EDI_ClaimPayment p ON p.ID = c.PaymentID WHERE p.EDIFileName IN ('sample.835', 'second-pipe-newline.835') ORDER BY c.ID"));
            // Five claims give three images, one per payment, named after its first claim: PCN1001
            // and PCN2001 from the first file and NC-501 from the second.
            Assert.Equal(new[] { "NC-501.png", "PCN1001.png", "PCN2001.png" }, Names(Images));
            Assert.Empty(Names(In));
            Assert.Equal(new[] { "sample.835", "second-pipe-newline.835" }, Names(Processed));
        }

        [Fact]
        public void TheSpreadsheetRunOnAFolderSavesASpreadsheetForEachFileAndDeletesThem()
        {
            string sheets = Path.Combine(Dir, "sheets");
            _reg["SpreadsheetFile"] = sheets;
            _reg["SpreadsheetFormat"] = "csv";
            // The spreadsheet settings persist in the registry, so every one that this run reads
            // is set here.
            _reg["InSingleSheet"] = "S";
            _reg.SetFieldInArray("PaymentNodesFieldsExport", SpreadsheetTests.Fields("Trn", @"Trn\CheckNumber"));
            // Clearing the claim, line and adjustment field lists leaves only the transaction
            // group's CheckNumber, so each file's row can be matched as exact text.
            foreach (string name in new[] { "ClaimNodesFieldsExport", "ClaimLinesNodesFieldsExport", "ClaimLevelAdjustment", "ProviderLevelAdjustment", "LineLevelAdjustment" })
                _reg[name] = null;
            // Delete replaces the Move the constructor set, so Processed must never appear.
            _reg["ProcessedFiles"] = "Delete";
            Copy("sample.835", In);
            Copy("second-pipe-newline.835", In);

            var cmd = new Commands835 { Path = In, NeedToExportToExcel = true };
            cmd.Initialize();
            cmd.Execute();

            // The run writes one CSV per input file, named after that file.
            Assert.Equal(new[] { "sample.csv", "second-pipe-newline.csv" }, Names(sheets));
            Assert.Contains("1,0012345678,", File.ReadAllLines(Path.Combine(sheets, "sample.csv")));
            Assert.Contains("1,EFT20240405,", File.ReadAllLines(Path.Combine(sheets, "second-pipe-newline.csv")));
            Assert.Empty(Names(In));
            Assert.False(Directory.Exists(Processed));
        }

        [Fact]
        public void AutoprocessDoesWhatTheSavedOptionsSay()
        {
            // Autoprocess looks in the 835 subfolder of this inbox, which is why the sample is
            // copied one level deeper.
            new RegistryWrapper(@"Software\EDI Exchange")["InboxDir"] = Path.Combine(Dir, "inbox");
            string inbox = Path.Combine(Dir, "inbox", "835");
            Copy("sample.835", inbox, "auto.835");
            // With all three options cleared, the first run must refuse and leave the file where
            // it is.
            foreach (string name in new[] { "ExportToDb", "PrintForm", "CreateImage" })
                _autoprocess[name] = null;

            EdiExchange.AutoprocessInbox(DatabaseSettings.GetCommonDatabaseSettings(""), new Commands835());
            Assert.Contains("You have not set Autoprocess Options!", Log);
            Assert.Equal(new[] { "auto.835" }, Names(inbox));

            // ExportToDb is set to False explicitly, and only images are turned on. The run gives
            // the two images of sample.835, writes no payment row for auto.835 and moves the file
            // to Processed.
            _autoprocess["ExportToDb"] = "False";
            _autoprocess["CreateImage"] = "True";
            EdiExchange.AutoprocessInbox(DatabaseSettings.GetCommonDatabaseSettings(""), new Commands835());

            Assert.Equal(new[] { "PCN1001.png", "PCN2001.png" }, Names(Images));
            Assert.Empty(Column("SELECT ID FROM EDI_ClaimPayment WHERE EDIFileName = 'auto.835'"));
            Assert.Empty(Names(inbox));
            Assert.Equal(new[] { "auto.835" }, Names(Processed));
        }

        [Fact]
        public void SoapProcessesTheFileAndAnswersWithAnAcknowledgment()
        {
            // cmd2 asks only for a response, so the image asserted below has to come from this
            // saved autoprocess option.
            _autoprocess["CreateImage"] = "True";
            string outbox = Path.Combine(Dir, "outbox");
            // The acknowledgment is written to this outbox under the input name with a .999
            // extension.
            _reg["OutboxDir"] = outbox;
            string file = Copy("second-pipe-newline.835", In, "soap.835");

            var cmd2 = new Commands835 { Path = file, NeedToCreateResponse = true };
            EdiExchange.AutoprocessFile(cmd2, file, "", false);

            Assert.Equal(new[] { "NC-501.png" }, Names(Images));
            Assert.Equal(new[] { "soap.835" }, Names(Processed));
            string response = File.ReadAllText(Path.Combine(outbox, "soap.999"));
            Assert.StartsWith("ISA*00*          *00*          *ZZ*NORTHCLINIC    *ZZ*LAKESIDEINS    *", response);
            Assert.Contains("~ST*999*0001*005010X231A1~AK1*HP*202*004010X091A1~AK2*835*0001~IK5*A~AK9*A*1*1*1~SE*6*0001~", response);
        }

        [Fact]
        public void RunsThatCantStartAreRefusedBeforeAnyFile()
        {
            string file = Copy("sample.835", In);
            var cmd = new Commands835 { Path = file, NeedToPrintForm = true };
            // An unknown printer name makes SelectPrinter return false without writing to the log;
            // the log below holds exactly three lines.
            Assert.False(cmd.SelectPrinter("No Such Printer"));

            // No action flag is set, which gives the first logged error.
            Assert.False(new Commands835 { Path = file }.Initialize());
            // A path that does not exist gives the second error.
            Assert.False(new Commands835 { Path = Path.Combine(Dir, "missing.835"), NeedToCreateImage = true }.Initialize());
            // Processed files are still set to Move, so clearing their folder gives the third
            // error even though the file exists.
            _reg["ProcessedFilesDir"] = null;
            Assert.False(new Commands835 { Path = file, NeedToCreateImage = true }.Initialize());

            // The exact lines in order: any extra message, or a refusal logged in another order,
            // fails here.
            Assert.Equal(new[]
            {
                "Error: No action is selected for file or directory!",
                "Error: File or directory '" + Path.Combine(Dir, "missing.835") + "' is not found!",
                "Error: The directory for processed files is not set!"
            }, Log.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // None of the refused runs touched the input file or created the image folder.
            Assert.Equal(new[] { "sample.835" }, Names(In));
            Assert.False(Directory.Exists(Images));
        }
    }
}
