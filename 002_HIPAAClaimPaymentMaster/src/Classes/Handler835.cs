/*
 * Turns the segments of an 835 remittance into one multi-value record per paid claim. The parser
 * calls Parser_OnSegmentReadArray for each segment, and the segment tag picks a handler that
 * writes into numbered fields of mitemPayment. gstrLoopID records which part of the transaction
 * the parser is in, so tags that occur at several levels (DTM, REF, PER, CAS, AMT, QTY) land in
 * the right fields. An LX, a second CLP or the SE finishes the pending claim through
 * WrapUpPaidClaim, which raises ClaimIsReady before the next claim is rebuilt from the stored
 * claim header. ST must come first, since it creates mitemPayment and the PLB builders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DynamicArrayNamespace;
using Ediware;
using HIPAAUtilities;
using System.Linq;
using etElement = Ediware.ParserBase.etElement;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Builds its state only through parser callbacks: ST resets the header and PLB data, BPR
    /// resets the per-payment claim count, LX resets the per-group claim count, and CLP resets the
    /// service-line number.
    /// </summary>
    class Handler835 : EDIProcessor
    {
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Set to "1000" by ST, "1000A" or "1000B" by N1, "2100" by CLP and "2110" by SVC; LX does
        /// not change it.
        /// </summary>
        private string gstrLoopID;

        /// <summary>
        /// Copy of mitemPayment taken at the first CLP after an LX or ST, so the record holds
        /// payment, LX, TS2 and TS3 data but no claim fields; every later claim in the group starts
        /// as a copy of it.
        /// </summary>
        DynamicArray mitemClaimHeader;
        /// <summary>
        /// Rebuilt at every ST from ISA_Array (field 1) and GS_Array (field 2); each new payment
        /// record starts from its string value.
        /// </summary>
        DynamicArray mitemFileHeader;

        /// <summary>
        /// Record for the claim being filled; a new instance replaces it at ST, at an LX that
        /// follows a claim, and at each CLP after the first in a group.
        /// </summary>
        public DynamicArray mitemPayment;

        public List<DynamicArray> lstitemPayment;
        /// <summary>
        /// Service-line number inside the current claim: 0 after CLP, 1 after the first SVC; it is
        /// the value position for every loop 2110 field.
        /// </summary>
        int mintLineNumber;
        /// <summary>
        /// CLPs since the last LX or ST; 0 tells CLP_Handler that the next claim opens a group and
        /// a fresh header copy is needed.
        /// </summary>
        int mintClaimLXCount;
        /// <summary>
        /// TS304 as parsed by TS3_Handler; 0 when no TS3 was read or the element is not numeric,
        /// and reset to 0 once that many claims have been wrapped.
        /// </summary>
        int mintTS_AffectedClaims;
        /// <summary>
        /// Value position for the next payer PER segment; N1*PR sets it to 1 and each loop 1000A
        /// PER moves it on by one.
        /// </summary>
        int mintPERCount;
        /// <summary>
        /// Claims counted at CLP across the whole run, checked against MaxClaimsQuantity when each
        /// claim is wrapped up.
        /// </summary>
        public int mlngClaimCounter835;
        /// <summary>
        /// Incremented once per BPR; apart from the constructor, nothing here resets it.
        /// </summary>
        public int mintBPRCounter;
        /// <summary>
        /// Reset at each BPR; when it is above 0 at an LX, a claim is pending and must be wrapped
        /// up first.
        /// </summary>
        int mintClaimsPerPayment;     // Counts number of claims added to the currently-processed payment
        /// <summary>
        /// Claims actually passed to ClaimIsReady; the claim that goes over the limit is not
        /// counted.
        /// </summary>
        public int PaidClaimCounter;
        /// <summary>
        /// PLB01 to PLB04 are parallel builders with one value per PLB segment, separated by
        /// Unidata.VM. ST resets them, and they are copied into fields 90 to 93 of each claim as it
        /// is wrapped, so a claim wrapped before any PLB in the set gets empty fields.
        /// </summary>
        StringBuilder PLB01;
        StringBuilder PLB02;
        StringBuilder PLB03;
        StringBuilder PLB04;
        /// <summary>
        /// True after a claim was delivered with lastClaimInPayment false; if the claim limit then
        /// stops the run, it causes one more ClaimIsReady(true) that adds no claim data.
        /// </summary>
        private bool haveNotPrintedClaims;

        public Handler835() : base("835", Log835.GetLog())
        {
            mintLineNumber = 0;
            mlngClaimCounter835 = 0;
            mintBPRCounter = 0;
            gstrLoopID = "";
            PaidClaimCounter = 0;
        }

        /// <summary>
        /// Drops segments whose handler reads past the end of its element list. The
        /// ArgumentOutOfRange and IndexOutOfRange catches skip the rest of that segment silently
        /// and keep any fields already written. A ThreadAbortException passes through unchanged.
        /// Any other error is logged with a message box and rethrown to the parser.
        /// </summary>
        protected override void Parser_OnSegmentReadArray(object sender, SegmentReadArrayEventArgs e)
        {
            // Checked before each segment; the flag is copied to the parser configuration and the
            // current segment is not handled.
            if (Stop)
            {
                parser.Configuration.Stop = true;
                return;
            }
            String strSegment = e.Segment;
            try
            {
                // Tags not listed are ignored; ISA and IEA are no-ops here because ISA data
                // reaches the record through ISA_Array at ST.
                switch (strSegment)
                {
                    case "ST":
                        StartTransactionSet();
                        break;
                    case "SE":
                        // SE is the only place a claim is wrapped with lastClaimInPayment true.
                        WrapUpPaidClaim(true);
                        break;
                    case "BPR":
                        BPR_Handler(e.Elements);
                        break;
                    case "TRN":
                        TRN_Handler(e.Elements);
                        break;
                    case "CUR":
                        CUR_Handler(e.Elements);
                        break;
                    case "DTM":
                        DTM_Handler(e.Elements);
                        break;
                    case "N1":
                        N1_Handler(e.Elements);
                        break;
                    case "N3":
                        N3_Handler(e.Elements);
                        break;
                    case "N4":
                        N4_Handler(e.Elements);
                        break;
                    case "REF":
                        REF_Handler(e.Elements);
                        break;
                    case "PER":
                        PER_Handler(e.Elements);
                        break;
                    case "RDM":
                        RDM_Handler(e.Elements);
                        break;
                    case "LX":
                        LX_Handler(e.Elements);
                        break;
                    case "TS2":
                        TS2_Handler(e.Elements);
                        break;
                    case "TS3":
                        TS3_Handler(e.Elements);
                        break;
                    case "CLP":
                        CLP_Handler(e.Elements);
                        break;
                    case "CAS":
                        CAS_Handler(e.Elements);
                        break;
                    case "NM1":
                        NM1_Handler(e.Elements);
                        break;
                    case "MIA":
                        MIA_Handler(e.Elements);
                        break;
                    case "MOA":
                        MOA_Handler(e.Elements);
                        break;
                    case "AMT":
                        AMT_Handler(e.Elements);
                        break;
                    case "QTY":
                        QTY_Handler(e.Elements);
                        break;
                    case "SVC":
                        SVC_Handler(e.Elements);
                        break;
                    case "LQ":
                        LQ_Handler(e.Elements);
                        break;
                    case "PLB":
                        PLB_Handler(e.Elements);
                        break;
                    case "ISA":
                    case "IEA":
                        break;
                }
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception exception)
            {
                log.ErrorMessage("Segment " + strSegment + ": " + exception.Message, "Segment " + strSegment + ": Error parsing EDI-file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                throw;
            }
        }

        /// <summary>
        /// Stores only CUR02 (index 1) in field 6; the count test keeps a one-element CUR from
        /// reaching the catch.
        /// </summary>
        void CUR_Handler(List<etElement> elements)
        {
            // data from CUR segment
            if (elements.Count > 1)
            {
                mitemPayment.Field(6).StringValue = elements[1].DataAsString;
            }    
        }

        /// <summary>
        /// Opens a transaction set: loop 1000, a zero group count, a new header and payment record,
        /// and empty PLB builders. mintClaimsPerPayment is reset at BPR, not here.
        /// </summary>
        void StartTransactionSet()
        {
            gstrLoopID = "1000";
            mintClaimLXCount = 0;


            // Create file header array
            mitemFileHeader = new DynamicArray();

            //Add ISA
            for (int intField = 1; intField < ISA_Array.Length; intField++)
            {
                mitemFileHeader.Value(1, intField).StringValue = ISA_Array[intField];
            }

            //Add GS
            for (int intField = 1; intField < GS_Array.Length; intField++)
            {
                mitemFileHeader.Value(2, intField).StringValue = GS_Array[intField];
            }

            // Claim payment array
            mitemPayment = new DynamicArray { StringValue = mitemFileHeader.StringValue };

            // Add ST
            for (int intField = 1; intField < ST_Array.Length; intField++)
            {
                mitemPayment.Value(3, intField).StringValue = ST_Array[intField];
            }

            // Set PLB counter to "0"
            _PLBcount = 0;
            PLB01 = new StringBuilder();
            PLB02 = new StringBuilder();
            PLB03 = new StringBuilder();
            PLB04 = new StringBuilder();
        }

        /// <summary>
        /// BPR01 (index 0) goes to value 1 of field 4, BPR02 to value 2, and so on.
        /// </summary>
        void BPR_Handler(List<etElement> elements)
        {
            // BPR segment adds data to Payment Summary Area
            for (int intField = 1; intField <= elements.Count; intField++)
            {
                mitemPayment.Value(4, intField).StringValue = elements[intField - 1].DataAsString;
            }

            mintBPRCounter++;
            // With this at 0, the first LX of the payment does not try to wrap up a claim.
            mintClaimsPerPayment = 0;
        }

        void TRN_Handler(List<etElement> elements)
        {
            // TRN segment adds data to Payment Summary Area
            for (int intField = 1; intField <= elements.Count; intField++)
            {
                mitemPayment.Value(5, intField).StringValue = elements[intField - 1].DataAsString;
            }
        }

        /// <summary>
        /// DTM segments in loops 1000A, 1000B or any loop not listed are ignored.
        /// </summary>
        void DTM_Handler(List<etElement> elements)
        {
            // Adds data from loop-dependent DTM segments
            switch (gstrLoopID)
            {
                case "1000":
                    // Date Paind (DTM*405 - only type of DTM possible before loop 2000A)
                    for (int intField = 1; intField <= elements.Count; intField++)
                    {
                        mitemPayment.Value(8, intField).StringValue = elements[intField - 1].DataAsString;
                    }
                    break;
                case "2100": // Claim
                    // The qualifier goes to field 52 at position -1, and the date passes through
                    // StringFunc.DateFormat with "D8" and the "D" conversion into field 53.
                    mitemPayment.Value(52, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.Iconv(StringFunc.DateFormat(elements[1].DataAsString, "D8"),"D", new int[] { 53,-1});
                    break;
                case "2110":
                    // Service line
                    mitemPayment.SubValue(71, mintLineNumber, -1).StringValue = elements[0].DataAsString;
                    // Same layout as the claim date, but in fields 71 and 72 under the current
                    // service line.
                    mitemPayment.Iconv(StringFunc.DateFormat(elements[1].DataAsString, "D8"), "D", new int[] { 72, mintLineNumber, -1 });
                    break;
            }
        }

        /// <summary>
        /// Unlike most handlers, it skips element 0, the entity code, so N102 lands in value 1.
        /// Codes other than PR and PE leave gstrLoopID unchanged.
        /// </summary>
        void N1_Handler(List<etElement> elements)
        {
            // adds data from N1, N3 & N4 segments in 1000A and 1000B loops
            switch (elements[0].DataAsString)
            {
                case "PR":	// Payer, loop 1000A
                    gstrLoopID = "1000A";
                    mintPERCount = 1; // Reset counter to "1", in order to add to first multi-value field in sub-values
                    for (int intField = 1; intField < elements.Count; intField++)
                    {
                        mitemPayment.Value(10, intField).StringValue = elements[intField].DataAsString;
                    }
                    break;
                case "PE":	// Payee, loop 1000B
                    gstrLoopID = "1000B";
                    for (int intField = 1; intField < elements.Count; intField++)
                    {
                        mitemPayment.Value(20, intField).StringValue = elements[intField].DataAsString;
                    }
                    break;
            }
        }

        /// <summary>
        /// Any loop other than 1000A, including 2100 or 2110, writes to the payee address field 21.
        /// </summary>
        void N3_Handler(List<etElement> elements)
        {
            // adds data to address fields, type based on Loop
            if (gstrLoopID == "1000A")
            {
                for (int intField = 1; intField <= elements.Count; intField++)
                {
                    mitemPayment.Value(11, intField).StringValue = elements[intField - 1].DataAsString;
                }
            }
            else    // loop 1000B
            {
                for (int intField = 1; intField <= elements.Count; intField++)
                {
                    mitemPayment.Value(21, intField).StringValue = elements[intField - 1].DataAsString;
                }
            }
        }

        /// <summary>
        /// Needs three elements; with two, fields 12 and 13 (or 22 and 23) are written, then the
        /// index error is caught and the third field keeps its old value.
        /// </summary>
        void N4_Handler(List<etElement> elements)
        {
            // Adds city, state and zip
            if (gstrLoopID == "1000A")
            {
                mitemPayment.Field(12).StringValue = elements[0].DataAsString;
                mitemPayment.Field(13).StringValue = elements[1].DataAsString;
                mitemPayment.Field(14).StringValue = elements[2].DataAsString;
            }
            else
            {
                mitemPayment.Field(22).StringValue = elements[0].DataAsString;
                mitemPayment.Field(23).StringValue = elements[1].DataAsString;
                mitemPayment.Field(24).StringValue = elements[2].DataAsString;
            }
        }

        /// <summary>
        /// Each branch writes the qualifier and the reference as a pair. At claim and service-line
        /// level, the qualifier's membership in a fixed code list decides which pair of fields
        /// receives them.
        /// </summary>
        void REF_Handler(List<etElement> elements)
        {
            switch (gstrLoopID)
            {
                case "1000":    // Header level
                    mitemPayment.SubValue(7, 1, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.SubValue(7, 2, -1).StringValue = elements[1].DataAsString;
                    break;
                case "1000A":   // Payer ID
                    mitemPayment.Value(15, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.Value(16, -1).StringValue = elements[1].DataAsString;
                    break;
                case "1000B":   // Payee ID
                    mitemPayment.Value(25, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.Value(26, -1).StringValue = elements[1].DataAsString;
                    break;
                case "2100":    // Claim level
                    String strDataElement;
                    strDataElement = elements[0].DataAsString;
                    if (strDataElement == "0B" || strDataElement == "1A" || strDataElement == "1B" ||
                            strDataElement == "1C" || strDataElement == "1D" || strDataElement == "1G" ||
                            strDataElement == "1H" || strDataElement == "1J" || strDataElement == "D3" ||
                            strDataElement == "G2" || strDataElement == "LU")
                    {
                        mitemPayment.Value(48, -1).StringValue = elements[0].DataAsString;
                        mitemPayment.Value(49, -1).StringValue = elements[1].DataAsString;
                    }
                    else
                    {
                        mitemPayment.Value(50, -1).StringValue = elements[0].DataAsString;
                        mitemPayment.Value(51, -1).StringValue = elements[1].DataAsString;
                    }
                    break;
                case "2110":
                    strDataElement = elements[0].DataAsString;
                    if (strDataElement == "1S" || strDataElement == "6R" || strDataElement == "APC" ||
                            strDataElement == "BB" || strDataElement == "E9" || strDataElement == "G1" ||
                            strDataElement == "G3" || strDataElement == "LU" || strDataElement == "RB")
                    {
                        mitemPayment.SubValue(77, mintLineNumber, -1).StringValue = elements[0].DataAsString;
                        mitemPayment.SubValue(78, mintLineNumber, -1).StringValue = elements[1].DataAsString;
                    }
                    else
                    {
                        mitemPayment.SubValue(79, mintLineNumber, -1).StringValue = elements[0].DataAsString;
                        mitemPayment.SubValue(80, mintLineNumber, -1).StringValue = elements[1].DataAsString;
                    }
                    break;
            }
        }

        /// <summary>
        /// Payer PER: PER01 and PER02 become subvalues 1 and 2 of field 17 at position
        /// mintPERCount. The pairs PER03/04, PER05/06 and so on go to fields 18 and 19. PER
        /// segments in loops other than 1000A and 2100 are ignored.
        /// </summary>
        void PER_Handler(List<etElement> elements)
        {
            switch (gstrLoopID)
            {
                case "1000A":   // Payer ID
                    mitemPayment.SubValue(17, mintPERCount, 1).StringValue = elements[0].DataAsString;
                    mitemPayment.SubValue(17, mintPERCount, 2).StringValue = elements[1].DataAsString;
                    // Pair loop example: with 6 elements, the pass at 3 reads indexes 2 and 3 and
                    // the pass at 5 reads 4 and 5; with 5 elements, the last element is not
                    // stored.
                    for (int intElement = 3; intElement < elements.Count; intElement += 2)
                    {
                        mitemPayment.SubValue(18, mintPERCount, -1).StringValue = elements[intElement - 1].DataAsString;
                        mitemPayment.SubValue(19, mintPERCount, -1).StringValue = elements[intElement].DataAsString;
                    }
                    mintPERCount++;
                    break;
                case "2100":    // Contact for supplemental info
                    // In the claim contact, PER01 is not stored; PER02 goes to field 65 and the
                    // communication pairs go to fields 66 and 67.
                    mitemPayment.Field(65).StringValue = elements[1].DataAsString;
                    for (int intElement = 3; intElement < elements.Count; intElement += 2)
                    {
                        mitemPayment.Value(66, -1).StringValue = elements[intElement - 1].DataAsString;
                        mitemPayment.Value(67, -1).StringValue = elements[intElement].DataAsString;
                    }
                    break;
            }
        }

        /// <summary>
        /// RDM01 becomes value 1 of field 27, and so on.
        /// </summary>
        void RDM_Handler(List<etElement> elements)
        {
            // Adds data from RDM segment, loop 1000
            for (int intElement = 0; intElement < elements.Count; intElement++)
            {
                mitemPayment.Value(27, intElement + 1).StringValue = elements[intElement].DataAsString;
            }
        }

        /// <summary>
        /// Example: with LX1, CLP a, CLP b, LX2, the LX2 call wraps up claim b and restarts from
        /// the header copy taken at claim a. That copy still holds LX1's field 30 until the next
        /// line overwrites it.
        /// </summary>
        void LX_Handler(List<etElement> elements)
        {
            if (mintClaimsPerPayment > 0) // second, third, .. occurrence of LX segment within a payment - write data from preceding claim to file
            {
                WrapUpPaidClaim(false);

                // start a new claim
                mitemPayment = new DynamicArray { StringValue = mitemClaimHeader.StringValue };
            }
            // assigns sequential number of current claim in a payment to LX element
            mitemPayment.Field(30).StringValue = elements[0].DataAsString;

            // The next CLP will then take a new header copy that includes this LX and any TS3 or
            // TS2 that follow.
            mintClaimLXCount = 0;       // (re)start counter
        }

        void TS2_Handler(List<etElement> elements)
        {
            // adds data from TS2 segments
            for (int intField = 1; intField <= elements.Count; intField++)
            {
                mitemPayment.Value(32, intField).StringValue = elements[intField - 1].DataAsString;
            }
        }

        /// <summary>
        /// TS3 data goes to field 31 and TS2 data to field 32, the reverse of the order of the
        /// handlers.
        /// </summary>
        void TS3_Handler(List<etElement> elements)
        {
            // adds data from TS3 segments
            for (int intField = 1; intField <= elements.Count; intField++)
            {
                mitemPayment.Value(31, intField).StringValue = elements[intField - 1].DataAsString;
            }

            // store number of claims that follow LX segment
            int.TryParse(elements[3].DataAsString, out mintTS_AffectedClaims);
        }

        /// <summary>
        /// Example: after LX, the first CLP finds the count at 0, copies the header and sets the
        /// count to 1. A second CLP finds 1, wraps up the first claim, starts again from the header
        /// copy and sets the count to 2.
        /// </summary>
        void CLP_Handler(List<etElement> elements)
        {
            gstrLoopID = "2100";
            // stores current claim; start a new one
            if (mintClaimLXCount == 0)     // first occurrence of CLP within a payment (i.e. after LX)
            {
                mitemClaimHeader = new DynamicArray { StringValue = mitemPayment.StringValue };
            }
            else    // second, third, .. occurrence of CLP within a payment - write data from preceding claim to file
            {
                WrapUpPaidClaim(false);

                // start a new claim
                mitemPayment = new DynamicArray { StringValue = mitemClaimHeader.StringValue };
            }

            mlngClaimCounter835++;
            mintClaimsPerPayment++;
            mintClaimLXCount++;

            for (int intField = 1; intField <= elements.Count; intField++)
            {
                // CLP10 is not stored, so value 10 of field 33 stays as the header copy left it.
                if (intField != 10) // Skipping element 10, because we can't have it in Hippa suite
                {
                    mitemPayment.Value(33, intField).StringValue = elements[intField - 1].DataAsString;
                }
            }

            mintLineNumber = 0;
        }

        /// <summary>
        /// Segment layout: element 0 is the group code, followed by triplets of reason, amount and
        /// quantity; each triplet becomes a new value, and the group code is repeated with it.
        /// </summary>
        void CAS_Handler(List<etElement> elements)
        {
            switch (gstrLoopID)
            {
                case "2100":
                    for (int intElement = 1; intElement < elements.Count; intElement += 3)
                    //coded for 5 subvalues
                    {
                        // Field 35 already holds two values, so this triplet goes to value 3.
                        int i = mitemPayment.Field(35).count + 1;
                        mitemPayment.Value(35, i).StringValue = elements[0].DataAsString;
                        mitemPayment.Value(36, i).StringValue = elements[intElement].DataAsString;
                        // Amounts go through the "MR2" conversion. A final triplet with no
                        // quantity still gets its reason and amount written before the index error
                        // stops the segment.
                        mitemPayment.Iconv(elements[intElement + 1].DataAsString, "MR2", new int[] { 37, i });
                        mitemPayment.Value(38, i).StringValue = elements[intElement + 2].DataAsString;
                    }
                    break;
                case "2110":
                    for (int intElement = 1; intElement < elements.Count; intElement += 3)
                    //coded for 6 subvalues
                    {
                        // At line level, triplets are appended as subvalues of the current service
                        // line's value; the count is read from field 73.
                        int i = mitemPayment.Value(73, mintLineNumber).count + 1;
                        mitemPayment.SubValue(73, mintLineNumber, i).StringValue = elements[0].DataAsString;
                        mitemPayment.SubValue(74, mintLineNumber, i).StringValue = elements[intElement].DataAsString;
                        mitemPayment.Iconv(elements[intElement + 1].DataAsString, "MR2", new int[] { 75, mintLineNumber, i });
                        // Example: CAS*CO*45*10 has Count 3, so the quantity is skipped and
                        // nothing is read past the end.
                        if (elements.Count > 3)
                        {
                            mitemPayment.SubValue(76, mintLineNumber, i).StringValue = elements[intElement + 2].DataAsString;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The whole segment, qualifier included, goes to values 1..n of the field chosen by NM101;
        /// other qualifiers are dropped, and gstrLoopID is not checked.
        /// </summary>
        void NM1_Handler(List<etElement> elements)
        {
            // Adds data from NM1 segment, loop 2100
            switch (elements[0].DataAsString)
            {
                case "QC":  // Patient
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(40, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "IL":  // Subscriber
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(41, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "74":  // Corrected patient
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(42, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "82":  // Rendering provider
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(43, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "TT":  // Crossover other payer
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(44, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "PR":  // Payer
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(45, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
                case "GB":  // Other subscriber
                    for (int intElement = 1; intElement <= elements.Count; intElement++)
                    {
                        mitemPayment.Value(46, intElement).StringValue = elements[intElement - 1].DataAsString;
                    }
                    break;
            }
        }

        /// <summary>
        /// MIA fills field 55 and MOA fills field 56 with every element, starting at value 1.
        /// </summary>
        void MIA_Handler(List<etElement> elements)
        {
            // Adds data from MIA segment, loop 2100
            for (int intElement = 1; intElement <= elements.Count; intElement++)
            {
                mitemPayment.Value(55, intElement).StringValue = elements[intElement - 1].DataAsString;
            }
        }

        void MOA_Handler(List<etElement> elements)
        {
            // Adds data from MOA segment, loop 2100
            for (int intElement = 1; intElement <= elements.Count; intElement++)
            {
                mitemPayment.Value(56, intElement).StringValue = elements[intElement - 1].DataAsString;
            }
        }

        /// <summary>
        /// Qualifier and "MR2"-converted amount; AMT outside loops 2100 and 2110 is ignored.
        /// </summary>
        void AMT_Handler(List<etElement> elements)
        {
            // Adds data from AMT segment, loops 2100, 2110
            switch (gstrLoopID)
            {
                case "2100": // Claim
                    mitemPayment.Value(61, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.Iconv(elements[1].DataAsString, "MR2", new int[] { 62, -1 });
                    break;
                case "2110": // Service-line
                    mitemPayment.SubValue(81, mintLineNumber, -1).StringValue = elements[0].DataAsString;
                    mitemPayment.Iconv(elements[1].DataAsString, "MR2", new int[] { 82, mintLineNumber, -1 });
                    break;
            }
        }

        /// <summary>
        /// QTY uses the same loop choice as AMT, but the quantity is stored without conversion.
        /// </summary>
        void QTY_Handler(List<etElement> elements)
        {
            // Adds data from QTY segment, loops 2100, 2110
            if (gstrLoopID == "2100")
            {
                mitemPayment.Value(63, -1).StringValue = elements[0].DataAsString;
                mitemPayment.Value(64, -1).StringValue = elements[1].DataAsString;
            }
            else if (gstrLoopID == "2110")
            {
                mitemPayment.SubValue(83, mintLineNumber, -1).StringValue = elements[0].DataAsString;
                mitemPayment.SubValue(84, mintLineNumber, -1).StringValue = elements[1].DataAsString;
            }
        }

        void SVC_Handler(List<etElement> elements)
        {
            // Adds data from SVC segment, loop 2110
            gstrLoopID = "2110";
            mintLineNumber++;

            for (int intElement = 1; intElement <= elements.Count; intElement++)
            {
                // Composite elements keep their parts inside one subvalue by swapping the parser's
                // sub-element separator for Unidata.TM.
                mitemPayment.SubValue(70, mintLineNumber, intElement).StringValue = elements[intElement - 1].DataAsString.Replace(Convert.ToChar(ParserSubElementSeparator), Convert.ToChar(Unidata.TM));
            }
        }

        void LQ_Handler(List<etElement> elements)
        {
            // Adds data from LQ segment, loops 2110
            mitemPayment.SubValue(85, mintLineNumber, -1).StringValue = elements[0].DataAsString + Unidata.TM + elements[1].DataAsString;
        }

        /// <summary>
        /// Each PLB adds one value to each builder: provider and date to PLB01 and PLB02, and its
        /// adjustment pairs to PLB03 and PLB04. Pairs within one PLB are separated by Unidata.SVM,
        /// and each amount is converted with "MR2" in field 1 of a scratch array before it is
        /// appended.
        /// </summary>
        void PLB_Handler(List<etElement> elements)
        {
            _PLBcount++;

            if (PLB01.Length != 0)
            {
                PLB01.Append(Unidata.VM);
                PLB02.Append(Unidata.VM);
                PLB03.Append(Unidata.VM);
                PLB04.Append(Unidata.VM);
            }

            PLB01.Append(elements[0].DataAsString);
            PLB02.Append(elements[1].DataAsString);

            StringBuilder TEMP1 = new StringBuilder();
            StringBuilder TEMP2 = new StringBuilder();
            DynamicArray itemAmt = new DynamicArray();
            for (int k = 2; k < elements.Count; k += 2)
            {
                // Example: with 6 elements, k=2 reads indexes 2 and 3 and k=4 reads 4 and 5,
                // putting an SVM before the second pair.
                TEMP1.Append((k > 2 ? Unidata.SVM : "") + elements[k].DataAsString.Replace(Convert.ToChar(ParserSubElementSeparator), Convert.ToChar(Unidata.TM)));
                itemAmt.Iconv(elements[k + 1].DataAsString, "MR2", new int[] { 1 });
                TEMP2.Append((k > 2 ? Unidata.SVM : "") + itemAmt.Field(1).StringValue);
            }

            PLB03.Append(TEMP1);
            PLB04.Append(TEMP2);
        }

        /// <summary>
        /// Steps run in this order: PLB fields, group ordinal, claim limit, delivery, then TS3
        /// group reset. The limit check must come before PaidClaimCounter and ClaimIsReady, so the
        /// claim that goes over the limit is not delivered.
        /// </summary>
        private void WrapUpPaidClaim(bool lastClaimInPayment)
        {
            // Adds data from PLB segments
            mitemPayment.Field(90).StringValue = PLB01.ToString();
            mitemPayment.Field(91).StringValue = PLB02.ToString();
            mitemPayment.Field(92).StringValue = PLB03.ToString();
            mitemPayment.Field(93).StringValue = PLB04.ToString();

            if (mintTS_AffectedClaims > 0)
            {
                // The claim's place within its TS3 group; with TS304 = 3, the third claim gets
                // "3".
                mitemPayment.Field(57).StringValue = mintClaimLXCount.ToString();
            }

            // Example with a limit of 5: claim 5 is wrapped while the counter is still 5, because
            // CLP_Handler wraps before incrementing. Claim 6 raises the counter to 6 and is
            // rejected here, and the counter goes back to 5.
            if (MaxClaimsQuantity > 0 && mlngClaimCounter835 > MaxClaimsQuantity)
            {
                mlngClaimCounter835--;
                parser.Configuration.Stop = true;
                OnMaxClaimQuantityExceeded(EventArgs.Empty);
                if (haveNotPrintedClaims)
                {
                    ClaimIsReady?.Invoke(this, new PaymentClaimEventArgs(true) );
                }
                return;
            }
            PaidClaimCounter++;
            haveNotPrintedClaims = !lastClaimInPayment;
            
            // The finished claim is whatever mitemPayment holds during this call; it is replaced
            // only after the event returns.
            ClaimIsReady?.Invoke(this, new PaymentClaimEventArgs(lastClaimInPayment));

            // Once the group reaches its TS3 claim count, the header copy loses its TS3 and TS2
            // fields, so later claims copied from it do not inherit them, and the next CLP still
            // finds a count of 0.
            if (mintClaimLXCount == mintTS_AffectedClaims)
            {
                if (mitemClaimHeader != null)
                {
                    mitemClaimHeader.Field(31).StringValue = "";
                    mitemClaimHeader.Field(32).StringValue = "";
                }
                mintClaimLXCount = 0;
                mintTS_AffectedClaims = 0;
            }
        }


        /// <summary>
        /// The arguments carry only the last-in-payment flag; the sender is this handler.
        /// </summary>
        public event EventHandler<PaymentClaimEventArgs> ClaimIsReady; 

        /// <summary>
        /// WrapUpPaidClaim invokes ClaimIsReady directly, so an override of this method does not
        /// take part in those calls.
        /// </summary>
        protected virtual void OnClaimIsReady(PaymentClaimEventArgs e)
        {
            ClaimIsReady?.Invoke(this, e);
        }

        private int _PLBcount;
    }

    /// <summary>
    /// LastClaimInPayment is true at SE and on the closing event after the claim limit stops the
    /// run.
    /// </summary>
    public class PaymentClaimEventArgs : EventArgs
    {
        public bool LastClaimInPayment { get; private set; }

        public PaymentClaimEventArgs(bool lastClaimInPayment)
        {
            LastClaimInPayment = lastClaimInPayment;
        }
    }

}
