/*
 * Rewrites a claim held in a DynamicArray so that a new COB entry takes value position 2 of a set
 * of fields, with position 1 used as the source. WriteNewCOBIntoClaim first shifts any earlier
 * position-2 data down one slot by inserting empty values at position 2, in the header fields and
 * in the per-line fields. It then changes the version code and adds a service-facility entry when
 * none exists. Finally it copies the subscriber, other-subscriber and payer fields from position 1
 * into position 2. UpdateOtherPayer reruns only the payer step, filling it from company setup data
 * instead.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    internal class ClaimChanger
    {
        /// <summary>
        /// The order matters because of the insertions. If the copy steps ran before
        /// MoveExistingCOB, the inserted empty values would push the fresh copies down to position
        /// 3.
        /// </summary>
        public static void WriteNewCOBIntoClaim(DynamicArray Claim)
        {
            MoveExistingCOB(Claim);
            ChangeClaimVersionOnPostAdjudicated(Claim);
            AddServiceFacility(Claim);
            AddSBR(Claim);
            AddOtherSubscriber(Claim);
            AddOtherPayer(Claim, null);
        }

        /// <summary>
        /// Calls only the payer step. The T4 and F8 qualifier pairs in fields 87 and 88 are written
        /// again each time this runs.
        /// </summary>
        public static void UpdateOtherPayer(DynamicArray Claim, CompanySetup company)
        {
            AddOtherPayer(Claim, company);
        }

        /// <summary>
        /// Copies fields 50 to 54 from value 1 into value 2, then sets field 49 value 2 to "6".
        /// MoveExistingLoop2320 has already left that slot empty, so this value lands in the slot
        /// it cleared.
        /// </summary>
        private static void AddSBR(DynamicArray Claim)
        {
            Claim.Value(50, 2).StringValue = Claim.Value(50, 1).StringValue;
            Claim.Value(54, 2).StringValue = Claim.Value(54, 1).StringValue;
            Claim.Value(51, 2).StringValue = Claim.Value(51, 1).StringValue;
            Claim.Value(52, 2).StringValue = Claim.Value(52, 1).StringValue;
            Claim.Value(53, 2).StringValue = Claim.Value(53, 1).StringValue;
            Claim.Value(49, 2).StringValue = "6";
        }

        /// <summary>
        /// Uses Contains, so both the 4010 and 5010 identifiers match. For example, "005010X222A1"
        /// contains "5010X222" and becomes "005010X298A1". Any value that matches none of the six
        /// patterns is left as it is.
        /// </summary>
        private static void ChangeClaimVersionOnPostAdjudicated(DynamicArray mitemClaim)
        {
            string v = mitemClaim.Value(2, 4).StringValue;
            if (v.Contains("4010X098") || v.Contains("5010X222"))
            {
                mitemClaim.Value(2, 4).StringValue = "005010X298A1";
            }
            else if (v.Contains("4010X096") || v.Contains("5010X223"))
            {
                mitemClaim.Value(2, 4).StringValue = "005010X299A1";
            }
            else if (v.Contains("4010X097") || v.Contains("5010X224"))
            {
                mitemClaim.Value(2, 4).StringValue = "005010X300A1";
            }
        }

        /// <summary>
        /// The guard keeps any existing position-2 data. After MoveExistingCOB inserts an empty
        /// value here the copy always runs. When MoveExistingCOB skipped its work because field 50
        /// value 2 was empty, an existing field 60 value 2 is kept unchanged.
        /// </summary>
        private static void AddOtherSubscriber(DynamicArray mitemClaim)
        {
            int n = 2;
            if (mitemClaim.Value(60, n).StringValue == "")
            {
                mitemClaim.Value(60, n).StringValue = mitemClaim.Value(60, 1).StringValue;
                mitemClaim.Value(61, n).StringValue = mitemClaim.Value(61, 1).StringValue;
                mitemClaim.Value(62, n).StringValue = mitemClaim.Value(62, 1).StringValue;
                mitemClaim.Value(63, n).StringValue = mitemClaim.Value(63, 1).StringValue;
                mitemClaim.Value(64, n).StringValue = mitemClaim.Value(64, 1).StringValue;
                mitemClaim.Value(65, n).StringValue = mitemClaim.Value(65, 1).StringValue;
                mitemClaim.Value(66, n).StringValue = mitemClaim.Value(66, 1).StringValue;
                mitemClaim.Value(67, n).StringValue = mitemClaim.Value(67, 1).StringValue;
                mitemClaim.Value(68, n).StringValue = mitemClaim.Value(68, 1).StringValue;
                // Field 69 is copied as three separate subvalues rather than as a whole value, so
                // only subvalues 1 to 3 reach position 2.
                mitemClaim.SubValue(69, n, 1).StringValue = mitemClaim.SubValue(69, 1, 1).StringValue;
                mitemClaim.SubValue(69, n, 2).StringValue = mitemClaim.SubValue(69, 1, 2).StringValue;
                mitemClaim.SubValue(69, n, 3).StringValue = mitemClaim.SubValue(69, 1, 3).StringValue;
                mitemClaim.Value(72, n).StringValue = mitemClaim.Value(72, 1).StringValue;
                mitemClaim.Value(73, n).StringValue = mitemClaim.Value(73, 1).StringValue;
            }
        }

        /// <summary>
        /// With no company, fields 80 to 82, 87 and 88 are copied from position 1. With a company,
        /// its upper-cased name, sender qualifier and sender ID fill fields 80 to 82 instead.
        /// </summary>
        private static void AddOtherPayer(DynamicArray mitemClaim, CompanySetup CompanyItem)
        {
            int n = 2;
            if (CompanyItem == null)
            {
                mitemClaim.Value(80, n).StringValue = mitemClaim.Value(80, 1).StringValue;
                mitemClaim.Value(81, n).StringValue = mitemClaim.Value(81, 1).StringValue;
                mitemClaim.Value(82, n).StringValue = mitemClaim.Value(82, 1).StringValue;
                mitemClaim.Value(87, n).StringValue = mitemClaim.Value(87, 1).StringValue;
                mitemClaim.Value(88, n).StringValue = mitemClaim.Value(88, 1).StringValue;
            }
            else
            {
                mitemClaim.Value(80, n).StringValue = CompanyItem.Name.ToUpper();
                mitemClaim.Value(81, n).StringValue = CompanyItem.SenderIDQualifier;
                mitemClaim.Value(82, n).StringValue = CompanyItem.SenderID;
            }
            // In both branches two qualifier and value pairs follow, written at subvalue position
            // -1 in the same order in fields 87 and 88: T4 with "Y", then F8 with the claim's
            // ItemID.
            mitemClaim.SubValue(87, n, -1).StringValue = "T4";
            mitemClaim.SubValue(88, n, -1).StringValue = "Y";
            mitemClaim.SubValue(87, n, -1).StringValue = "F8";
            mitemClaim.SubValue(88, n, -1).StringValue = mitemClaim.ItemID;
            // Field 89 value 2 takes the value of field 5 value 1, which FilePayment also writes
            // as the tag on each moved adjustment and line entry.
            mitemClaim.Value(89, n).StringValue = mitemClaim.Value(5, 1).StringValue;
        }

        /// <summary>
        /// A new entry is written only when none of the four qualifiers "77", "FA", "LI" or "TL" is
        /// found in field 220 value 1. If any of them is present, nothing changes, and the position
        /// Locate returned is not used.
        /// </summary>
        private static void AddServiceFacility(DynamicArray mitemClaim)
        {
            if (!mitemClaim.Value(220, 1).Locate("77", out int i, "AL"))
                if (!mitemClaim.Value(220, 1).Locate("FA", out i, "AL"))
                    if (!mitemClaim.Value(220, 1).Locate("LI", out i, "AL"))
                        if (!mitemClaim.Value(220, 1).Locate("TL", out i, "AL"))
                        {
                            // The new entry goes one past the current subvalue count. For example,
                            // with two existing qualifiers, i = 3 and the "77" entry fills
                            // subvalue 3 of fields 220 to 223, 227 and 228.
                            i = mitemClaim.Value(220, 1).count + 1;
                            mitemClaim.SubValue(220, 1, i).StringValue = "77";
                            mitemClaim.TextValue(221, 1, i, 1).StringValue = "2";
                            mitemClaim.TextValue(221, 1, i, 2).StringValue = mitemClaim.Field(18).StringValue;
                            mitemClaim.TextValue(221, 1, i, 3).StringValue = mitemClaim.Field(19).StringValue;
                            mitemClaim.TextValue(221, 1, i, 4).StringValue = mitemClaim.Field(20).StringValue;
                            // Text slot 5 of field 221 is skipped, so fields 21 to 23 land in
                            // slots 6 to 8.
                            mitemClaim.TextValue(221, 1, i, 6).StringValue = mitemClaim.Field(21).StringValue;
                            mitemClaim.TextValue(221, 1, i, 7).StringValue = mitemClaim.Field(22).StringValue;
                            mitemClaim.TextValue(221, 1, i, 8).StringValue = mitemClaim.Field(23).StringValue;

                            mitemClaim.TextValue(222, 1, i, 1).StringValue = mitemClaim.Value(24, 1).StringValue;
                            mitemClaim.TextValue(222, 1, i, 2).StringValue = mitemClaim.Value(24, 2).StringValue;

                            mitemClaim.SubValue(223, 1, i).StringValue = mitemClaim.Field(25).StringValue;
                            mitemClaim.TextValue(223, 1, i, 2).StringValue = mitemClaim.Field(26).StringValue;
                            mitemClaim.TextValue(223, 1, i, 3).StringValue = mitemClaim.Value(27, 1).StringValue;
                            mitemClaim.TextValue(223, 1, i, 4).StringValue = mitemClaim.Value(27, 2).StringValue;
                            mitemClaim.TextValue(223, 1, i, 7).StringValue = mitemClaim.Value(27, 3).StringValue;
                            // The loop bound comes from field 28 alone. Values of field 29 beyond
                            // field 28's count are not copied into field 228.
                            for (int j = 1, loopTo = mitemClaim.Field(28).count; j <= loopTo; j++)
                            {
                                mitemClaim.TextValue(227, 1, i, j).StringValue = mitemClaim.Value(28, j).StringValue;
                                mitemClaim.TextValue(228, 1, i, j).StringValue = mitemClaim.Value(29, j).StringValue;
                            }
                        }
        }

        /// <summary>
        /// Shifts the header fields first, then the per-line history. For each line L whose field
        /// 317 first subvalue is non-empty, an empty subvalue is inserted at position 1 of fields
        /// 311 to 321, 323 and 324. FilePayment later writes the new line entry into that freed
        /// subvalue 1.
        /// </summary>
        private static void MoveExistingCOB(DynamicArray Claim)
        {
            if (!string.IsNullOrEmpty(Claim.Value(50, 2).StringValue)) // just in case the COB sequence is bad
            {
                MoveExistingLoop2320(Claim);
                MoveExistingOtherSubscriber(Claim);
                MoveExistingOtherPayer(Claim);
                MoveExistingOtherPatient(Claim);
                MoveExistingOtherProviders(Claim);

                // Lines with an empty first subvalue in field 317 are left untouched, so their
                // subvalue 1 is simply overwritten later.
                for (int L = 1, loopTo = Claim.Field(317).count; L <= loopTo; L++)
                    if (!string.IsNullOrEmpty((string)Claim.SubValue(317, L, 1)))
                    {
                        Claim.Insert("", 311, L, 1);
                        Claim.Insert("", 312, L, 1);
                        Claim.Insert("", 313, L, 1);
                        Claim.Insert("", 314, L, 1);
                        Claim.Insert("", 315, L, 1);
                        Claim.Insert("", 316, L, 1);
                        Claim.Insert("", 317, L, 1);
                        Claim.Insert("", 318, L, 1);
                        Claim.Insert("", 319, L, 1);
                        Claim.Insert("", 320, L, 1);
                        Claim.Insert("", 321, L, 1);
                        Claim.Insert("", 323, L, 1);
                        Claim.Insert("", 324, L, 1);
                    }
            }
        }

        /// <summary>
        /// Each insert puts an empty value at position 2, so the previous position 2 becomes
        /// position 3.
        /// </summary>
        private static void MoveExistingOtherProviders(DynamicArray Claim)
        {
            // step 2000B
            Claim.Insert("", 220, 2);
            Claim.Insert("", 221, 2);
            // 2010Aa
            Claim.Insert("", 94, 2);
            Claim.Insert("", 95, 2);
            // 2010AA
            Claim.Insert("", 222, 2);
            Claim.Insert("", 223, 2);
            // 2010Ab
            Claim.Insert("", 227, 2);
            Claim.Insert("", 228, 2);
        }

        /// <summary>
        /// Uses the same insertion pattern for fields 90 to 93, 356, 357 and 100.
        /// </summary>
        private static void MoveExistingOtherPatient(DynamicArray Claim)
        {
            // step 2300AA
            Claim.Insert("", 90, 2);
            Claim.Insert("", 91, 2);
            Claim.Insert("", 92, 2);
            Claim.Insert("", 93, 2);
            Claim.Insert("", 356, 2);
            Claim.Insert("", 357, 2);
            // step 2320
            Claim.Insert("", 100, 2);
        }

        /// <summary>
        /// Shifts all payer fields 80 to 89. AddOtherPayer then refills position 2 of fields 80 to
        /// 82 and 87 to 89.
        /// </summary>
        private static void MoveExistingOtherPayer(DynamicArray Claim)
        {
            // step 2320
            Claim.Insert("", 80, 2);
            Claim.Insert("", 81, 2);
            Claim.Insert("", 82, 2);
            Claim.Insert("", 83, 2);
            Claim.Insert("", 84, 2);
            Claim.Insert("", 85, 2);
            Claim.Insert("", 86, 2);
            Claim.Insert("", 87, 2);
            Claim.Insert("", 88, 2);
            Claim.Insert("", 89, 2);
        }

        /// <summary>
        /// Field 69 is shifted as one value here, although AddOtherSubscriber refills it subvalue
        /// by subvalue.
        /// </summary>
        private static void MoveExistingOtherSubscriber(DynamicArray Claim)
        {
            // step 2320
            Claim.Insert("", 60, 2);
            Claim.Insert("", 61, 2);
            Claim.Insert("", 62, 2);
            Claim.Insert("", 63, 2);
            Claim.Insert("", 64, 2);
            Claim.Insert("", 65, 2);
            Claim.Insert("", 66, 2);
            Claim.Insert("", 67, 2);
            Claim.Insert("", 68, 2);
            Claim.Insert("", 69, 2);
            Claim.Insert("", 72, 2);
            Claim.Insert("", 73, 2);
        }

        /// <summary>
        /// Before the shift, field 49 is set to "1" at positions 2 up to field 50's count, counting
        /// down. For example, when field 50 holds 3 values, positions 3 and 2 become "1". The
        /// insert then moves them to 4 and 3, and AddSBR writes "6" into the empty position 2.
        /// </summary>
        private static void MoveExistingLoop2320(DynamicArray Claim)
        {
            // step 2320
            for (int I = Claim.Field(50).count, loopTo = 2; I >= loopTo; I += -1)
                Claim.Value(49, I).StringValue = "1";
            Claim.Insert("", 49, 2);
            Claim.Insert("", 50, 2);
            Claim.Insert("", 54, 2);
            Claim.Insert("", 51, 2);
            Claim.Insert("", 52, 2);
            Claim.Insert("", 137, 2);
            Claim.Insert("", 53, 2);

            // adjudication date part of 2320, but ok here
            Claim.Insert("", 210, 2);
            Claim.Insert("", 211, 2);
            Claim.Insert("", 212, 2);
            Claim.Insert("", 213, 2);
            Claim.Insert("", 284, 2);
            Claim.Insert("", 285, 2);
            Claim.Insert("", 115, 2);

            // 1000B
            Claim.Insert("", 117, 2);
            Claim.Insert("", 116, 2);

            // 1000A
            // 145 and 146 are step 2330, but ok here
            Claim.Insert("", 145, 2);
            Claim.Insert("", 146, 2);
        }
    }
}
