/*
 * Computes a claim's amounts from a DynamicArray claim record and files a payment into that
 * record. Calculate resets the totals, reads the header amounts, claim-level adjustments and other
 * payers' payments, then walks each service line. For each line it sums charges, prior payments
 * and adjustments into arrays indexed from 1, and it writes each line's benefit to field 364 and
 * the claim benefit to field 214. FilePayment runs Calculate(true) and
 * ClaimChanger.WriteNewCOBIntoClaim, copies the current adjustments and line results into the
 * history fields, then clears the current ones. Amounts are ints read with int.TryParse, so empty
 * or unreadable text counts as 0.
 */
using System;
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAClaimPaymentMaster.Classes;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    internal class ClsClaim
    {
        // Exposed calculation properties
        public int LineCharges;
        public int MyPayments;
        public int MyPriorDeduction;
        public int MyLastDeduction;
        public int CurDeductions;
        public int CurClaimLevelDeduction;
        public int Benefit;
        public int PaymentsByOthers;
        public string ClaimId = string.Empty;
        public string ClaimType = string.Empty;
        public int DeductionsByOthers;
        public int PriorPayments;
        public int OpenAmount;
        public int ClaimAmount;
        public int Payercount;
        public int Linecount;
        public int PatientPaid;
        public int EstimatedAmountDue;
        public int DueFromPatient;
        public int COBPayment;

        // per-line and per-payer arrays
        private int[] mLineBenefit;
        private int[] mLineCharge;
        private int[] mLineDeduction;
        private int[] mLineDeductionPriorPayment;
        private int[] mLineDeductionNonCovered;
        private int[] mLinePriorPayment;
        private int[] mLineMyPayment;
        private int[] mLinePaymentsByOthers;
        private int[] mLineNonCovered;
        private int[] mLineOpenAmount;
        private int[] mLineMyPriorDeduction;
        private int[] mLineMyLastDeduction;
        /// <summary>
        /// These two arrays are allocated only when Payercount &gt; 1 and are indexed by payer
        /// position 2 to Payercount.
        /// </summary>
        private int[] mPayersPayment;
        private int[] mPayersLinePayment;

        /// <summary>
        /// Returns the sum of the C4 and D amounts in fields 284 and 285 for payer position X.
        /// </summary>
        public int PayersPayment(int X) => mPayersPayment[X];

        public DynamicArray ClaimItem;

        public DynamicArray GetItem() => ClaimItem;

        public int LineCharge(int X) => mLineCharge[X];

        public int LineBenefit(int X) => mLineBenefit[X];

        public int LineDeduction(int X) => mLineDeduction[X];

        public int LineDeductionForPriorPayment(int X) => mLineDeductionPriorPayment[X];

        public int LineDeductionForNonCovered(int X) => mLineDeductionNonCovered[X];

        public int LinePriorDeduction(int X) => mLineMyPriorDeduction[X];

        public int LineLastDeduction(int X) => mLineMyLastDeduction[X];

        public int LinePriorPayment(int X) => mLinePriorPayment[X];

        public int LineNonCovered(int X) => mLineNonCovered[X];

        public int LineOpenAmount(int X) => mLineOpenAmount[X];

        /// <summary>
        /// Unlike the other accessors, any exception here, such as an index past Linecount or
        /// arrays not yet built, is logged and 0 is returned.
        /// </summary>
        public int LineMyPayment(int X)
        {
            try
            {
                return mLineMyPayment[X];
            }
            catch (Exception ex)
            {
                Log835.GetLog().ErrorMessage("Error calculating line payment total.\n" + ex.Message);
                return 0;
            }
        }

        public int LinePaymentsByOthers(int X) => mLinePaymentsByOthers[X];

        /// <summary>
        /// The total payment amount in the given X loop.
        /// The X loop may have more than one payment
        /// Earlier in the claim processing I saved the position where the payer started, so
        /// I can get the payment for the given payer. 
        /// </summary>
        public int PayersLinePayment(int PayerIndex) => mPayersLinePayment[PayerIndex];

        public void FilePayment()
        {
            string separator = string.Empty;
            // Calculate runs first so that field 364 holds fresh line benefits before they are
            // copied into field 312 below.
            Calculate(true);
            // The claim is rewritten before the copies so that position 2 and each line's subvalue
            // 1 have been freed by the inserts.
            ClaimChanger.WriteNewCOBIntoClaim(ClaimItem);

            int I;
            // move new deductions into loop 2320
            int cnt1 = ClaimItem.Value(210, 2).count;
            for (I = 1; I <= ClaimItem.Field(205).count; I++)
            {
                ClaimItem.SubValue(209, 2, cnt1 + I).StringValue = ClaimItem.Value(5, 1).StringValue;
                ClaimItem.SubValue(210, 2, cnt1 + I).StringValue = ClaimItem.Value(205, I).StringValue;
                ClaimItem.SubValue(211, 2, cnt1 + I).StringValue = ClaimItem.Value(206, I).StringValue;
                ClaimItem.SubValue(212, 2, cnt1 + I).StringValue = ClaimItem.Value(207, I).StringValue;
                ClaimItem.SubValue(213, 2, cnt1 + I).StringValue = ClaimItem.Value(208, I).StringValue;
            }

            // move existing lines into adjustment area. 
            for (I = 1; I <= Linecount; I++)
            {
                // A line is moved only when its benefit in field 364 parses to a non-zero number
                // or it has adjustment groups in field 360.
                int.TryParse(ClaimItem.Value(364, I).StringValue, out int i);
                if (i != 0 || System.Convert.ToDouble(ClaimItem.Value(360, I).count) > 0d)
                {
                    // J stays at 1, so every write targets subvalue 1, the slot MoveExistingCOB
                    // freed by its inserts.
                    int J = 1;
                    ClaimItem.SubValue(311, I, J).StringValue = ClaimItem.Value(82, 1).StringValue;
                    ClaimItem.SubValue(312, I, J).StringValue = ClaimItem.Value(364, I).StringValue;
                    // Replaces the Unidata.SVM delimiters with Unidata.TM so that the line's
                    // multi-part value fits inside one subvalue of field 313.
                    ClaimItem.SubValue(313, I, J).StringValue = ClaimItem.Value(298, I).StringValue.Replace(Unidata.SVM, Unidata.TM);
                    ClaimItem.SubValue(314, I, J).StringValue = ClaimItem.Value(297, I).StringValue;
                    ClaimItem.SubValue(315, I, J).StringValue = ClaimItem.Value(301, I).StringValue;
                    ClaimItem.SubValue(316, I, J).StringValue = ClaimItem.Value(366, I).StringValue;
                    for (int K = 1, loopTo1 = System.Convert.ToInt32(ClaimItem.Value(360, I).count); K <= loopTo1; K++)
                    {
                        // The first adjustment is stored as it is. Each later one is concatenated
                        // onto it with separator, so all K adjustments end up in one subvalue.
                        if (System.Convert.ToString(ClaimItem.SubValue(317, I, J).StringValue) == "")
                        {
                            ClaimItem.SubValue(317, I, J).StringValue = ClaimItem.SubValue(360, I, K).StringValue;
                            ClaimItem.SubValue(318, I, J).StringValue = ClaimItem.SubValue(361, I, K).StringValue;
                            ClaimItem.SubValue(319, I, J).StringValue = ClaimItem.SubValue(362, I, K).StringValue;
                            ClaimItem.SubValue(320, I, J).StringValue = ClaimItem.SubValue(363, I, K).StringValue;
                        }
                        else
                        {
                            ClaimItem.SubValue(317, I, J).StringValue = System.Convert.ToString(ClaimItem.SubValue(317, I, J).StringValue) + separator + System.Convert.ToString(ClaimItem.SubValue(360, I, K).StringValue);
                            ClaimItem.SubValue(318, I, J).StringValue = System.Convert.ToString(ClaimItem.SubValue(318, I, J).StringValue) + separator + System.Convert.ToString(ClaimItem.SubValue(361, I, K).StringValue);
                            ClaimItem.SubValue(319, I, J).StringValue = System.Convert.ToString(ClaimItem.SubValue(319, I, J).StringValue) + separator + System.Convert.ToString(ClaimItem.SubValue(362, I, K).StringValue);
                            ClaimItem.SubValue(320, I, J).StringValue = System.Convert.ToString(ClaimItem.SubValue(320, I, J).StringValue) + separator + System.Convert.ToString(ClaimItem.SubValue(363, I, K).StringValue);
                        }
                    }

                    ClaimItem.SubValue(321, I, J).StringValue = ClaimItem.Value(5, 1).StringValue;
                    ClaimItem.SubValue(322, I, J).StringValue = ClaimItem.Value(366, I).StringValue;
                }
            }

            {
                // Field 104 is parsed into pr. When pr is non-zero or adjustments exist, a C4
                // entry carrying that amount is added to fields 284 and 285 at position 2.
                int.TryParse(ClaimItem.Field(104).StringValue, out int pr);
                if (pr != 0 || ClaimItem.Value(360, I).count > 0 || ClaimItem.Value(210, 1).count > 0)
                {
                    ClaimItem.SubValue(284, 2, -1).StringValue = "C4";
                    ClaimItem.SubValue(285, 2, -1).StringValue = pr.ToString();
                }
            }

            // The current adjustment fields are cleared once copied. The benefit moved into field
            // 312 is then read as a prior payment by the next Calculate.
            ClaimItem.Field(360).StringValue = "";
            ClaimItem.Field(361).StringValue = "";
            ClaimItem.Field(362).StringValue = "";
            ClaimItem.Field(363).StringValue = "";
            ClaimItem.Field(364).StringValue = "";
            ClaimItem.Field(205).StringValue = "";
            ClaimItem.Field(206).StringValue = "";
            ClaimItem.Field(207).StringValue = "";
            ClaimItem.Field(208).StringValue = "";
        }

        /// <summary>
        /// When subtractPrevPayments is true, prior line payments, other payers' C4 and D amounts
        /// and the patient-paid amount reduce the open amount and the benefit.
        /// </summary>
        public void Calculate(bool subtractPrevPayments)
        {
            int I;
            int k = 0;

            // Any exception is logged and swallowed. The totals then keep whatever values were
            // reached before the failure.
            try
            {
                PaymentsByOthers = 0;
                CurClaimLevelDeduction = 0;
                LineCharges = 0;
                MyPayments = 0;
                MyLastDeduction = 0;
                CurDeductions = 0;
                Benefit = 0;
                DeductionsByOthers = 0;
                PriorPayments = 0;
                OpenAmount = 0;
                ClaimAmount = 0;
                COBPayment = 0;

                // data from claim header
                ClaimType = ClaimItem.Field(130).StringValue;
                if (ClaimType == "M")
                    ClaimType = "P";
                if (ClaimType == "H")
                    ClaimType = "I";
                // The payer count comes from field 80. With a single payer, every loop that starts
                // at payer 2 is skipped.
                Payercount = System.Convert.ToInt32(ClaimItem.Field(80).count);
                if (Payercount > 1)
                {
                    mPayersPayment = new int[Payercount + 1];
                    mPayersLinePayment = new int[Payercount + 1];
                }

                // An empty or unreadable count, amount or total below counts as 0, as the other
                // amounts of the claim do.
                int.TryParse(ClaimItem.Field(131).StringValue, out Linecount);

                mLineCharge = new int[Linecount + 1];

                mLineDeduction = new int[Linecount + 1];

                mLineDeductionPriorPayment = new int[Linecount + 1];

                mLineDeductionNonCovered = new int[Linecount + 1];

                mLinePriorPayment = new int[Linecount + 1];

                mLineNonCovered = new int[Linecount + 1];

                mLineOpenAmount = new int[Linecount + 1];

                mLineBenefit = new int[Linecount + 1];

                mLineMyPayment = new int[Linecount + 1];

                mLinePaymentsByOthers = new int[Linecount + 1];

                mLineMyPriorDeduction = new int[Linecount + 1];

                mLineMyLastDeduction = new int[Linecount + 1];

                // ClaimAmount seeds OpenAmount here, but OpenAmount is recomputed from the line
                // charges further down.
                int.TryParse(ClaimItem.Field(111).StringValue, out ClaimAmount);

                OpenAmount = ClaimAmount;

                // Locate gives the position of a qualifier in field 132, and the matching amount
                // is read from field 133 at the same position.
                if (ClaimItem.Field(132).Locate("C5", out I, "AL"))
                {
                    int.TryParse(ClaimItem.Value(133, I).StringValue, out int Estimate);
                    EstimatedAmountDue = Estimate;
                }
                if (ClaimItem.Field(132).Locate("F5", out I, "AL"))
                {
                    int.TryParse(ClaimItem.Value(133, I).StringValue, out int Paid);
                    PatientPaid = Paid;
                }
                if (ClaimItem.Field(132).Locate("F3", out I, "AL"))
                {
                    int.TryParse(ClaimItem.Value(133, I).StringValue, out int AmountDue);
                    DueFromPatient = AmountDue;
                }

                // process claim-level adjustments
                I = ClaimItem.Field(205).count;
                // Sums the claim-level adjustment amounts in field 207, skipping empty values.
                // Later, line adjustments are added on top of this total, which is kept separately
                // in CurClaimLevelDeduction.
                for (int J = 1, loopTo = I; J <= loopTo; J++)
                {
                    string X = ClaimItem.Value(207, J).StringValue;
                    if (X != "")
                    {
                        int.TryParse(X, out int x);
                        CurDeductions += x;
                    }
                }

                CurClaimLevelDeduction = CurDeductions;

                DeductionsByOthers = 0;

                // Adds every subvalue of field 212 for payer positions 2 and up.
                for (int Y = 2; Y <= Payercount; Y++)
                {
                    for (int X = 1, loopTo2 = ClaimItem.Value(212, Y).count; X <= loopTo2; X++)
                    {
                        if (ClaimItem.SubValue(212, Y, X).StringValue != "")
                        {
                            int.TryParse(ClaimItem.SubValue(212, Y, X).StringValue, out int PR);
                            DeductionsByOthers += PR;
                        }
                    }
                }

                // takes all the payment amounts in loop 2320 and puts them in
                // an array for later use. We don't care about the PROC ADJ group.
                if (Payercount > 1)
                {
                    // Only the C4 and D entries count. Each one adds both to the claim total
                    // COBPayment and to that payer's own entry.
                    for (int Y = 2; Y <= Payercount; Y++)
                    {
                        for (int Z = 1, loopTo4 = ClaimItem.Value(284, Y).count; Z <= loopTo4; Z++)
                        {
                            if (ClaimItem.SubValue(284, Y, Z).StringValue == "C4" || ClaimItem.SubValue(284, Y, Z).StringValue == "D")
                            {
                                int.TryParse(ClaimItem.SubValue(285, Y, Z).StringValue, out int X);
                                COBPayment += X;
                                mPayersPayment[Y] += X;
                            }
                        }
                    }
                }

                for (int X = 1, loopTo5 = Linecount; X <= loopTo5; X++)
                {
                    mLineMyPriorDeduction[X] = 0;
                    mLineBenefit[X] = 0;
                    mLineOpenAmount[X] = 0;
                    int.TryParse(ClaimItem.Value(299, X).StringValue, out mLineCharge[X]);
                    int.TryParse(ClaimItem.Value(303, X).StringValue, out mLineNonCovered[X]);

                    // prior payments
                    mLinePriorPayment[X] = 0;
                    // Each subvalue of field 312 is one prior payment. When its payer in field 311
                    // is empty or equals field 80 value 1, it counts as mine, otherwise as someone
                    // else's. The line arrays keep the last amount matched, while MyPayments and
                    // PaymentsByOthers sum all of them.
                    for (int Y = 1, loopTo6 = ClaimItem.Value(312, X).count; Y <= loopTo6; Y++)
                    {
                        int.TryParse(ClaimItem.SubValue(312, X, Y).StringValue, out k);
                        mLinePriorPayment[X] += k;
                        if (ClaimItem.SubValue(311, X, Y).StringValue == "" || ClaimItem.SubValue(311, X, Y).StringValue == ClaimItem.Value(80, 1).StringValue)
                        {
                            MyPayments += k;
                            mLineMyPayment[X] = k;

                            // check the line adjustment if there is any
                            int.TryParse(ClaimItem.TextValue(319, X, 1, Y).StringValue, out int j);
                            // The amount is read from text position Y of the first subvalue of
                            // field 319.
                            mLineMyLastDeduction[X] = j;
                        }
                        else
                        {
                            PaymentsByOthers += k;
                            mLinePaymentsByOthers[X] = k;
                            // The payer is looked up in field 82. Only positions above 1 add to
                            // that payer's line total.
                            if (ClaimItem.Field(82).Locate(ClaimItem.SubValue(311, X, Y).StringValue, out int Z, "AL"))
                            {
                                if (Z > 1)
                                    mPayersLinePayment[Z] += k;
                            }
                        }
                    }

                    MyPriorDeduction += mLineMyPriorDeduction[X];
                    MyLastDeduction += mLineMyLastDeduction[X];
                    PriorPayments += mLinePriorPayment[X];

                    // deductions
                    // per-line-level adjustments
                    mLineDeduction[X] = 0;
                    // A failed parse leaves x at 0. LineStarted is set only when at least one
                    // amount in field 362 parses. An OA group with code 23 also counts toward the
                    // prior-payment deduction, and OA with code 96 toward the non-covered
                    // deduction.
                    mLineDeductionPriorPayment[X] = 0;
                    mLineDeductionNonCovered[X] = 0;
                    bool LineStarted = false;
                    int J = ClaimItem.Value(362, X).count;
                    for (int Y = 1, loopTo7 = J; Y <= loopTo7; Y++)
                    {
                        if (int.TryParse(ClaimItem.SubValue(362, X, Y).StringValue, out int x))
                        {
                            mLineDeduction[X] += x;
                            LineStarted = true;
                        }

                        string grp = ClaimItem.SubValue(360, X, Y).StringValue;
                        string code = ClaimItem.SubValue(361, X, Y).StringValue;
                        if (grp == "OA" && code == "23")
                        {
                            mLineDeductionPriorPayment[X] += x;
                        }
                        else if (grp == "OA" && code == "96")
                        {
                            mLineDeductionNonCovered[X] += x;
                        }
                    }

                    CurDeductions += mLineDeduction[X];

                    LineCharges += mLineCharge[X];
                    // The open amount is the charge, minus prior payments only when they are being
                    // subtracted.
                    mLineOpenAmount[X] = mLineCharge[X] - (subtractPrevPayments ? mLinePriorPayment[X] : 0);
                    // A line with adjustments gets its charge minus the adjustments. A line
                    // without them gets its charge minus prior payment and non-covered when
                    // subtracting. For example, charge 10000, prior 3000 and non-covered 1000 give
                    // 6000, while one adjustment of 2500 would give 7500.
                    if (LineStarted)
                    {
                        mLineBenefit[X] = mLineCharge[X] - mLineDeduction[X];
                    }
                    else
                    {
                        mLineBenefit[X] = mLineCharge[X];
                        if (subtractPrevPayments)
                            mLineBenefit[X] -= mLinePriorPayment[X] + mLineNonCovered[X];
                    }

                    ClaimItem.Value(364, X).StringValue = mLineBenefit[X].ToString();
                }

                // OpenAmount is recomputed here, replacing the ClaimAmount value set earlier.
                OpenAmount = LineCharges;
                if (subtractPrevPayments)
                    OpenAmount -= COBPayment;
                if (ClaimItem.Field(132).Locate("F5", out I, "AL"))
                {
                    int.TryParse(ClaimItem.Value(133, I).StringValue, out PatientPaid);
                    if (subtractPrevPayments)
                        OpenAmount -= PatientPaid;
                }

                if (ClaimItem.Field(132).Locate("F3", out I, "AL"))
                    int.TryParse(ClaimItem.Value(133, I).StringValue, out DueFromPatient);

                // For example, line charges 10000, COBPayment 3000 and PatientPaid 500 give an
                // open amount of 6500. With current deductions 2000 this gives 4500. Because
                // deductions are above 0 and subtraction is on, PatientPaid, PaymentsByOthers
                // (3000) and MyPayments (0) are added back, giving 8000.
                Benefit = OpenAmount - MyPriorDeduction - CurDeductions;
                if (CurDeductions > 0 & subtractPrevPayments)
                    Benefit += PatientPaid + PaymentsByOthers + MyPayments;

                // The claim-level benefit is stored in field 214, alongside the per-line values
                // written to field 364 above.
                ClaimItem.Field(214).StringValue = Benefit.ToString();
            }
            catch (Exception ex)
            {
                Log835.GetLog().ErrorMessage("Error while calculating claim.\n" + ex.Message);
            }
        }
    }
}
