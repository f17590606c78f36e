/*
 * Parses the sample files in Data/835 with Handler835 and checks the record it raises for each
 * claim. Parse wires the handler's three events to this instance: each ClaimIsReady appends the
 * handler's payment record and its LastClaimInPayment flag, while FinishParsing and
 * MaxClaimQuantityExceeded bump counters. xUnit makes a new instance for each test, so these lists
 * and counters start empty every time. V reads one element of a record by one to three positions,
 * and the assertions compare values at those positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster.Classes;
using HIPAAUtilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Handler835 over the hand-written files in Data/835, created and joined to its events the way
    /// Commands835.ParseFile does it.
    /// </summary>
    public class ParserTests
    {
        /// <summary>
        /// The handler joins the parts of a composite element with this separator, as in "HC" + TM
        /// + "99214".
        /// </summary>
        private static readonly string TM = Unidata.TM;
        /// <summary>
        /// This list and _last run in parallel: _last[i] is the flag raised with _claims[i].
        /// </summary>
        private readonly List<DynamicArray> _claims = new List<DynamicArray>();
        private readonly List<bool> _last = new List<bool>();
        private int _finished;
        private int _exceeded;

        private Handler835 Parse(string file, int maxClaims = 0)
        {
            var hndl = new Handler835();
            // The record is taken from the handler's field when the event fires. The claims differ
            // in the assertions below, so each event leaves its own record in the list.
            hndl.ClaimIsReady += (s, e) => { _claims.Add(hndl.mitemPayment); _last.Add(e.LastClaimInPayment); };
            hndl.FinishParsing += (s, e) => _finished++;
            hndl.MaxClaimQuantityExceeded += (s, e) => _exceeded++;
            // The default of 0 lets all three claims of sample.835 through, while
            // ClaimLimitStopsTheParse passes 1.
            hndl.MaxClaimsQuantity = maxClaims;
            hndl.Parse(Samples.Sample(file));
            return hndl;
        }

        /// <summary>
        /// V(c1, 70, 2, 1), for example, is the first element of the second service line.
        /// </summary>
        private static string V(DynamicArray claim, params int[] position) => new DynamicArrayElement(claim, position).StringValue;

        [Fact]
        public void SampleGivesOneRecordPerClaimWithPayerPayeeLinesAndAdjustments()
        {
            Handler835 hndl = Parse("sample.835");

            Assert.Equal(1, _finished);
            Assert.False(hndl.ErrorsInFile);
            // Claim 1 is not the last of payment 1 and claim 2 is; claim 3 is the only claim of
            // payment 2.
            Assert.Equal(new[] { false, true, true }, _last);
            Assert.Equal(2, hndl.mintBPRCounter);
            Assert.Equal(3, hndl.PaidClaimCounter);
            Assert.Equal("PAYERSENDER", hndl.TraidingPartnerID);
            Assert.Equal("005010X221A1", hndl.EdiVersion);
            DynamicArray c1 = _claims[0], c2 = _claims[1], c3 = _claims[2];

            // Envelope and payment header, copied into every claim of the payment.
            Assert.Equal("PAYERSENDER    ", V(c1, 1, 6));
            Assert.Equal("HP", V(c2, 2, 1));
            // Claims 1 and 2 share transaction set 0001, while claim 3 is in 0002.
            Assert.Equal(new[] { "0001", "0001", "0002" }, new[] { V(c1, 3, 2), V(c2, 3, 2), V(c3, 3, 2) });
            // Each claim carries its own payment's amount: 1110.00 for payment 1 and 210.00 for
            // payment 2.
            Assert.Equal(new[] { "1110.00", "1110.00", "210.00" }, new[] { V(c1, 4, 2), V(c2, 4, 2), V(c3, 4, 2) });
            Assert.Equal("20240318", V(c1, 4, 16));
            Assert.Equal("CHK556677", V(c3, 5, 2));
            Assert.Equal("PROVRECEIVER", V(c1, 7, 2, 1));
            Assert.Equal("20240315", V(c2, 8, 2));

            // Payer (1000A) and payee (1000B).
            Assert.Equal("ACME HEALTH PLAN", V(c2, 10, 1));
            Assert.Equal("SUITE 200", V(c1, 11, 2));
            // City, state and ZIP are joined so one assert checks all three fields.
            Assert.Equal("HARTFORD|CT|06101", V(c1, 12) + "|" + V(c1, 13) + "|" + V(c1, 14));
            Assert.Equal("99999", V(c1, 16, 1));
            Assert.Equal("EDI@ACMEHEALTH.EXAMPLE", V(c1, 19, 2, 2));
            Assert.Equal("RIVERSIDE MEDICAL GROUP", V(c3, 20, 1));
            Assert.Equal("1234567893", V(c3, 20, 3));
            Assert.Equal("SPRINGFIELD", V(c1, 22));
            Assert.Equal("371234567", V(c1, 26, 1));

            // LX/TS3 group: the claim count and each claim's place in it; none for payment 2.
            Assert.Equal("2", V(c1, 31, 4));
            // Field 57 holds each claim's place in its LX group. Claim 3 has none, since payment 2
            // has no such group.
            Assert.Equal(new[] { "1", "2", "" }, new[] { V(c1, 57), V(c2, 57), V(c3, 57) });
            Assert.Equal("", V(c3, 31));

            // CLP amounts raw, claim CAS amounts MR2, patient and provider names, REF split, dates.
            Assert.Equal(new[] { "PCN1001", "800.00", "640.00", "50.00" }, new[] { V(c1, 33, 1), V(c1, 33, 3), V(c1, 33, 4), V(c1, 33, 5) });
            Assert.Equal(new[] { "PCN1002", "480.00" }, new[] { V(c2, 33, 1), V(c2, 33, 4) });
            Assert.Equal(new[] { "CO", "253", "1000" }, new[] { V(c1, 35, 1), V(c1, 36, 1), V(c1, 37, 1) });
            // MR2 places two decimals into the stored "1000", giving "10.00", so claim adjustment
            // amounts are kept without a decimal point.
            Assert.Equal("10.00", c1.Oconv("MR2", 37, 1));
            Assert.Equal("", V(c2, 35));
            Assert.Equal(new[] { "DOE", "W123456789", "1982736450" }, new[] { V(c1, 40, 3), V(c1, 40, 9), V(c1, 43, 9) });
            Assert.Equal("RICHARD", V(c2, 41, 4));
            Assert.Equal(new[] { "G2", "PRV5566", "1L", "GRP7788" }, new[] { V(c1, 48, 1), V(c1, 49, 1), V(c1, 50, 1), V(c1, 51, 1) });
            Assert.Equal("233", V(c1, 52, 2));
            // D4/ shows the stored date of field 53 as 03/02/2024.
            Assert.Equal("03/02/2024", c1.Oconv("D4/", 53, 2));
            Assert.Equal("65000", V(c1, 62, 1));
            Assert.Equal("MA01", V(c2, 56, 3));

            // Service lines: composites split by TM, line dates, CAS triplets (two in one segment), REF, AMT, LQ.
            Assert.Equal(2, c1.Field(70).count);
            Assert.Equal("HC" + TM + "99214", V(c1, 70, 1, 1));
            Assert.Equal("HC" + TM + "93000" + TM + "26", V(c1, 70, 2, 1));
            Assert.Equal(new[] { "500.00", "400.00" }, new[] { V(c1, 70, 2, 2), V(c1, 70, 2, 3) });
            Assert.Equal("03/01/2024", c1.Oconv("D4/", 72, 1, 1));
            // Three adjustments of the second line sit at the same value position in fields 73 to
            // 75. For example, CO 45 6500 is kept in the same scaled form as field 37.
            Assert.Equal(new[] { "CO", "CO", "PR" }, new[] { V(c1, 73, 2, 1), V(c1, 73, 2, 2), V(c1, 73, 2, 3) });
            Assert.Equal(new[] { "45", "253", "1" }, new[] { V(c1, 74, 2, 1), V(c1, 74, 2, 2), V(c1, 74, 2, 3) });
            Assert.Equal(new[] { "6500", "500", "3000" }, new[] { V(c1, 75, 2, 1), V(c1, 75, 2, 2), V(c1, 75, 2, 3) });
            Assert.Equal("LINE0001", V(c1, 78, 1, 1));
            Assert.Equal("43500", V(c1, 82, 2, 1));
            Assert.Equal("HE" + TM + "N130", V(c1, 85, 1, 1));
            Assert.Equal("HC" + TM + "97110" + TM + "GP", V(c3, 70, 1, 1));
            Assert.Equal("4", V(c3, 70, 1, 5));

            // PLB only in the last claim of its transaction set.
            Assert.Equal("", V(c1, 90) + V(c3, 90));
            Assert.Equal(new[] { "1234567893", "20241231" }, new[] { V(c2, 90), V(c2, 91) });
            Assert.Equal(new[] { "L6" + TM + "INT0001", "WO" + TM + "OVP0001" }, new[] { V(c2, 92, 1, 1), V(c2, 92, 1, 2) });
            // Amounts keep their sign in the same scaled form, so -500 is a deduction.
            Assert.Equal(new[] { "-500", "1500" }, new[] { V(c2, 93, 1, 1), V(c2, 93, 1, 2) });
        }

        [Fact]
        public void OtherSeparatorsGiveTheSameRecords()
        {
            // '|' between elements, '>' in composites and a line break after each segment (4010).
            Handler835 hndl = Parse("second-pipe-newline.835");

            // Two claims in one payment, with the second closing it.
            Assert.Equal(new[] { false, true }, _last);
            Assert.Equal(1, _finished);
            Assert.Equal("LAKESIDEINS", hndl.TraidingPartnerID);
            Assert.Equal("004010X091A1", hndl.EdiVersion);
            DynamicArray c1 = _claims[0], c2 = _claims[1];
            // The same positions as in sample.835 give the values of this file, so the separators
            // change nothing in the record layout.
            Assert.Equal(new[] { "715.00", "LIC01", "1669988776" }, new[] { V(c1, 4, 2), V(c1, 10, 3), V(c2, 20, 3) });
            Assert.Equal(new[] { "NC-501", "300.00", "2500" }, new[] { V(c1, 33, 1), V(c1, 33, 4), V(c1, 37, 1) });
            Assert.Equal("HC" + TM + "99203" + TM + "25", V(c1, 70, 1, 1));
            Assert.Equal(new[] { "4", "97", "12000" }, new[] { V(c2, 33, 2), V(c2, 74, 1, 1), V(c2, 75, 1, 1) });
            // Without positions, V reads the whole field, which here holds a single composite and
            // a single amount.
            Assert.Equal(new[] { "CV" + TM + "ADJ77", "-41500" }, new[] { V(c2, 92), V(c2, 93) });
        }

        [Fact]
        public void OtherTransactionSetIsLoggedAsErrorInFile()
        {
            Handler835 hndl = Parse("not835.837");

            Assert.True(hndl.ErrorsInFile);
            Assert.Empty(_claims);
            // FinishParsing is still raised once, even though the file yields no claim.
            Assert.Equal(1, _finished);
            Assert.Contains("Error: Wrong type of file 'not835.837': transaction set '837' instead of 835.", Log835.GetLog().ItemLogStringValue());
        }

        [Fact]
        public void CutOffFileIsRefusedBeforeAnyClaim()
        {
            // Commands835.ParseFile logs the message of this exception and marks the file as not loaded.
            var exc = Assert.Throws<ApplicationException>(() => Parse("truncated.835"));

            // The exception escapes Parse, so FinishParsing is never raised and no claim event
            // fires.
            Assert.Equal("File 'truncated.835' is incomplete: it does not end with an IEA segment.", exc.Message);
            Assert.Empty(_claims);
            Assert.Equal(0, _finished);
        }

        [Fact]
        public void ClaimLimitStopsTheParse()
        {
            // With a limit of 1, the parse stops once the limit is passed.
            Handler835 hndl = Parse("sample.835", 1);

            Assert.Equal(1, _exceeded);
            Assert.Equal(1, _finished);
            // Exactly one claim counts toward the limit.
            Assert.Equal(1, hndl.mlngClaimCounter835);
            Assert.Equal("PCN1001", V(_claims[0], 33, 1));
            // PCN2001 belongs to a later claim than the limit allows, so it must not have been
            // raised.
            Assert.DoesNotContain(_claims, c => V(c, 33, 1) == "PCN2001");
        }
    }
}
