/*
 * Builds 835 files with Create835Service from the payments that sample.835 and
 * second-pipe-newline.835 were exported into the fixture's tables, then parses them back with
 * Handler835 and compares claims. The constructor points the settings at the fixture and narrows
 * the payment fields. It clears the claim limit, makes a unique temp folder, resets the log and
 * error flag, and hands the two exports to CreateTablesOnce. The tests cover one output file,
 * splitting by MaxClaimCountPerFile, grouped creation from Frm835Main and command-line creation
 * with a company as sender. Dispose deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 835 files created by Create835Service from the payments that the two sample files left in the
    /// tables of the SQL Server stand-in, and read back through Handler835.
    /// </summary>
    public class Create835Tests : IClassFixture<SqlServerFixture>, IDisposable
    {
        /// <summary>
        /// Fixed envelope segments passed to CreateEdi; the tests compare them only as text.
        /// </summary>
        private const string ISA = "ISA*00*          *00*          *ZZ*PAYERSENDER    *ZZ*PROVRECEIVER   *240401*0900*^*00501*000000777*0*P*:~";
        private const string GS = "GS*HP*PAYERSENDER*PROVRECEIVER*20240401*0900*777*X*005010X221A1~";
        /// <summary>
        /// Selects every payment in the table, so all five claims of both samples go into the
        /// output.
        /// </summary>
        private const string AllPayments = "SELECT CheckNumber FROM EDI_ClaimPayment";
        private readonly SqlServerFixture _server;
        private readonly Registry835 _reg = Registry835.GetRegistryWrapper();
        /// <summary>
        /// A new GUID per test instance keeps each test's output files apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "create835-" + Guid.NewGuid().ToString("N"));

        public Create835Tests(SqlServerFixture server)
        {
            _server = server;
            DatabaseTests.UseStandIn(server);
            // The grouped creation maps the payment columns to ClaimPayment by name, so no renamed column.
            DatabaseTests.Fields("PaymentFields", "Payment", "CheckNumber", "PaymentAmount", "PayerName", "PayerID", "PayeeID");
            // Cleared so that nothing is split unless a test sets a limit.
            _reg["MaxClaimCountPerFile"] = null;
            Directory.CreateDirectory(_folder);
            LogUtil.NewLogItem();
            // Reset so that the asserts on ErrorsHappened see only errors from this test.
            LogUtil.ErrorsHappened = false;
            server.CreateTablesOnce(() =>
            {
                Assert.True(DatabaseTests.Export("sample.835"));
                Assert.True(DatabaseTests.Export("second-pipe-newline.835"));
            });
        }

        /// <summary>A path with the backslash before the name, as Create835Service takes the folder from it (MONO_IOMAP=all).</summary>
        private string PathOf(string name) => _folder + "\\" + name;

        /// <summary>
        /// Returns one DynamicArray per claim in file order, taken from mitemPayment on each
        /// ClaimIsReady. It fails the test if the parser flags errors in the file.
        /// </summary>
        private static List<DynamicArray> Parse(string file)
        {
            var claims = new List<DynamicArray>();
            var hndl = new Handler835();
            hndl.ClaimIsReady += (s, e) => claims.Add(hndl.mitemPayment);
            hndl.Parse(file);
            Assert.False(hndl.ErrorsInFile);
            return claims;
        }

        /// <summary>
        /// Normalizes amounts to two decimals with the invariant culture, so a raw "1110" and a
        /// stored "1110.00" both give "1110.00".
        /// </summary>
        private static string Amount(string value) => decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString("0.00");

        /// <summary>A claim as the database keeps it: CLP01-04, CAS, service lines with their CAS, PLB.</summary>
        private static string Summary(DynamicArray c)
        {
            // Field 33 holds the CLP elements; values 3 and 4 go through Amount so formatting
            // differences between the sample and the created file do not count.
            var parts = new List<string> { c.Value(33, 1).StringValue, c.Value(33, 2).StringValue, Amount(c.Value(33, 3).StringValue), Amount(c.Value(33, 4).StringValue) };
            // One entry per claim CAS: group from field 35, reason from 36, and amount from 37
            // formatted with MR2.
            for (int i = 1; i <= c.Field(35).count; i++)
                parts.Add($"CAS {c.Value(35, i).StringValue} {c.Value(36, i).StringValue} {c.Oconv("MR2", 37, i)}");
            // Field 70 holds one value per service line; TextValue(70, l, 1, 2) takes the second
            // text part of the first subvalue.
            for (int l = 1; l <= c.Field(70).count; l++)
            {
                parts.Add($"SVC {c.TextValue(70, l, 1, 2).StringValue} {Amount(c.SubValue(70, l, 2).StringValue)} {Amount(c.SubValue(70, l, 3).StringValue)}");
                // Line-level CAS sits in fields 73 to 75, one subvalue per adjustment under line
                // l.
                for (int i = 1; i <= c.Value(73, l).count; i++)
                    parts.Add($"CAS {c.SubValue(73, l, i).StringValue} {c.SubValue(74, l, i).StringValue} {c.Oconv("MR2", 75, l, i)}");
            }
            // The PLB count comes from the amounts in field 93 value 1, with field 90 the provider
            // and field 92 the identifier of each adjustment.
            for (int i = 1; i <= c.Value(93, 1).count; i++)
                parts.Add($"PLB {c.Value(90, 1).StringValue} {c.SubValue(92, 1, i).StringValue} {c.Oconv("MR2", 93, 1, i)}");
            return string.Join(" | ", parts);
        }

        private static string[] ClaimIDs(string file) => Parse(file).Select(c => c.Value(33, 1).StringValue).ToArray();

        [Fact]
        public void CreatedFileReadsBackToTheSameClaimsWithBPRFromTheClaimsLessPLB()
        {
            var service = new Create835Service();
            Assert.True(service.CreateEdi(AllPayments, EDIVersion.Version501, new DateTime(2024, 4, 1), ISA, GS, null));
            // The log text is the failure message, so a failed write shows its cause.
            Assert.True(service.WriteToFile(PathOf("out.835"), out List<string> files), Log835.GetLog().ItemLogStringValue());
            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

            Assert.Equal(new[] { "out.835" }, files);
            Assert.Equal("out.835", service.ShortFileName);
            // The expected claims are the two samples concatenated in the order they were
            // exported.
            List<DynamicArray> original = Parse(Samples.Sample("sample.835")).Concat(Parse(Samples.Sample("second-pipe-newline.835"))).ToList();
            List<DynamicArray> created = Parse(Path.Combine(_folder, "out.835"));
            Assert.Equal(original.Select(Summary), created.Select(Summary));
            // Three payments give three transaction sets.
            Assert.Equal(3, service.TSCount);
            // BPR02: 640 + 480 - (-5 + 15), 210, 300 + 0 - (-415).
            Assert.Equal(new[] { "1110.00", "1110.00", "210.00", "715.00", "715.00" }, created.Select(c => Amount(c.Value(4, 2).StringValue)));
            // Distinct keeps the order of first appearance, which is the order of the payments.
            Assert.Equal(new[] { "0012345678", "CHK556677", "EFT20240405" }, created.Select(c => c.Value(5, 2).StringValue).Distinct());
        }

        [Fact]
        public void SmallMaxClaimCountSplitsTheOutputIntoNumberedFilesWithoutSplittingAPayment()
        {
            _reg["MaxClaimCountPerFile"] = "4";
            var service = new Create835Service();
            Assert.True(service.CreateEdi(AllPayments, EDIVersion.Version501, DateTime.Now, ISA, GS, null));
            Assert.True(service.WriteToFile(PathOf("out.835"), out List<string> files));

            // 2 + 1 claims, then the payment of 2 claims would reach 4 and starts the second file.
            Assert.Equal(new[] { "out_1.835", "out_2.835" }, files);
            // Once the output is split, the plain name out.835 is never written.
            Assert.False(File.Exists(Path.Combine(_folder, "out.835")));
            Assert.Equal(new[] { "PCN1001", "PCN1002", "PCN2001" }, ClaimIDs(Path.Combine(_folder, "out_1.835")));
            Assert.Equal(new[] { "NC-501", "NC-502" }, ClaimIDs(Path.Combine(_folder, "out_2.835")));
        }

        [Fact]
        public void PaymentsThatReachTheMaxClaimCountExactlyShareAFile()
        {
            _reg["MaxClaimCountPerFile"] = "3";
            var service = new Create835Service();
            Assert.True(service.CreateEdi(AllPayments, EDIVersion.Version501, DateTime.Now, ISA, GS, null));
            Assert.True(service.WriteToFile(PathOf("out.835"), out List<string> files));

            // 2 + 1 claims reach the limit of 3 and stay together; the payment of 2 more claims starts the second file.
            Assert.Equal(new[] { "PCN1001,PCN1002,PCN2001", "NC-501,NC-502" }, files.Select(f => string.Join(",", ClaimIDs(Path.Combine(_folder, f)))));
        }

        /// <summary>The default company that the envelope of a file created from the command line or the main window sends from.</summary>
        private void DefaultCompany()
        {
            // Each test that calls this inserts another identical row; MIN(ID) selects the first
            // one, so CompanyID does not change between tests.
            _server.Execute("INSERT INTO COMPANY_SETUP (Name, FileID, SenderIDQualifier, SenderID) VALUES ('Riverside', 'RMG', 'ZZ', 'RIVERSIDE')");
            _reg["CompanyID"] = _server.Rows("SELECT MIN(ID) FROM COMPANY_SETUP").Rows[0][0].ToString();
            _reg["ISA"] = ISA;
        }

        [Fact]
        public void GroupedCreationFromTheMainFormWritesOneFilePerPayerAndPayee()
        {
            DefaultCompany();
            // The using block disposes the form even when an assert inside it fails.
            using (var main = new Frm835Main())
            {
                main.CreateEdiFilesGrouped("SELECT * FROM EDI_PaidClaims", _folder);
                // The form reports success in its txtLog text box, not through a return value.
                Assert.Contains("File is created: ", main.Controls.Find("txtLog", false).Single().Text);
            }
            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());

            // Payment CHK556677 has no payer ID in its BPR, so it is a group of its own.
            string[] files = Directory.GetFiles(_folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            // The first three dash-separated parts of each name carry the group, as in
            // "835-PayerId(1512345678)-PayeeId(1234567893)". Each group is followed by the claims
            // its file reads back to.
            Assert.Equal(new[]
            {
                "835-PayerId()-PayeeId(1234567893): PCN2001",
                "835-PayerId(1512345678)-PayeeId(1234567893): PCN1001 PCN1002",
                "835-PayerId(1987654321)-PayeeId(1669988776): NC-501 NC-502"
            }, files.Select(f => string.Join("-", Path.GetFileName(f).Split('-').Take(3)) + ": " + string.Join(" ", ClaimIDs(f))));
            // Each group is its own interchange from the company, with control numbers of its own.
            Assert.All(files, f => Assert.StartsWith("ISA*00*          *00*          *ZZ*RIVERSIDE      *ZZ*PROVRECEIVER   *", File.ReadAllText(f)));
            // Element 13 of the first segment of each file must be different in all three files.
            Assert.Equal(3, files.Select(f => File.ReadAllText(f).Split('~')[0].Split('*')[13]).Distinct().Count());
        }

        [Fact]
        public void CommandLineWritesTheFileWithTheCompanyAsSenderAndStopsOnAnExistingFile()
        {
            DefaultCompany();
            string file = PathOf("cmd.835");

            new Create835Service().CreateEdiFromCommandLine(AllPayments, file, "", false);
            Assert.False(LogUtil.ErrorsHappened, Log835.GetLog().ItemLogStringValue());
            string text = File.ReadAllText(file);
            Assert.StartsWith("ISA*00*          *00*          *ZZ*RIVERSIDE      *ZZ*PROVRECEIVER   *", text);
            // The file reads back to all five claims of the two samples.
            Assert.Equal(5, Parse(file).Count);

            // A second run to the same path must log the error and leave the first file unchanged,
            // as the next assert compares.
            new Create835Service().CreateEdiFromCommandLine(AllPayments, file, "", false);
            Assert.Contains("Error: File with the same name already exists.", Log835.GetLog().ItemLogStringValue());
            Assert.Equal(text, File.ReadAllText(file));
        }

        /// <summary>
        /// Deletes the temp folder and all created files.
        /// </summary>
        public void Dispose() => Directory.Delete(_folder, true);
    }
}
