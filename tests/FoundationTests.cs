/*
 * Checks the parts that need no database. It covers Registry835 storing settings and field arrays
 * across instances, Dictionaries835 loading every code set with a menu item, and the fallback for
 * procedure codes. It also checks the facility looked up from a claim's service lines, and when
 * Log835 writes a message to its file. Claim builds a DynamicArray with CLP elements in field 33
 * and SVC elements in field 70.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CodeSets;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings, code sets, log and claim records that every job of 002 stands on, through the
    /// program's own Registry835, Dictionaries835 and Log835.
    /// </summary>
    public class FoundationTests
    {
        /// <summary>A claim built the way Handler835 builds it from CLP, CAS and SVC segments.</summary>
        private static DynamicArray Claim(string[] clp, params string[][] svcs)
        {
            // CLP element 10 is never stored.
            var claim = new DynamicArray();
            for (int i = 1; i <= clp.Length; i++)
                if (i != 10) claim.Value(33, i).StringValue = clp[i - 1];
            for (int line = 1; line <= svcs.Length; line++)
                for (int e = 1; e <= svcs[line - 1].Length; e++)
                    claim.SubValue(70, line, e).StringValue = svcs[line - 1][e - 1].Replace(':', Convert.ToChar(Unidata.TM));
            return claim;
        }

        [Fact]
        public void Registry835KeepsSettingsInTheirSectionsAcrossInstances()
        {
            Registry835 reg = Registry835.GetRegistryWrapper();
            // A missing setting gives false from Exists, null from the indexer and "" from
            // RegistryValue.
            Assert.False(reg.Exists("Mode"));
            Assert.Null(reg["Mode"]);
            Assert.Equal("", reg.RegistryValue("Mode"));

            reg["Mode"] = "Table";
            reg["RecordsOnlyInLog"] = true.ToString();
            var fields = new DynamicArray();
            fields.Value(1, 1).StringValue = @"Payment\PayerName";
            fields.Value(2, 1).StringValue = @"Payment\CheckNumber";
            fields.Value(2, 2).StringValue = "CheckNo";
            reg.SetFieldInArray("PaymentNodesFieldsExport", fields);

            // A second instance made through the non-public constructor has to read from the
            // registry, not from the first instance's memory.
            var other = (Registry835)Activator.CreateInstance(typeof(Registry835), true);
            Assert.Equal("Table", other["Mode"]);
            Assert.True(other.BooleanValue("RecordsOnlyInLog"));
            // A setting that was never written reads as false.
            Assert.False(other.BooleanValue("SplitFile"));
            DynamicArray read = other.GetFieldInArray("PaymentNodesFieldsExport");
            Assert.Equal(2, read.Count());
            Assert.Equal("CheckNo", read.Value(2, 2).StringValue);

            // The names keep the sections the program has always used.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\HIPAAClaimPaymentMaster\ImageIndex"))
                Assert.Equal("Table", key.GetValue("Mode"));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\HIPAAClaimPaymentMaster\Options 835"))
                Assert.Equal("True", key.GetValue("RecordsOnlyInLog"));
        }

        [Fact]
        public void Dictionaries835LoadsEveryCodeSetOfTheShippedFileWithMenuItems()
        {
            var menu = new ToolStripMenuItem("Code sets");
            new Dictionaries835(menu);

            // Reflection finds every public static string dictionary, and any one left empty fails
            // the test by name.
            var empty = typeof(Dictionaries835).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(Dictionary<string, string>))
                .Where(f => ((Dictionary<string, string>)f.GetValue(null)).Count == 0)
                .Select(f => f.Name);
            Assert.Empty(empty);
            Assert.Equal("Contractual Obligations", DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, "CO"));
            Assert.Equal("Processed as Primary", DictionariesMethods.RefLookUpInDict(Dictionaries835.Status, "1"));
            Assert.Equal("Injection, dexamethasone sodium phosphate, 1 mg",
                DictionariesWithCodeSets.RefLookUpInDict("J1100", Dictionaries835.ProcedureCodes, false));
            // Loading with a menu adds 33 items under it.
            Assert.Equal(33, menu.DropDownItems.Count);
            Assert.Contains(menu.DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Adjustment Reason Group");
        }

        [Fact]
        public void ProcedureCodesFallBackToTheDefaultTableWhenTheConfiguredOneIsMissing()
        {
            new Dictionaries835();
            RegistryWrapper alt = RegistryWrapper.GetAltRegistryWrapper();
            // The finally block clears this setting, so a failed assert cannot leave the bad table
            // name for later tests.
            alt["CodeTable"] = "NoSuchTable";
            try
            {
                Dictionaries835.SetProcedureCodes();
                Assert.Equal("Surgical trays", DictionariesWithCodeSets.RefLookUpInDict("A4550", Dictionaries835.ProcedureCodes, false));
                // An unknown code gives "".
                Assert.Equal("", DictionariesWithCodeSets.RefLookUpInDict("X9999", Dictionaries835.ProcedureCodes, false));
            }
            finally
            {
                alt["CodeTable"] = null;
            }
        }

        /// <summary>
        /// The third case expects 20 characters, because RefLookUpInDict below is called with a
        /// limit of 20.
        /// </summary>
        [Theory]
        [InlineData("11", "HC:A0428", "", "Office")]
        [InlineData("11", "NU:0450", "0450", "Hospital - Inpatient")]
        [InlineData("13", "NU", "", "Hospital - Outpatien")]
        public void TheFacilityOfAClaimIsReadFromItsServiceLines(string facility, string procedure, string revenueCode, string expected)
        {
            new Dictionaries835();
            DynamicArray claim = Claim(
                new[] { "PCN1", "1", "150", "100", "20", "MC", "ICN1", facility, "1" },
                new[] { procedure, "150", "100", revenueCode, "1" });

            Assert.Equal(expected, DictionariesMethods.RefLookUpInDict(Dictionaries835.GetFacilityByClaimType(claim), claim.Value(33, 8).StringValue, 20));
        }

        [Fact]
        public void Log835WritesBesideTheProgramAndUnderTheMainFormOnlyWithLogAllways()
        {
            Log835 log = Log835.GetLog();
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HIPAAClaimPaymentMaster.log"), log.LogFileName);
            Registry835 reg = Registry835.GetRegistryWrapper();
            string kept = Guid.NewGuid().ToString(), always = Guid.NewGuid().ToString();
            // With the main form visible and no file processing, a message reaches the log file
            // only while LogAllways is "True".
            log.FileProcessing = false;
            LogUtil.FormIsVisible = true;
            try
            {
                reg["LogAllways"] = null;
                log.LogEvent(kept);
                reg["LogAllways"] = "True";
                log.LogEvent(always);
            }
            finally
            {
                LogUtil.FormIsVisible = false;
                reg["LogAllways"] = null;
                // The log file is closed before it is read.
                log.CloseLogFile();
            }

            string text = File.ReadAllText(log.LogFileName);
            Assert.DoesNotContain(kept, text);
            Assert.Contains(always, text);
        }
    }
}
