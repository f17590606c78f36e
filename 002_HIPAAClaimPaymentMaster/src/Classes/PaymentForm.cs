/*
 * Lays out 835 claim payment records as printed pages, on a GDI+ Graphics or a PdfSharp XGraphics.
 * It can be driven by the PrintDocument event handlers or by calling BeginPrint, PrintPage and
 * EndPrint directly. SetRecord or SetRecordSet picks a single record or a list of records.
 * PrintPage then picks a layout by the FormStyle registry value: the PaymentItem layout in the
 * PrintForm overloads, or the segment-by-segment layout in NewPrintForm. Each PrintPage call draws
 * one page and returns true only when nothing is left, so the position fields, CurrentItem,
 * CurrentSegment, CurrentSubSection and the static PrintingExtensions.CurrentSubItem carry the
 * place from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DynamicArrayNamespace;
using HIPAAUtilities;
using PdfSharp.Drawing;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Layout state is kept in fields so it survives between PrintPage calls. When a drawing call
    /// runs out of room, the page method returns false and the next call picks up from those
    /// fields.
    /// </summary>
    public class PaymentForm : HIPAAUtilities.PrintForms, HIPAAUtilities.Print.IPrintForm
    {
        #region Variables
        /// <summary>
        /// Reset to 10 by Initialize and at the start of both PrintForm overloads.
        /// </summary>
        public int ImageHeight;
        /// <summary>
        /// 1-based index into the claim list of the next claim to print. Both list loops start from
        /// it, so a claim left half printed on one page is resumed on the next.
        /// PrintForm(List&lt;string&gt;) sets it back to 1 after the last claim, and Initialize
        /// does too.
        /// </summary>
        public int CurrentItem;
        public Dictionary<int, string> Claims;
        /// <summary>
        /// True when the DisplayMode registry value is "SingleClaim". In the PaymentItem layout
        /// each claim then ends its page, and claims that continue a group get this value as their
        /// new-page flag.
        /// </summary>
        public bool PageForEachClaim;

        /// <summary>
        /// The PaymentItem being painted. It is kept when Paint returns false, so the next page
        /// resumes the same item with the new printer, and it is set to null once painted.
        /// </summary>
        private PaymentItem _item;
        /// <summary>
        /// Claim number within the current group of claims that share field 3, starting at 1 for
        /// each group. It is passed to PaymentItem and compared with _item.ClaimNo to decide
        /// whether to resume the kept item.
        /// </summary>
        private int _numOfClaim;
        /// <summary>
        /// _records and _record are the two input modes. SetRecord fills _record and clears
        /// _records, SetRecordSet does the reverse, and PrintPage tests _records for null to pick
        /// the mode.
        /// </summary>
        private List<string> _records;
        private DynamicArray _record;
        /// <summary>
        /// Index given with SetRecord and stored here; SetRecordSet sets it to 0.
        /// </summary>
        private int _currentId;

        /// <summary>
        /// Drawing position, passed by ref to the oPrinter drawing calls, which move it.
        /// NewPrintForm puts it at (10, 28) at each page start, and its height checks compare
        /// against 28, 36, 210 and 220.
        /// </summary>
        private float CurrentX;
        private float CurrentY;
        #endregion

        /// <summary>
        /// Returns the record from SetRecord or the last one loaded by
        /// PrintForm(List&lt;string&gt;); it is null after SetRecordSet until a claim is loaded.
        /// </summary>
        public DynamicArray CurrentRecord
        {
            get { return _record; }
        }

        /// <summary>
        /// Field 3 of the claim that began the current group in PrintForm(List&lt;string&gt;). A
        /// change in field 3, or an empty field 3, starts a new group with claim number 1 and a
        /// forced new page.
        /// </summary>
        string st_segment = "";
        /// <summary>
        /// 1-based index of the service line (value of field 70) that the LINES segment starts
        /// from, so that a page break inside the lines resumes at the right line. It is reset to 1
        /// when the lines are done.
        /// </summary>
        private int CurrentSubSection = 1;
        int LastPayment = 1;
        /// <summary>
        /// Holds the name of the next segment for the NewPrintForm state machine. It moves through
        /// HEADER, TS3, TS2, PATIENT, INSURED, CORRECTED, SERVICENAME, CARRIER, PRIORITY, CLP, REF,
        /// DTM, AMT, QTY, MIA, MOA, CAS and LINES. Any other name reaches the default case, which
        /// ends the claim.
        /// </summary>
        string CurrentSegment = "HEADER";
        /// <summary>
        /// True while the "Explanation of Payment" title is still due for the current claim. It is
        /// cleared when the title is drawn and set back to true when a claim ends.
        /// </summary>
        bool FirstPage = true;
        /// <summary>
        /// True while the current segment's heading has not been drawn yet. A draw that runs out of
        /// room leaves it false, so the continuation on the next page does not repeat the heading.
        /// Finishing a segment sets it to true for the next one.
        /// </summary>
        bool NewSegment = true;
        // Set when a service line's table ran past a page, so the next page skips the line's
        // fields and goes on with the table.
        bool LineTableStarted = false;

        #region Constructors
        /// <summary>
        /// Each constructor passes the 835 registry and log wrappers to the base form and then runs
        /// Initialize; this one gives no drawing target.
        /// </summary>
        public PaymentForm() : base(Registry835.GetRegistryWrapper(), Log835.GetLog())
        {
            Initialize();
        }

        /// <summary>
        /// Draws to a GDI+ Graphics, as handed out by PrintDocument.
        /// </summary>
        public PaymentForm(Graphics gr) : base(gr, Registry835.GetRegistryWrapper(), Log835.GetLog())
        {
            Initialize();
        }

        /// <summary>
        /// Draws to a PdfSharp XGraphics for PDF output.
        /// </summary>
        public PaymentForm(XGraphics gr) : base(gr, Registry835.GetRegistryWrapper(), Log835.GetLog())
        {
            Initialize();
        }

        /// <summary>
        /// Resets ImageHeight, CurrentItem and st_segment for a new print run, and reads
        /// PageForEachClaim again from the registry. CurrentSegment, CurrentSubSection, FirstPage,
        /// NewSegment and LineTableStarted are not touched here. It is called by each constructor
        /// and by BeginPrint.
        /// </summary>
        private void Initialize()
        {
            ImageHeight = 10;
            CurrentItem = 1;
            st_segment = "";

            PageForEachClaim = reg["DisplayMode"] != null && reg["DisplayMode"].ToString() == "SingleClaim";

            // PaymentItem.SegmentHeight is static and so shared by every form; a zero is replaced
            // by the default 10.
            if (PaymentItem.SegmentHeight == 0) { PaymentItem.SegmentHeight = 10; }

        }
        #endregion

        #region GDI Methods
        /// <summary>
        /// PrintDocument handlers; each one forwards to the parameterless method of the same name.
        /// </summary>
        public void BeginPrint(object sender, PrintEventArgs e)
        {
            BeginPrint();
        }

        public void EndPrint(object sender, PrintEventArgs e)
        {
            EndPrint();
        }

        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each page brings its own Graphics, so it is handed to the base before anything is
            // drawn.
            SetGraphics(e.Graphics);
            // PrintPage returns true when all claims are printed, which is the opposite of
            // HasMorePages.
            e.HasMorePages = !PrintPage();

        }
        public void BeginPrint()
        {
            Initialize();
        }

        /// <summary>
        /// Draws one page and returns true when nothing is left. FormStyle is read with a default
        /// of true: true gives the PaymentItem layout of the PrintForm overloads, and false gives
        /// the segment layout of NewPrintForm. In either layout a null _records means SetRecord was
        /// used; for NewPrintForm the single record is wrapped in a one-item list of its string
        /// value.
        /// </summary>
        public bool PrintPage()
        {
            if (!reg.BooleanValueWithDefaultTrue( "FormStyle"))
            {
                if (_records == null)
                {
                    return NewPrintForm(new List<string> {_record.StringValue});
                }

                return NewPrintForm(_records);
            }

            if (_records == null)
            {
                return PrintForm(_record, _currentId);
            }

            return PrintForm(_records);
        }

        public void EndPrint()
        {

        }

        /// <summary>
        /// Raised after a record is printed. Can have multiple anonymous functions registered.
        /// </summary>
        public event EventHandler<HIPAAUtilities.Print.RecordPrintedEventArgs> RecordIsPrinted;

        /// <summary>
        /// Manager's method to raise the RecordIsPrinted event. 
        /// </summary>
        private void OnRecordIsPrinted(HIPAAUtilities.Print.RecordPrintedEventArgs e)
        {
            // Raised only when at least one handler is attached.
            if (RecordIsPrinted != null) { RecordIsPrinted(this, e); }
        }

        /// <summary>
        /// Draws the claims from CurrentItem on as one page of the segment layout, and returns true
        /// when the list is used up. Each pass of the do loop draws one segment and moves
        /// CurrentSegment on. When a drawing call returns false, the method returns false with
        /// CurrentSegment unchanged, so the next call draws that segment again on a new page. The
        /// for loop has no increment: i moves only in the default case, when a claim ends.
        /// </summary>
        private bool NewPrintForm(List<string> claims)
        {
            // Each call starts at the top left of a page, below the logo and borders drawn next.
            CurrentX = 10.0F;
            CurrentY = 28.0F;

            oPrinter.Draw835LogoAndPageBoundries(true);

            // i starts at CurrentItem so that a claim broken over pages is resumed. When the do
            // loop ends because CanPrintMore is false, the for loop runs again with the same i,
            // which rebuilds the PaymentItem for the same claim.
            for (int i = CurrentItem; i <= claims.Count;)
            {
                if (FirstPage)
                {
                    FirstPage = false;
                    oPrinter.DrawCenteredHeader("Explanation of Payment", ref CurrentX, ref CurrentY, 85.0F);
                }

                // The claim string is parsed again on each pass, and only its Payment record is
                // used below. It is passed the current _numOfClaim and false as the new-page flag.
                PaymentItem item = new PaymentItem(oPrinter, new DynamicArray(claims[i - 1]), this, _numOfClaim, false);

                DynamicArray CurrentRecordPay = item.Payment;

                // A continue inside this do loop jumps to the CanPrintMore test, so skipping an
                // empty segment still checks the room left on the page.
                do
                {
                    // If we are at the end of the page, return false, so we can start printing a new page
                    if (CurrentY > 210.0F)
                    {
                        CurrentX = 10.0F;
                        CurrentY = 28.0F;
                        return false;
                    }

                    switch (CurrentSegment)
                    {
                        case "HEADER":
                            {
                                // The HEADER block is drawn only when CurrentY is exactly 36.0. At
                                // any other height the position is reset to the page top and false
                                // is returned, so the block starts on a fresh page.
                                if (CurrentY != 36.0F)
                                {
                                    CurrentX = 10.0F;
                                    CurrentY = 28.0F;
                                    return false;
                                }

                                // Payer and payee come from fields 10 to 14 and 20 to 24: name,
                                // address lines with value marks turned to spaces, and a city
                                // line. Trim(',') strips commas only at the ends, so an empty
                                // field 12 with field 13 "ST" gives " ST" followed by a space and
                                // the zip text.
                                oPrinter.DrawExtendedField("Payer:", new List<string>
                            {
                                CurrentRecordPay.Value(10, 1).StringValue,
                                CurrentRecordPay.Field(11).StringValue.Replace(Unidata.VM, " "),
                                (CurrentRecordPay.Field(12).StringValue + ", " + CurrentRecordPay.Field(13).StringValue + " " + HIPAAUtilities.StringFunc.Zip(CurrentRecordPay.Field(14).StringValue)).Trim(',')
                            }, ref CurrentX, ref CurrentY, 100, true, false);

                                oPrinter.DrawExtendedField("Payee:", new List<string>
                            {
                                CurrentRecordPay.Value(20, 1).StringValue,
                                CurrentRecordPay.Field(21).StringValue.Replace(Unidata.VM, " "),
                                (CurrentRecordPay.Field(22).StringValue + ", " + CurrentRecordPay.Field(23).StringValue + " " + HIPAAUtilities.StringFunc.Zip(CurrentRecordPay.Field(24).StringValue)).Trim(',')
                            }, ref CurrentX, ref CurrentY, 99.775F, false, true);

                                // Payer and payee IDs from value 3 of fields 10 and 20 are drawn
                                // together on one boxed line.
                                oPrinter.DrawRectangleLine(new Dictionary<string, string>
                            {
                                {"Payer ID", CurrentRecordPay.Value(10, 3).StringValue},
                                {"Payee ID", CurrentRecordPay.Value(20, 3).StringValue}
                            }, ref CurrentX, ref CurrentY);

                                // Payment details come from fields 4 and 5. The pay method code is
                                // looked up in the PaymentMethod table, the date is formatted as
                                // D8 and the total as currency.
                                Dictionary<string, string> OSI4 = new Dictionary<string, string>
                            {
                                {"Pay Method", DictionariesMethods.RefLookUpInDict(Dictionaries835.PaymentMethod, CurrentRecordPay.Value(4, 4).StringValue)},
                                {"Bank ID", CurrentRecordPay.Value(4, 13).StringValue},
                                {"Payer Account #", CurrentRecordPay.Value(4, 9).StringValue},
                                {"Payee Account #", CurrentRecordPay.Value(4, 15).StringValue},
                                {"Chk Iss./EFT Date", HIPAAUtilities.StringFunc.DateFormat(CurrentRecordPay.Value(4, 16).StringValue, "D8")},
                                {"Total Amt.", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(4, 2).StringValue)},
                                {"Check/EFT No", CurrentRecordPay.Value(5, 2).StringValue}
                            };

                                // The business contact (qualifier CX) is read only from value 1 of
                                // field 17; its name is added when present.
                                if (CurrentRecordPay.SubValue(17, 1, 2).StringValue != "" && CurrentRecordPay.SubValue(17, 1, 1).StringValue == "CX") { OSI4.Add("Business Contact Person", CurrentRecordPay.SubValue(17, 1, 2).StringValue); }

                                // Communication numbers of that CX contact come from the subvalues
                                // of value 1 in field 18 (qualifier) and field 19 (number). Each
                                // label comes from the CommCode table, and a qualifier containing
                                // TE or FX has its number formatted as a phone number.
                                if (CurrentRecordPay.Value(18, 1).StringValue != "" && CurrentRecordPay.SubValue(17, 1, 1).StringValue == "CX")
                                    for (int j = 1; j <= CurrentRecordPay.Value(18, 1).count; j++)
                                    {
                                        OSI4.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.CommCode, CurrentRecordPay.SubValue(18, 1, j).StringValue),
                                            CurrentRecordPay.SubValue(18, 1, j).StringValue.Contains("TE") || CurrentRecordPay.SubValue(18, 1, j).StringValue.Contains("FX") ? HIPAAUtilities.StringFunc.Phone(CurrentRecordPay.SubValue(19, 1, j).StringValue) : CurrentRecordPay.SubValue(19, 1, j).StringValue);
                                    }

                                // Every value of field 17 is scanned for BL and IC contacts. For
                                // BL, the ContainsKey check keeps a number whose label is already
                                // present, such as one added by the CX block, from being added a
                                // second time.
                                for (int j = 1; j <= CurrentRecordPay.Field(17).count; j++)
                                {
                                    if (CurrentRecordPay.SubValue(17, j, 1).StringValue == "BL")
                                    {
                                        if (CurrentRecordPay.SubValue(17, j, 2).StringValue != "")
                                        {
                                            OSI4.Add("Technical Contact Person", CurrentRecordPay.SubValue(17, j, 2).StringValue);
                                        }
                                        if (CurrentRecordPay.Value(18, j).StringValue != "")
                                        {
                                            for (int k = 1; k <= CurrentRecordPay.Value(18, j).count; k++)
                                            {
                                                if (!OSI4.ContainsKey(DictionariesMethods.RefLookUpInDict(Dictionaries835.CommCode, CurrentRecordPay.SubValue(18, j, k).StringValue)))
                                                {
                                                    OSI4.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.CommCode, CurrentRecordPay.SubValue(18, j, k).StringValue),
                                                        CurrentRecordPay.SubValue(18, j, k).StringValue.Contains("TE") || CurrentRecordPay.SubValue(18, j, k).StringValue.Contains("FX") ? HIPAAUtilities.StringFunc.Phone(CurrentRecordPay.SubValue(19, j, k).StringValue) : CurrentRecordPay.SubValue(19, j, k).StringValue);
                                                }
                                            }
                                        }
                                    }

                                    // An IC contact adds the first number of its value in field 19
                                    // as the payer web site.
                                    if (CurrentRecordPay.SubValue(17, j, 1).StringValue == "IC" && CurrentRecordPay.Value(18, j).StringValue != "") { OSI4.Add("Payer Web Site", CurrentRecordPay.SubValue(19, j, 1).StringValue); }
                                }

                                // Value 1 of field 27 holds a delivery method code, shown through
                                // the RDMCode table.
                                if (CurrentRecordPay.Field(27).StringValue != "") { OSI4.Add("Delivery Method", DictionariesMethods.RefLookUpInDict(Dictionaries835.RDMCode, CurrentRecordPay.Value(27, 1).StringValue)); }

                                oPrinter.DrawDictionaryFields(OSI4, ref CurrentX, ref CurrentY);
                                // After the header the next segment starts with its heading due
                                // and CurrentSubItem back at 0.
                                NewSegment = true;
                                CurrentSegment = "TS3";
                                PrintingExtensions.CurrentSubItem = 0;
                                break;
                            }

                        case "TS3":
                            {
                                // TS3 and TS2 are printed only when field 57 is "1"; otherwise the
                                // state moves on without drawing.
                                if (CurrentRecordPay.Field(31).StringValue != "" && CurrentRecordPay.Field(57).StringValue == "1")
                                {
                                    if (NewSegment)
                                    {
                                        // CountStr is value 4 of field 31. "1" gives the singular
                                        // heading, and any other value is put into the plural, so
                                        // "3" gives "...for the following 3 Claims".
                                        string CountStr = CurrentRecordPay.Value(31, 4).StringValue;

                                        if (CurrentRecordPay.Field(57).StringValue == "1")
                                        {
                                            oPrinter.DrawHeader(CountStr == "1" ? "Provider Summary Information for the following Claim" : "Provider Summary Information for the following " + CurrentRecordPay.Value(31, 4).StringValue + " Claims", string.Empty, ref CurrentY);
                                        }
                                        else if (HIPAAUtilities.StringFunc.IsNumeric(CurrentRecordPay.Field(57).StringValue))
                                        {
                                            oPrinter.DrawHeader("This is the " + HIPAAUtilities.StringFunc.GetOrdinal(Convert.ToInt32(CurrentRecordPay.Field(57).StringValue)) + " Claim in a summary of " + CountStr + " Claims.", string.Empty, ref CurrentY);
                                        }

                                        NewSegment = false;
                                    }

                                    Dictionary<string, string> TS3Dict = new Dictionary<string, string>();

                                    // Each non-empty value of field 31 becomes a row labelled by
                                    // TS3Description. Value 3 is a date in D8 form, values below 5
                                    // and value 23 are shown as they are, and the rest are shown
                                    // as currency; value 7, for example, goes through FormatC.
                                    for (int j = 0; j <= CurrentRecordPay.Field(31).count; j++)
                                    {
                                        string FieldStr = CurrentRecordPay.Value(31, j).StringValue;
                                        if (FieldStr != "")
                                        {

                                            if (j == 3) { TS3Dict.Add(TS3.TS3Description(j), HIPAAUtilities.StringFunc.DateFormat(FieldStr, "D8")); }

                                            else if ((j == 23) || (j < 5)) { TS3Dict.Add(TS3.TS3Description(j), FieldStr); }

                                            else { TS3Dict.Add(TS3.TS3Description(j), HIPAAUtilities.StringFunc.FormatC(FieldStr)); }
                                        }
                                    }

                                    // A false from the drawing call means the page ran out.
                                    // Returning false keeps CurrentSegment at TS3 and NewSegment
                                    // false, so the next page continues the rows without a new
                                    // heading. Every later segment handles a failed draw the same
                                    // way.
                                    if (!oPrinter.DrawDictionaryFields(TS3Dict, ref CurrentX, ref CurrentY))
                                    {
                                        NewSegment = false;
                                        return false;
                                    }

                                    // CurrentSubItem goes back to 0 only after the whole
                                    // dictionary is drawn, so a partly drawn one keeps its value
                                    // for the call on the next page.
                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "TS2";
                                }
                                else
                                {
                                    CurrentSegment = "TS2";
                                    continue;
                                }
                                break;
                            }

                        case "TS2":
                            {
                                // TS2 rows come from field 32, under the same field 57 rule as
                                // TS3.
                                if (CurrentRecordPay.Field(32).StringValue != "" && CurrentRecordPay.Field(57).StringValue == "1")
                                {
                                    if (NewSegment) { oPrinter.DrawHeader("TS2", string.Empty, ref CurrentY); NewSegment = false; }

                                    Dictionary<string, string> TS2Dict = new Dictionary<string, string>();

                                    for (int j = 0; j <= CurrentRecordPay.Field(32).count; j++)
                                    {
                                        if (CurrentRecordPay.Value(32, j).StringValue != "")
                                        {
                                            // Values 7, 10 to 14 and 16 are shown as they are;
                                            // every other value is formatted as currency.
                                            switch (j)
                                            {
                                                case 7:
                                                case 10:
                                                case 11:
                                                case 12:
                                                case 13:
                                                case 14:
                                                case 16:
                                                    TS2Dict.Add(TS2.TS2Description(j), CurrentRecordPay.Value(32, j).StringValue);
                                                    break;
                                                default:
                                                    TS2Dict.Add(TS2.TS2Description(j), HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(32, j).StringValue));
                                                    break;
                                            }
                                        }
                                    }

                                    if (!oPrinter.DrawDictionaryFields(TS2Dict, ref CurrentX, ref CurrentY))
                                    {
                                        NewSegment = false;
                                        return false;
                                    }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "PATIENT";
                                }
                                else
                                {
                                    CurrentSegment = "PATIENT";
                                    continue;
                                }
                                break;
                            }

                        case "PATIENT":
                            {
                                if (CurrentRecordPay.Field(40).StringValue != "")
                                {
                                    // The claim heading uses field 34 and falls back to the
                                    // claim's position in the list, so the second claim shows
                                    // "Claim 2" when field 34 is empty.
                                    string ClaimNum = string.IsNullOrEmpty(CurrentRecordPay.Field(34).StringValue) ? i.ToString() : CurrentRecordPay.Field(34).StringValue;

                                    if (NewSegment) { oPrinter.DrawCenteredHeader("Claim " + ClaimNum, ref CurrentX, ref CurrentY, 102); NewSegment = false; }

                                    string PatientNameStr = string.Empty;

                                    // The name joins values 7, 4, 5 (when present) and 3 with
                                    // spaces: values P, F, M, L give "P F M L", and "P F L" when
                                    // value 5 is empty. When value 4 is empty, only value 3 is
                                    // used.
                                    if (CurrentRecordPay.Value(40, 4).StringValue != "")
                                    {
                                        PatientNameStr = CurrentRecordPay.Value(40, 5).StringValue != "" ? CurrentRecordPay.Value(40, 7).StringValue + " " + CurrentRecordPay.Value(40, 4).StringValue + " " + CurrentRecordPay.Value(40, 5).StringValue + " " + CurrentRecordPay.Value(40, 3).StringValue : CurrentRecordPay.Value(40, 7).StringValue + " " + CurrentRecordPay.Value(40, 4).StringValue + " " + CurrentRecordPay.Value(40, 3).StringValue;
                                    }
                                    else { PatientNameStr = CurrentRecordPay.Value(40, 3).StringValue; }

                                    // The second row's label is value 8 looked up in the ID table,
                                    // and its text is value 9.
                                    Dictionary<string, string> PayerID = new Dictionary<string, string>
                                {
                                    {"Patient Name", PatientNameStr},
                                    {DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, CurrentRecordPay.Value(40, 8).StringValue), CurrentRecordPay.Value(40, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(PayerID, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "INSURED";
                                }
                                else
                                {
                                    CurrentSegment = "INSURED";
                                    continue;
                                }
                                break;
                            }

                        case "INSURED":
                            {
                                // Insured (field 41), corrected (42) and provider (43) names are
                                // built the same way as the patient name, each followed by its own
                                // ID row.
                                if (CurrentRecordPay.Field(41).StringValue != "")
                                {
                                    string insuredNameStr = string.Empty;

                                    if (CurrentRecordPay.Value(41, 4).StringValue != "")
                                    {
                                        insuredNameStr = CurrentRecordPay.Value(41, 5).StringValue != "" ? CurrentRecordPay.Value(41, 7).StringValue + " " + CurrentRecordPay.Value(41, 4).StringValue + " " + CurrentRecordPay.Value(41, 5).StringValue + " " + CurrentRecordPay.Value(41, 3).StringValue : CurrentRecordPay.Value(41, 7).StringValue + " " + CurrentRecordPay.Value(41, 4).StringValue + " " + CurrentRecordPay.Value(41, 3).StringValue;
                                    }
                                    else { insuredNameStr = CurrentRecordPay.Value(41, 3).StringValue; }

                                    Dictionary<string, string> payerID = new Dictionary<string, string>
                                {
                                    {"Insured Name", insuredNameStr},
                                    {DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, CurrentRecordPay.Value(41, 8).StringValue), CurrentRecordPay.Value(41, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(payerID, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "CORRECTED";

                                }
                                else
                                {
                                    CurrentSegment = "CORRECTED";
                                    continue;
                                }
                                break;
                            }

                        case "CORRECTED":
                            {
                                if (CurrentRecordPay.Field(42).StringValue != "")
                                {
                                    string correctedNameStr = string.Empty;

                                    if (CurrentRecordPay.Value(42, 4).StringValue != "")
                                    {
                                        correctedNameStr = CurrentRecordPay.Value(42, 5).StringValue != "" ? CurrentRecordPay.Value(42, 7).StringValue + " " + CurrentRecordPay.Value(42, 4).StringValue + " " + CurrentRecordPay.Value(42, 5).StringValue + " " + CurrentRecordPay.Value(42, 3).StringValue : CurrentRecordPay.Value(42, 7).StringValue + " " + CurrentRecordPay.Value(42, 4).StringValue + " " + CurrentRecordPay.Value(42, 3).StringValue;
                                    }
                                    else { correctedNameStr = CurrentRecordPay.Value(42, 3).StringValue; }

                                    Dictionary<string, string> payerID = new Dictionary<string, string>
                                {
                                    {"Corrected Name", correctedNameStr},
                                    {DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, CurrentRecordPay.Value(42, 8).StringValue), CurrentRecordPay.Value(42, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(payerID, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "SERVICENAME";
                                }
                                else
                                {
                                    CurrentSegment = "SERVICENAME";
                                    continue;
                                }
                                break;
                            }

                        case "SERVICENAME":
                            {

                                if (CurrentRecordPay.Field(43).StringValue != "")
                                {
                                    string serviceNameStr = string.Empty;

                                    if (CurrentRecordPay.Value(43, 4).StringValue != "")
                                    {
                                        serviceNameStr = CurrentRecordPay.Value(43, 5).StringValue != "" ? CurrentRecordPay.Value(43, 7).StringValue + " " + CurrentRecordPay.Value(43, 4).StringValue + " " + CurrentRecordPay.Value(43, 5).StringValue + " " + CurrentRecordPay.Value(43, 3).StringValue : CurrentRecordPay.Value(43, 7).StringValue + " " + CurrentRecordPay.Value(43, 4).StringValue + " " + CurrentRecordPay.Value(43, 3).StringValue;
                                    }
                                    else { serviceNameStr = CurrentRecordPay.Value(43, 3).StringValue; }

                                    Dictionary<string, string> OSI4 = new Dictionary<string, string>
                                {
                                    {"Provider Name", serviceNameStr},
                                    {DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, CurrentRecordPay.Value(43, 8).StringValue), CurrentRecordPay.Value(43, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(OSI4, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "CARRIER";
                                }
                                else
                                {
                                    CurrentSegment = "CARRIER";
                                    continue;
                                }
                                break;
                            }

                        case "CARRIER":
                            {
                                // Carrier (field 44) and priority payer (field 45) show the ID
                                // type code in value 8 as it is, with no table lookup.
                                if (CurrentRecordPay.Field(44).StringValue != "")
                                {
                                    Dictionary<string, string> payerID = new Dictionary<string, string>
                                {
                                    {"Carrier Name", CurrentRecordPay.Value(44, 3).StringValue},
                                    {"ID Type", CurrentRecordPay.Value(44, 8).StringValue},
                                    {"ID", CurrentRecordPay.Value(44, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(payerID, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "PRIORITY";
                                }
                                else
                                {
                                    CurrentSegment = "PRIORITY";
                                    continue;
                                }
                                break;
                            }

                        case "PRIORITY":
                            {
                                if (CurrentRecordPay.Field(45).StringValue != "")
                                {
                                    Dictionary<string, string> PayerID = new Dictionary<string, string>
                                {
                                    {"Corr. Prio. Payer Name", CurrentRecordPay.Value(45, 3).StringValue},
                                    {"ID Type", CurrentRecordPay.Value(45, 8).StringValue},
                                    {"ID", CurrentRecordPay.Value(45, 9).StringValue}
                                };

                                    if (!oPrinter.DrawDictionaryFields(PayerID, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "CLP";
                                }
                                else
                                {
                                    CurrentSegment = "CLP";
                                    continue;
                                }
                                break;
                            }

                        case "CLP":
                            {
                                // CLP rows come from field 33, with codes turned into text through
                                // the Status, Frequency, Filing and claim-type facility tables.
                                // They are drawn by DrawTriDictionaryFields, as are REF, DTM, AMT,
                                // QTY and MIA.
                                if (CurrentRecordPay.Field(33).StringValue != "")
                                {
                                    Dictionary<string, string> OSI4 = new Dictionary<string, string>
                                {
                                    {"Claim Identifier", CurrentRecordPay.Value(33, 1).StringValue},
                                    {"Status", DictionariesMethods.RefLookUpInDict(Dictionaries835.Status, CurrentRecordPay.Value(33, 2).StringValue)},
                                    {"DRG Code", CurrentRecordPay.Value(33, 11)},
                                    {"Total Charge Amt.", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(33, 3).StringValue)},
                                    {"Facility", DictionariesMethods.RefLookUpInDict(Dictionaries835.GetFacilityByClaimType(CurrentRecordPay), CurrentRecordPay.Value(33, 8).StringValue, 20)},
                                    {"Control #", CurrentRecordPay.Value(33, 7).StringValue},
                                    {"Payment Amt.", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(33, 4).StringValue)},
                                    {"Frequency", DictionariesMethods.RefLookUpInDict(Dictionaries835.Frequency, CurrentRecordPay.Value(33, 9).StringValue)},
                                    {"DRG Weight", CurrentRecordPay.Value(33, 12).StringValue},
                                    {"Patient Resp Amt.", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(33, 5).StringValue)},
                                    {"Filing", DictionariesMethods.RefLookUpInDict(Dictionaries835.Filing, CurrentRecordPay.Value(33, 6).StringValue)},
                                    {"Discharge Fraction", CurrentRecordPay.Value(33, 13).StringValue}
                                };

                                    if (!oPrinter.DrawTriDictionaryFields(OSI4, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "REF";
                                }
                                else
                                {
                                    CurrentSegment = "REF";
                                    continue;
                                }
                                break;
                            }


                        case "REF":
                            {
                                // REF qualifiers in field 50 are paired by position with values of
                                // field 51. The ContainsKey check keeps only the first value for
                                // each looked-up label, so two qualifiers that map to the same
                                // label show once.
                                if (CurrentRecordPay.Field(50).StringValue != "")
                                {
                                    Dictionary<string, string> REFDict = new Dictionary<string, string>();

                                    for (int j = 0; j <= CurrentRecordPay.Field(50).count; j++)
                                    {
                                        if (!REFDict.ContainsKey(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, CurrentRecordPay.Value(50, j).StringValue)))
                                        {
                                            REFDict.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, CurrentRecordPay.Value(50, j).StringValue), CurrentRecordPay.Value(51, j).StringValue);
                                        }
                                    }

                                    if (!oPrinter.DrawTriDictionaryFields(REFDict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "DTM";
                                }
                                else
                                {
                                    CurrentSegment = "DTM";
                                    continue;
                                }
                                break;
                            }

                        case "DTM":
                            {
                                if (CurrentRecordPay.Field(52).StringValue != "")
                                {
                                    DateTime myDate;

                                    Dictionary<string, string> DTMDict = new Dictionary<string, string>();

                                    // Dates in field 53 are converted with the D4/ code and kept
                                    // only when DateTime.TryParse accepts the result. The label
                                    // comes from the qualifier in field 52, and the first date for
                                    // a label wins.
                                    for (int j = 0; j <= CurrentRecordPay.Field(52).count; j++)
                                    {
                                        string dateStr = CurrentRecordPay.Oconv("D4/", 53, j);

                                        if (DateTime.TryParse(dateStr, out myDate))
                                        {
                                            if (!DTMDict.ContainsKey(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, CurrentRecordPay.Value(52, j).StringValue))) { DTMDict.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, CurrentRecordPay.Value(52, j).StringValue), dateStr); }
                                        }
                                    }

                                    if (!oPrinter.DrawTriDictionaryFields(DTMDict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "AMT";
                                }
                                else
                                {
                                    CurrentSegment = "AMT";
                                    continue;
                                }
                                break;
                            }

                        case "AMT":
                            {
                                if (CurrentRecordPay.Field(61).StringValue != "")
                                {
                                    Dictionary<string, string> AMTDict = new Dictionary<string, string>();

                                    // Amounts in field 62 go through the MR2 conversion and then
                                    // FormatC. Labels come from field 61, and the first amount for
                                    // a label wins.
                                    for (int j = 0; j <= CurrentRecordPay.Field(61).count; j++)
                                    {
                                        if (!AMTDict.ContainsKey(DictionariesMethods.RefLookUpInDict(Dictionaries835.AmountQualifier, CurrentRecordPay.Value(61, j).StringValue)))
                                        {
                                            AMTDict.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.AmountQualifier, CurrentRecordPay.Value(61, j).StringValue), HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Oconv("MR2", 62, j)));
                                        }
                                    }

                                    if (!oPrinter.DrawTriDictionaryFields(AMTDict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "QTY";
                                }
                                else
                                {
                                    CurrentSegment = "QTY";
                                    continue;
                                }
                                break;
                            }

                        case "QTY":
                            {
                                if (CurrentRecordPay.Field(63).StringValue != "")
                                {
                                    Dictionary<string, string> QTYDict = new Dictionary<string, string>();

                                    // Quantities in field 64 are shown as they are, under labels
                                    // from field 63; the first quantity for a label wins.
                                    for (int j = 0; j <= CurrentRecordPay.Field(63).count; j++)
                                    {
                                        if (!QTYDict.ContainsKey(DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, CurrentRecordPay.Value(63, j).StringValue)))
                                        {
                                            QTYDict.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, CurrentRecordPay.Value(63, j).StringValue), CurrentRecordPay.Value(64, j).StringValue);
                                        }
                                    }

                                    if (!oPrinter.DrawTriDictionaryFields(QTYDict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "MIA";
                                }
                                else
                                {
                                    CurrentSegment = "MIA";
                                    continue;
                                }
                                break;
                            }

                        case "MIA":
                            {
                                if (CurrentRecordPay.Field(55).StringValue != "")
                                {
                                    // The MIA and MOA headings are drawn once per segment, before
                                    // the first rows.
                                    if (NewSegment) { oPrinter.DrawCenteredHeader("Medicare Inpatient Adjudication", ref CurrentX, ref CurrentY, 80); NewSegment = false; }

                                    Dictionary<string, string> MIADict = new Dictionary<string, string>();

                                    // Values of field 55 are scanned from position 1, and empty
                                    // values are skipped.
                                    for (int j = 1; j <= CurrentRecordPay.Field(55).count; j++)
                                    {

                                        if (CurrentRecordPay.Value(55, j).StringValue != "")
                                        {
                                            // How each MIA value is shown depends on its
                                            // description. "Amount" becomes currency, "Count" is
                                            // shown raw and "Remark" is looked up by its code and
                                            // numbered 1 to 5 (positions 5 and 20 to 23). A
                                            // description matching none of these is left out.
                                            string DescriptionMIAStr = MIA.DescriptionMIA(j);

                                            if (DescriptionMIAStr.Contains("Amount")) { MIADict.Add(DescriptionMIAStr, HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(55, j))); }

                                            else if (DescriptionMIAStr.Contains("Count")) { MIADict.Add(DescriptionMIAStr, CurrentRecordPay.Value(55, j)); }

                                            else if (DescriptionMIAStr.Contains("Remark")) { MIADict.Add("Remark " + (j == 5 ? 1 : j - 18), CurrentRecordPay.Value(55, j).StringValue + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, CurrentRecordPay.Value(55, j).StringValue)); }

                                        }
                                    }

                                    if (!oPrinter.DrawTriDictionaryFields(MIADict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }
                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "MOA";
                                }
                                else
                                {
                                    CurrentSegment = "MOA";
                                    continue;
                                }
                                break;
                            }

                        case "MOA":
                            {
                                if (CurrentRecordPay.Field(56).StringValue != "")
                                {
                                    if (NewSegment) { oPrinter.DrawCenteredHeader("Medicare Outpatient Adjudication", ref CurrentX, ref CurrentY, 80); NewSegment = false; }

                                    // Value 1 of field 56 is shown as a percentage, and values 2,
                                    // 8 and 9 as currency.
                                    Dictionary<string, string> MOADict = new Dictionary<string, string>
                                {
                                    {"Outpatient Reimbursement Rate", HIPAAUtilities.StringFunc.FormatP(CurrentRecordPay.Value(56, 1).StringValue)},
                                    {"HCPCS Payable Amount", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(56, 2).StringValue)},
                                    {"End Stage Renal Desease Payment Amt", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(56, 8).StringValue)},
                                    {"Non-Payable Professional Amount", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Value(56, 9).StringValue)}
                                };

                                    // Values 3 to 7 are remark codes 1 to 5, each added under
                                    // its own key "Remark 1" to "Remark 5".
                                    for (int j = 3; j <= 7; j++)
                                    {
                                        if (CurrentRecordPay.Value(56, j).StringValue != "") { MOADict.Add("Remark " + (j - 2), DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, CurrentRecordPay.Value(56, j).StringValue)); }
                                    }

                                    if (!oPrinter.DrawDictionaryFields(MOADict, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "CAS";
                                }
                                else
                                {
                                    CurrentSegment = "CAS";
                                    continue;
                                }
                                break;
                            }
                        case "CAS":
                            {
                                // Claim-level adjustments take group, reason, amount and quantity
                                // from fields 35 to 38, one row per value. The first column
                                // numbers the rows from 1, and the reason is shown as its code
                                // followed by the looked-up text.
                                if (CurrentRecordPay.Field(35).StringValue != "")
                                {
                                    if (NewSegment) { oPrinter.DrawCenteredHeader("Claim Level Adjustments", ref CurrentX, ref CurrentY, 90); NewSegment = false; }

                                    var dt = new System.Data.DataTable();
                                    dt.Columns.AddRange(new[] { new DataColumn(" "), new DataColumn("Adjustment Reason Group"), new DataColumn("Adjustment Reason"), new DataColumn("Amount"), new DataColumn("Qty") });

                                    for (int j = 1; j <= CurrentRecordPay.Field(35).count; j++)
                                    {
                                        dt.Rows.Add(j.ToString(), DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, CurrentRecordPay.Value(35, j).StringValue),
                                            CurrentRecordPay.Value(36, j).StringValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, CurrentRecordPay.Value(36, j).StringValue), HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Oconv("MR2", 37, j)),
                                            CurrentRecordPay.Value(38, j).StringValue);
                                    }

                                    // The widths belong to the five columns in order. A table that
                                    // does not fit returns false and the state stays at CAS.
                                    if (!oPrinter.DrawTable(dt, new List<float> { 8, 50, 100, 28, 10 }, ref CurrentX, ref CurrentY)) { NewSegment = false; return false; }

                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "LINES";
                                }
                                else
                                {
                                    CurrentSegment = "LINES";
                                    continue;
                                }
                                break;
                            }


                        case "LINES":
                            {
                                // LINES walks the values of field 70, one per service line,
                                // starting at CurrentSubSection so that a page break resumes at
                                // the right line.
                                if (CurrentRecordPay.Field(70).StringValue != "")
                                {
                                    for (int j = CurrentSubSection; j <= CurrentRecordPay.Field(70).count; j++)
                                    {
                                        // Once CurrentY is past 220, no new line is started.
                                        // CurrentSubSection still equals j here, so the next page
                                        // starts with this line.
                                        if (CurrentY > 220.0) { return false; }

                                        // The heading is drawn at the start of the segment and
                                        // again at the top of each continuation page, where
                                        // CurrentY is 28.
                                        if (CurrentY == 28.0 || NewSegment)
                                        {
                                            oPrinter.DrawCenteredHeader("Claim Line Adjudication", ref CurrentX, ref CurrentY, 90);
                                            NewSegment = false;
                                        }
                                        // CurrentSubSection moves forward before the line is
                                        // drawn. A page break inside the line sets it back to j,
                                        // so the next page goes on with this line.
                                        CurrentSubSection = CurrentSubSection + 1;

                                        // Each line gets a numbered sub-heading, such as
                                        // "Adjudication (2)" for the second line, and it is drawn
                                        // again on every page that resumes that line.
                                        oPrinter.DrawSecondaryHeader($"Adjudication ({j})", ref CurrentX, ref CurrentY, 90);

                                        // The procedure text joins parts (70, j, 1, 1) and (70, j,
                                        // 1, 2) with a space, then adds each non-empty part 3 to 6
                                        // after a colon. Parts A, B, empty and D give "A B:D". The
                                        // bundled procedure from component 6 is built the same
                                        // way.
                                        string LXS1 = CurrentRecordPay.TextValue(70, j, 1, 1).StringValue + " " + CurrentRecordPay.TextValue(70, j, 1, 2).StringValue;

                                        for (int s = 3; s <= 6; s++)
                                        {
                                            if (CurrentRecordPay.TextValue(70, j, 1, s).StringValue != "") { LXS1 = LXS1 + ":" + CurrentRecordPay.TextValue(70, j, 1, s).StringValue; }
                                        }

                                        string LXS6 = CurrentRecordPay.TextValue(70, j, 6, 1).StringValue + " " + CurrentRecordPay.TextValue(70, j, 6, 2).StringValue;

                                        for (int s = 3; s <= 6; s++)
                                        {
                                            if (CurrentRecordPay.TextValue(70, j, 6, s).StringValue != "") { LXS6 = LXS6 + ":" + CurrentRecordPay.TextValue(70, j, 6, s).StringValue; }
                                        }

                                        // Charge, paid amount, paid units and revenue code come
                                        // from positions 2, 3, 5 and 4 of line j.
                                        Dictionary<string, string> LXS = new Dictionary<string, string>
                                    {
                                        {"Proc.", LXS1},
                                        {"Charge", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.SubValue(70, j, 2).StringValue)},
                                        {"Paid", HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.SubValue(70, j, 3).StringValue)},
                                        {"Paid Units", CurrentRecordPay.SubValue(70, j, 5).StringValue},
                                        {"Bundl.", LXS6}
                                    };

                                        if (CurrentRecordPay.SubValue(70, j, 4).StringValue != "") { LXS.Add("Revenue Code", CurrentRecordPay.SubValue(70, j, 4).StringValue); }

                                        // Line reference numbers: qualifiers in fields 77 and 79
                                        // are looked up in REFCode and paired by subvalue with
                                        // fields 78 and 80.
                                        for (int s = 1; s <= CurrentRecordPay.Value(77, j).count; s++)
                                        {
                                            if (CurrentRecordPay.SubValue(77, j, s).StringValue != "") { LXS.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, CurrentRecordPay.SubValue(77, j, s).StringValue), CurrentRecordPay.SubValue(78, j, s).StringValue); }
                                        }

                                        for (int s = 1; s <= CurrentRecordPay.Value(79, j).count; s++)
                                        {
                                            if (CurrentRecordPay.SubValue(79, j, s).StringValue != "") { LXS.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, CurrentRecordPay.SubValue(79, j, s).StringValue), CurrentRecordPay.SubValue(80, j, s).StringValue); }
                                        }

                                        // Up to three service dates are shown, with qualifiers in
                                        // field 71 and dates in field 72 after the D4/ conversion.
                                        // The first date is tried whenever field 71 has line j;
                                        // the second and third are tried only when their
                                        // qualifiers are present. Each date is added only if
                                        // DateTime.TryParse accepts it.
                                        if (CurrentRecordPay.Value(71, j).StringValue != "")
                                        {
                                            string dateStr = CurrentRecordPay.Oconv("D4/", 72, j, 1);

                                            if (DateTime.TryParse(dateStr, out DateTime myDate))
                                            {
                                                LXS.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, CurrentRecordPay.SubValue(71, j, 1).StringValue), dateStr);
                                            }

                                            if (CurrentRecordPay.SubValue(71, j, 2).StringValue != "")
                                            {
                                                dateStr = CurrentRecordPay.Oconv("D4/", 72, j, 2);

                                                if (DateTime.TryParse(dateStr, out myDate))
                                                {
                                                    LXS.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, CurrentRecordPay.SubValue(71, j, 2).StringValue), dateStr);
                                                }
                                            }

                                            if (CurrentRecordPay.SubValue(71, j, 3).StringValue != "")
                                            {
                                                dateStr = CurrentRecordPay.Oconv("D4/", 72, j, 3);

                                                if (DateTime.TryParse(dateStr, out myDate))
                                                {
                                                    LXS.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, CurrentRecordPay.SubValue(71, j, 3).StringValue), dateStr);
                                                }
                                            }
                                        }

                                        // Each qualifier in field 81 becomes a text for the known
                                        // codes, or the code itself otherwise, followed by field
                                        // 82 after MR2 and FormatC. Keys are numbered from the
                                        // second one on, so s = 2 gives "Service Line Supplemental
                                        // Amt 2" and the keys stay distinct.
                                        if (CurrentRecordPay.Value(81, j).StringValue != "")
                                        {
                                            for (int s = 1; s <= CurrentRecordPay.Value(81, j).count; s++)
                                            {
                                                string AmtStr;
                                                switch (CurrentRecordPay.SubValue(81, j, s).StringValue)
                                                {
                                                    case "B6": AmtStr = "Allowed - Actual";
                                                        break;
                                                    case "DY": AmtStr = "Per Day Limit";
                                                        break;
                                                    case "KH": AmtStr = "Deduction Amount";
                                                        break;
                                                    case "NE": AmtStr = "Net Billed";
                                                        break;
                                                    case "T": AmtStr = "Tax";
                                                        break;
                                                    case "T2": AmtStr = "Total Payment Before Taxes";
                                                        break;
                                                    case "ZK": AmtStr = "Federal Medicare or Medicaid Payment Mandate - Category 1";
                                                        break;
                                                    case "ZL": AmtStr = "Federal Medicare or Medicaid Payment Mandate - Category 2";
                                                        break;
                                                    case "ZM": AmtStr = "Federal Medicare or Medicaid Payment Mandate - Category 3";
                                                        break;
                                                    case "ZN": AmtStr = "Federal Medicare or Medicaid Payment Mandate - Category 4";
                                                        break;
                                                    case "ZO": AmtStr = "Federal Medicare or Medicaid Payment Mandate - Category 5";
                                                        break;
                                                    default: AmtStr = CurrentRecordPay.SubValue(81, j, s).StringValue;
                                                        break;
                                                }

                                                LXS.Add("Service Line Supplemental Amt" + (s > 1 ? " " + s : ""), AmtStr + " " + HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Oconv("MR2", 82, j, s)));
                                            }
                                        }

                                        if (CurrentRecordPay.Value(83, j).StringValue != "")
                                        {
                                            for (int s = 1; s <= CurrentRecordPay.Value(83, j).count; s++)
                                            {
                                                // Supplemental quantities work the same way with
                                                // fields 83 and 84, except that an unknown qualifier
                                                // gives empty text, so only the quantity follows the
                                                // leading space.
                                                string QtyStr = "";
                                                switch (CurrentRecordPay.SubValue(83, j, s).StringValue)
                                                {
                                                    case "NE":
                                                        QtyStr = "Non - Covered - Estimated";
                                                        break;
                                                    case "ZK":
                                                        QtyStr = "Federal Medicare or Medicaid Payment Mandate -Category 1";
                                                        break;
                                                    case "ZL":
                                                        QtyStr = "Federal Medicare or Medicaid Payment Mandate -Category 2";
                                                        break;
                                                    case "ZM":
                                                        QtyStr = "Federal Medicare or Medicaid Payment Mandate -Category 3";
                                                        break;
                                                    case "ZN":
                                                        QtyStr = "Federal Medicare or Medicaid Payment Mandate -Category 4";
                                                        break;
                                                    case "ZO":
                                                        QtyStr = "Federal Medicare or Medicaid Payment Mandate -Category 5";
                                                        break;
                                                }

                                                LXS.Add("Service Supplemental Quantity" + (s > 1 ? " " + s : ""), QtyStr + " " + CurrentRecordPay.SubValue(84, j, s).StringValue);
                                            }
                                        }

                                        // When a table carries over from the previous page, the
                                        // line's fields are not drawn again. Otherwise, if the
                                        // fields do not fit, CurrentSubSection goes back to j so
                                        // the whole line is drawn again on the next page.
                                        if (!LineTableStarted && !oPrinter.DrawTriDictionaryFields(LXS, ref CurrentX, ref CurrentY)) { CurrentSubSection = j; NewSegment = false; return false; }

                                        // CurrentSubItem is cleared only after freshly drawn
                                        // fields. When LineTableStarted is set, it still holds the
                                        // place where the table stopped on the last page.
                                        if (!LineTableStarted) { PrintingExtensions.CurrentSubItem = 0; }
                                        var dt = new System.Data.DataTable();
                                        dt.Columns.AddRange(new[] { new DataColumn("Adjustment Reason Group"), new DataColumn("Adjustment Reason"), new DataColumn("Amount"), new DataColumn("Qty") });

                                        // Line adjustments take group, reason, amount and quantity
                                        // from fields 73 to 76, one row per subvalue of line j.
                                        for (int s = 1; s <= CurrentRecordPay.Value(73, j).count; s++)
                                        {
                                            string AdjInnerValue = CurrentRecordPay.SubValue(74, j, s).StringValue;
                                            AdjInnerValue = AdjInnerValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, AdjInnerValue);

                                            dt.Rows.Add(DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, CurrentRecordPay.SubValue(73, j, s).StringValue), AdjInnerValue,
                                                HIPAAUtilities.StringFunc.FormatC(CurrentRecordPay.Oconv("MR2", 75, j, s)), CurrentRecordPay.SubValue(76, j, s).StringValue);
                                        }

                                        if (!oPrinter.DrawTable(dt, new List<float> { 50, 108, 28, 10 }, ref CurrentX, ref CurrentY, null, PrintingExtensions.Arial8B)) { NewSegment = false;
                                            // The next page goes on with this line's table from
                                            // the row where it stopped.
                                            CurrentSubSection = j;
                                            LineTableStarted = true;
                                            #region end of lines
                                            // CurrentSubSection is back at this line, so it is
                                            // never past the last line here and the state stays
                                            // LINES until the table is done.
                                            if (CurrentRecordPay.Field(70).count < CurrentSubSection)
                                            {
                                                CurrentSubSection = 1;
                                                PrintingExtensions.CurrentSubItem = 0;
                                                NewSegment = true;
                                                CurrentSegment = "PLB";
                                            }
                                            #endregion
                                            return false; }
                                        // The table is done, so the next line draws its fields
                                        // again.
                                        LineTableStarted = false;
                                        PrintingExtensions.CurrentSubItem = 0;
                                        CurrentSegment = "LINES";
                                    }

                                    // After the last line the index goes back to 1 for the next
                                    // claim and the state moves to PLB. PLB has no case here, so
                                    // the next pass ends the claim in the default case.
                                    CurrentSubSection = 1;
                                    PrintingExtensions.CurrentSubItem = 0;
                                    NewSegment = true;
                                    CurrentSegment = "PLB";
                                }
                                else
                                {
                                    // With no service lines the state jumps to BLP, which also
                                    // reaches the default case and ends the claim.
                                    CurrentSegment = "BLP";
                                    continue;
                                }
                                break;
                            }

                        default:
                            {
                                // Every segment name without a case of its own lands here, and
                                // this ends the current claim. It re-arms the title for the next
                                // claim, records the finished claim in LastPayment, moves
                                // CurrentItem and i to the next claim and restarts at HEADER. It
                                // returns true, meaning the job is done, only once i has moved
                                // past the last claim; otherwise it returns false so the next
                                // claim starts on a fresh page. The finished claim is reported as
                                // printed, as the PaymentItem layout does.
                                OnRecordIsPrinted(new HIPAAUtilities.Print.RecordPrintedEventArgs(CurrentRecordPay));
                                FirstPage = true; LastPayment = CurrentItem; CurrentItem = ++i; CurrentSegment = "HEADER"; return i > claims.Count;
                            }
                    }

                } while (oPrinter.CanPrintMore(CurrentY));
            }

            // Reached only when CurrentItem is already past the last claim on entry, such as 4
            // with three claims or any value with an empty list, since i changes only in the
            // default case, which returns.
            return true;
        }

        /// <summary>
        /// Paints the claims from CurrentItem on with PaymentItem and returns true when all are
        /// done. Consecutive claims with the same field 3 form a group: the first claim of a group
        /// forces a new page and restarts _numOfClaim at 1.
        /// </summary>
        private bool PrintForm(List<string> claims)
        {
            // Both heights start at 10 on each page.
            ImageHeight = 10;
            PaymentItem.SegmentHeight = 10;

            for (int i = CurrentItem; i <= claims.Count; i++)
            {
                _record = new DynamicArray(claims[i - 1]);

                bool forcenewpageflag;
                // A group starts when field 3 differs from st_segment or is empty. If
                // SegmentHeight has moved away from the 10 set at the top of this call, false is
                // returned so the new group begins on the next page.
                if (st_segment != _record.Field(3).StringValue || _record.Field(3).StringValue == "")
                {
                    if (PaymentItem.SegmentHeight != 10) return false;

                    _numOfClaim = 1;
                    st_segment = _record.Field(3).StringValue;
                    forcenewpageflag = true;
                }
                else
                {
                    forcenewpageflag = this.PageForEachClaim;
                }

                // A non-null _item with the same ClaimNo is the claim left unfinished on the
                // previous page, so it is resumed with the new printer instead of being rebuilt.
                // LastItem marks the final claim of the list.
                if (_item == null || _item.ClaimNo != _numOfClaim)
                {
                    _item = new PaymentItem(oPrinter, _record, this, _numOfClaim, forcenewpageflag);
                    if (i == claims.Count) { _item.LastItem = true; }
                } else { _item.oPrinter = oPrinter; }

                // An unfinished claim ends the page; CurrentItem and _item stay as they are so the
                // next call resumes it.
                if (_item.Paint() == false) return false;

                CurrentItem++;
                _numOfClaim++;
                _item = null;

                OnRecordIsPrinted(new HIPAAUtilities.Print.RecordPrintedEventArgs(_record));

                // With PageForEachClaim, every claim except the last ends its page.
                if (PageForEachClaim && i != claims.Count)
                {
                    PaymentItem.SegmentHeight = 10;
                    return false;
                }
            }

            // After the last claim CurrentItem goes back to 1, so a later print run starts at the
            // top of the list.
            CurrentItem = 1;
            return true;
        }

        /// <summary>
        /// Paints the single record from SetRecord as its own claim, on a new page and marked as
        /// the last item. A non-null _item is that same claim resumed from the previous page. The
        /// event carries _record, which is the claim PrintPage passes in.
        /// </summary>
        private bool PrintForm(DynamicArray claim, int numOfClaim)
        {
            ImageHeight = 10;
            PaymentItem.SegmentHeight = 10;
            if (_item == null) { _item = new PaymentItem(oPrinter, claim, this, numOfClaim, true) {LastItem = true}; }
            else { _item.oPrinter = oPrinter; }

            if (_item.Paint() == false) return false;

            OnRecordIsPrinted(new HIPAAUtilities.Print.RecordPrintedEventArgs(_record));

            _item = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Disposes a PaymentItem left unfinished, then the base form.
        /// </summary>
        public void Dispose()
        {
            if (_item != null)
            {
                _item.Dispose();
                _item = null;
            }

            base.Dispose();
        }


        /// <summary>
        /// Sets the claim record.
        /// </summary>
        /// <param name="record">Pay record</param>
        /// <param name="currentID">Index of record in table.</param>
        public void SetRecord(DynamicArray record, int currentID)
        {
            // Switches to single-record mode; clearing _records makes PrintPage take the
            // single-record path.
            _record = record;
            _currentId = currentID;
            _records = null;
        }

        /// <summary>
        /// Sets the claim record set.
        /// </summary>
        /// <param name="records">Pay record set</param>
        public void SetRecordSet(List<string> records)
        {
            // Switches to list mode. The previous single record is disposed and dropped, and
            // _currentId goes back to 0.
            _records = records;
            if (_record != null)
            {
                _record.Dispose();
                _record = null;
            }
            _currentId = 0;
        }

        /// <summary>
        /// Explicit IPrintForm members that forward the drawing target to the base form.
        /// </summary>
        void HIPAAUtilities.Print.IPrintForm.SetGraphics(Graphics gr) { base.SetGraphics(gr); }

        void HIPAAUtilities.Print.IPrintForm.SetGraphics(XGraphics gr) { base.SetGraphics(gr); }
    }
}
