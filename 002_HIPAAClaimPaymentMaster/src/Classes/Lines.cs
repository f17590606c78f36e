/*
 * Prints the claim-line adjudication section of a payment, one block per value of field 70, and
 * can stop partway and carry on from the next page. For each line, _Paint first measures the
 * block's full height from the same fields it will draw. It then asks CheckForNewPage whether that
 * height fits and returns false if it does not. lineNum and headerWasShown keep their values
 * across calls, so the next call restarts at the unpainted line and the section heading is drawn
 * once. Each block has a procedure row, then an optional revenue code, adjustment reasons,
 * reference IDs, dates, supplemental amounts and quantities, and remark codes. WrapTextByChars
 * splits remark text into rows the same way when measuring and when painting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes
{
    class Lines : PaymentSegment
    {
        /// <summary>
        /// Starts at the first service line with the section heading not yet drawn; both fields
        /// then carry over between _Paint calls.
        /// </summary>
        public Lines(PaymentItem item) : base(item)
        {
            lineNum = 1;
            headerWasShown = false;
        }

        /// <summary>
        /// Returns true once every remaining line is painted. Returns false when CheckForNewPage
        /// reports that the next line's block does not fit, leaving lineNum on that line for the
        /// next call.
        /// </summary>
        protected override bool _Paint()
        {
            // An empty field 70 means there are no service lines, so nothing is drawn and no
            // spacing is added.
            if (Payment.Field(70).StringValue == "")
            {
                return true;
            }
            const int fontWidth = 168;
            // 160 page units divided by 1.68 per character gives 95.2, floored to 95 characters
            // per remark row.
            int charsPerLine = (int)Math.Floor(160f / (fontWidth / 100f));
            // Starting at lineNum instead of 1 is what makes a resumed call skip lines already
            // printed on an earlier page.
            for (int index = lineNum; index <= Payment.Field(70).count; index++)
            {
                // Base height of 5 is for the procedure row. The optional revenue-code row adds 5
                // more.
                int segmentHeight = 5;
                if (Payment.SubValue(70, index, 4).StringValue != "")
                {
                    segmentHeight += 5;
                }
                if (Payment.Value(73, index).StringValue != "")
                {
                    segmentHeight += 5;
                    // This loop measures every reason the paint loop draws, at the same 67-character
                    // split width.
                    for (int i = 1; i <= Payment.Value(73, index).count; i++)
                    {
                        // Builds the same 'code - looked-up text' string the paint step draws, so
                        // the measured row count matches what is drawn.
                        string tmpStr = Payment.SubValue(74, index, i).StringValue;
                        tmpStr = tmpStr + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, tmpStr);
                        // Every full 67 characters add a 5-unit row, and a remainder adds one
                        // more. A 140-character reason gives 2*5+5 = 15.
                        segmentHeight += tmpStr.Length / 67 * 5;
                        if (tmpStr.Length % 67 != 0)
                        {
                            segmentHeight += 5;
                        }
                    }
                }
                if (Payment.Value(71, index).StringValue != "")
                {
                    segmentHeight += 5;
                }
                // IDs from fields 77 and 79 share one two-column grid, so their counts are added
                // before sizing. Three IDs give 3/2*5 + 5 = 10.
                int refIDCount = Payment.Value(77, index).count + Payment.Value(79, index).count;
                if (refIDCount > 0)
                {
                    // Paired IDs take 5 each. An odd leftover adds a full 5-unit row, as the paint
                    // step below draws.
                    segmentHeight += refIDCount / 2 * 5;
                    if (refIDCount % 2 > 0)
                    {
                        segmentHeight += 5;
                    }
                }
                // One 5-unit row for each supplemental amount value, and the same below for each
                // quantity value.
                if (Payment.Value(81, index).StringValue != "")
                {
                    segmentHeight += Payment.Value(81, index).count * 5;
                }
                if (Payment.Value(83, index).StringValue != "")
                {
                    segmentHeight += Payment.Value(83, index).count * 5;
                }
                // The section heading adds 6 only to the block where it will actually be drawn.
                if (lineNum == 1 && !headerWasShown)
                {
                    segmentHeight += 6;
                }
                // Subvalue marks become commas and text marks become colons, so each subvalue
                // becomes one entry with its parts joined by ':'. The paint loop below reuses this
                // array.
                string[] remarkCodes = Payment.Value(85, index).StringValue.Replace(Unidata.SVM, ",").Replace(Unidata.TM, ":").Split(',');
                foreach (string remarkCode in remarkCodes)
                {
                    if (string.IsNullOrWhiteSpace(remarkCode))
                    {
                        continue;
                    }
                    string displayRemarkCode;
                    // An entry without ':' is shown as it is. Otherwise the part after the first
                    // colon is looked up and the result is appended after a tab.
                    if (!remarkCode.Contains(':'))
                    {
                        displayRemarkCode = remarkCode;
                    }
                    else
                    {
                        string[] a = remarkCode.Split(':');
                        displayRemarkCode = remarkCode + "\t" + DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, a[1]);

                    }
                    // Rows are counted with the same wrap width the paint loop uses; a
                    // whitespace-only entry gives zero rows and adds nothing.
                    int remarkCodeLines = WrapTextByChars(displayRemarkCode, charsPerLine).Count;
                    if (remarkCodeLines > 0)
                    {
                        segmentHeight += remarkCodeLines * 5;
                    }
                }
                // The whole block is tested at once, so a line is never split across pages;
                // returning false here draws nothing for this line.
                if (CheckForNewPage(segmentHeight))
                {
                    return false;
                }
                // Drawn only after the fit check passes, so if the first line moves to a new page
                // the heading moves with it.
                if (lineNum == 1 && !headerWasShown)
                {
                    SegmentHeight++;
                    oPrinter.DrawString("Claim Line Adjudication", HeaderFont, BlackBrush, 10, SegmentHeight);
                    SegmentHeight += 6;
                    headerWasShown = true;
                }
                // Remembered so the side bar drawn at the end spans this line's full block.
                int lastSegmentHeight = SegmentHeight;

                // The procedure row is five boxed cells with x edges at 12, 50, 88, 127, 164 and
                // 200; each value sits to the right of its label.
                oPrinter.DrawRectangle(DrawPen, 12f, SegmentHeight - 1, 38f, 5f);
                oPrinter.DrawString("Proc.:", LabelFont, PaintBrush, 13f, SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 50f, SegmentHeight - 1, 38f, 5f);
                oPrinter.DrawString("Charge:", LabelFont, PaintBrush, 51f, SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 88f, SegmentHeight - 1, 39f, 5f);
                oPrinter.DrawString("Paid:", LabelFont, PaintBrush, 89f, SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 127f, SegmentHeight - 1, 37f, 5f);
                oPrinter.DrawString("Paid Units:", LabelFont, PaintBrush, 128f, SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 164f, SegmentHeight - 1, 36f, 5f);
                oPrinter.DrawString("Bundl.:", LabelFont, PaintBrush, 165f, SegmentHeight);

                // The line number goes in the 4-unit strip at x 8 that the side bar boxes at the
                // end.
                oPrinter.DrawString(index.ToString(), DataFont, BlackBrush, 8f, SegmentHeight);
                // Components 1 and 2 are joined by a space, and any non-empty components 3 to 6
                // follow after ':'. Parts A, B, C with 4 to 6 empty print as 'A B:C'.
                string strProcedureCode = Payment.TextValue(70, index, 1, 1).StringValue + " " + Payment.TextValue(70, index, 1, 2).StringValue;
                for (int i = 3; i <= 6; i++)
                {
                    if (Payment.TextValue(70, index, 1, i).StringValue != "")
                    {
                        strProcedureCode = strProcedureCode + ":" + Payment.TextValue(70, index, 1, i).StringValue;
                    }
                }
                oPrinter.DrawString(strProcedureCode, DataFont, BlackBrush, 22f, SegmentHeight);
                // Subvalues 2 and 3 pass through StringFunc.FormatC; the units in subvalue 5 print
                // unformatted.
                oPrinter.DrawString(StringFunc.FormatC(Payment.SubValue(70, index, 2).StringValue), DataFont, BlackBrush, 64f, SegmentHeight);
                oPrinter.DrawString(StringFunc.FormatC(Payment.SubValue(70, index, 3).StringValue), DataFont, BlackBrush, 97f, SegmentHeight);
                oPrinter.DrawString(Payment.SubValue(70, index, 5).StringValue, DataFont, BlackBrush, 146f, SegmentHeight);
                // Text value 6 is built the same way as text value 1 and printed under the
                // 'Bundl.' label.
                strProcedureCode = Payment.TextValue(70, index, 6, 1).StringValue + " " + Payment.TextValue(70, index, 6, 2).StringValue;
                for (int i = 3; i <= 6; i++)
                {
                    if (Payment.TextValue(70, index, 6, i).StringValue != "")
                    {
                        strProcedureCode = strProcedureCode + ":" + Payment.TextValue(70, index, 6, i).StringValue;
                    }
                }
                oPrinter.DrawString(strProcedureCode, DataFont, BlackBrush, 177f, SegmentHeight);
                SegmentHeight += 5;
                if (Payment.SubValue(70, index, 4).StringValue != "")
                {
                    oPrinter.DrawRectangle(DrawPen, 12f, SegmentHeight - 1, 188f, 5f);
                    oPrinter.DrawString("Revenue Code:", LabelFont, PaintBrush, 13f, SegmentHeight);
                    oPrinter.DrawString(Payment.SubValue(70, index, 4).StringValue, DataFont, BlackBrush, 38f, SegmentHeight);
                    SegmentHeight += 5;
                }
                if (Payment.Value(73, index).StringValue != "")
                {
                    oPrinter.DrawRectangle(DrawPen, 12f, SegmentHeight - 1, 43f, 5f);
                    oPrinter.DrawString("Adjustment Reason Group", LabelFont, PaintBrush, 13, SegmentHeight);
                    oPrinter.DrawRectangle(DrawPen, 55f, SegmentHeight - 1, 115f, 5f);
                    oPrinter.DrawString("Adjustment Reason", LabelFont, PaintBrush, 56, SegmentHeight);
                    oPrinter.DrawRectangle(DrawPen, 170f, SegmentHeight - 1, 20f, 5f);
                    oPrinter.DrawString("Amount", LabelFont, PaintBrush, 171, SegmentHeight);
                    oPrinter.DrawRectangle(DrawPen, 190f, SegmentHeight - 1, 10f, 5f);
                    oPrinter.DrawString("Qty", LabelFont, PaintBrush, 191, SegmentHeight);
                    SegmentHeight += 5;
                    // Each reason row is as tall as its wrapped reason text. a tracks that height
                    // in steps of 5, so the four cell boxes drawn after the text enclose all of
                    // it.
                    for (int i = 1; i <= Payment.Value(73, index).count; i++)
                    {
                        int a = 0;
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, Payment.SubValue(73, index, i).StringValue), DataFont, BlackBrush, 13, SegmentHeight);
                        string strAdjustmentReason = Payment.SubValue(74, index, i).StringValue;
                        strAdjustmentReason = strAdjustmentReason + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, strAdjustmentReason);
                        // Split at 67 characters, matching the measurement loop; each chunk goes 5
                        // units below the previous one.
                        foreach (string split in StringFunc.Split(strAdjustmentReason, 67))
                        {
                            oPrinter.DrawString(split, DataFont, BlackBrush, 56, SegmentHeight + a);
                            a += 5;
                        }
                        // The amount and quantity are drawn only on the first row of a wrapped
                        // reason.
                        oPrinter.DrawString(StringFunc.FormatC(Payment.Oconv("MR2", new[] { 75, index, i })), DataFont, BlackBrush, 171, SegmentHeight);
                        oPrinter.DrawString(Payment.SubValue(76, index, i).StringValue, DataFont, BlackBrush, 191, SegmentHeight);
                        oPrinter.DrawRectangle(DrawPen, 12f, SegmentHeight - 1, 43f, a);
                        oPrinter.DrawRectangle(DrawPen, 55f, SegmentHeight - 1, 115f, a);
                        oPrinter.DrawRectangle(DrawPen, 170f, SegmentHeight - 1, 20f, a);
                        oPrinter.DrawRectangle(DrawPen, 190f, SegmentHeight - 1, 10f, a);
                        SegmentHeight += a;
                    }
                }
                // Reset so it counts only the non-empty qualifiers as they are drawn; every second
                // one ends a row.
                refIDCount = 0;
                for (int i = 1; i <= Payment.Value(77, index).count; i++)
                {
                    if (Payment.SubValue(77, index, i).StringValue != "")
                    {
                        refIDCount++;
                        // The column comes from i. i=1 draws at x 12 with its value at 59, and i=2
                        // draws at x 106 with its value at 153, each in a 94-wide cell.
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, Payment.SubValue(77, index, i).StringValue) + ":", LabelFont, PaintBrush, 12 + (i - 1) % 2 * 94, SegmentHeight);
                        oPrinter.DrawString(Payment.SubValue(78, index, i).StringValue, DataFont, BlackBrush, 59 + (i - 1) % 2 * 94, SegmentHeight);
                        oPrinter.DrawRectangle(DrawPen, 12 + (i - 1) % 2 * 94, SegmentHeight - 1, 94, 5);
                        if (refIDCount % 2 == 0)
                        {
                            SegmentHeight += 5;
                        }
                    }
                }
                for (int i = 1; i <= Payment.Value(79, index).count; i++)
                {
                    if (Payment.SubValue(79, index, i).StringValue != "")
                    {
                        refIDCount++;
                        // Here the column comes from the running refIDCount, so IDs from field 79
                        // continue the grid where field 77 left off.
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, Payment.SubValue(79, index, i).StringValue) + ":", LabelFont, PaintBrush, 12 + (refIDCount - 1) % 2 * 94, SegmentHeight);
                        oPrinter.DrawString(Payment.SubValue(80, index, i).StringValue, DataFont, BlackBrush, 59 + (refIDCount - 1) % 2 * 94, SegmentHeight);
                        oPrinter.DrawRectangle(DrawPen, 12 + (refIDCount - 1) % 2 * 94, SegmentHeight - 1, 94, 5);
                        if (refIDCount % 2 == 0)
                        {
                            SegmentHeight += 5;
                        }
                    }
                }
                // With an odd total, the last row has only a left cell. An empty box is drawn at x
                // 12 + 94 = 106 to close that row, and the height advances past it.
                if (refIDCount > 0 && refIDCount % 2 == 1)
                {
                    oPrinter.DrawRectangle(DrawPen, 12 + refIDCount % 2 * 94, SegmentHeight - 1, 94, 5);
                    SegmentHeight += 5;
                }
                // Up to three qualifier and date pairs share one row, in cells at x 12, 70 and
                // 140. The first label is drawn even when empty; the other two are drawn only when
                // set.
                if (Payment.Value(71, index).StringValue != "")
                {
                    oPrinter.DrawRectangle(DrawPen, 12, SegmentHeight - 1, 58, 5);
                    oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, Payment.SubValue(71, index, 1).StringValue) + ":", LabelFont, PaintBrush, 13, SegmentHeight);
                    oPrinter.DrawRectangle(DrawPen, 70, SegmentHeight - 1, 70, 5);
                    if (Payment.SubValue(71, index, 2).StringValue != "")
                    {
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, Payment.SubValue(71, index, 2).StringValue) + ":", LabelFont, PaintBrush, 71, SegmentHeight);
                    }
                    oPrinter.DrawRectangle(DrawPen, 140, SegmentHeight - 1, 60, 5);
                    if (Payment.SubValue(71, index, 3).StringValue != "")
                    {
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, Payment.SubValue(71, index, 3).StringValue) + ":", LabelFont, PaintBrush, 141, SegmentHeight);
                    }
                    // Each date from field 72 is converted with 'D4/' and drawn only if
                    // DateTime.TryParse accepts the result, so an empty or unconvertible date
                    // leaves its cell blank.
                    string strDate = Payment.Oconv("D4/", new[] { 72, index, 1 });
                    if (DateTime.TryParse(strDate, out DateTime date1))
                    {
                        oPrinter.DrawString(strDate, DataFont, BlackBrush, 50, SegmentHeight);
                    }
                    strDate = Payment.Oconv("D4/", new[] { 72, index, 2 });
                    if (DateTime.TryParse(strDate, out DateTime date2))
                    {
                        oPrinter.DrawString(strDate, DataFont, BlackBrush, 108, SegmentHeight);
                    }
                    strDate = Payment.Oconv("D4/", new[] { 72, index, 3 });
                    if (DateTime.TryParse(strDate, out DateTime date3))
                    {
                        oPrinter.DrawString(strDate, DataFont, BlackBrush, 178, SegmentHeight);
                    }
                    SegmentHeight += 5;
                }
                // The label is drawn once, on the first row. Each value then fills one full-width
                // 5-unit row, with its text at x 63 and its amount at x 172.
                if (Payment.Value(81, index).StringValue != "")
                {
                    oPrinter.DrawString("Service Line Supplemental Amt:", LabelFont, PaintBrush, 13, SegmentHeight);
                    for (int i = 1; i <= Payment.Value(81, index).count; i++)
                    {
                        string tmpStr;
                        // Known qualifier codes map to fixed text; any other code is printed as
                        // the raw code.
                        switch (Payment.SubValue(81, index, i).StringValue)
                        {
                            case "B6":
                                tmpStr = "Allowed - Actual";
                                break;
                            case "DY":
                                tmpStr = "Per Day Limit";
                                break;
                            case "KH":
                                tmpStr = "Deduction Amount";
                                break;
                            case "NE":
                                tmpStr = "Net Billed";
                                break;
                            case "T":
                                tmpStr = "Tax";
                                break;
                            case "T2":
                                tmpStr = "Total Payment Before Taxes";
                                break;
                            case "ZK":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate - Category 1";
                                break;
                            case "ZL":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate - Category 2";
                                break;
                            case "ZM":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate - Category 3";
                                break;
                            case "ZN":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate - Category 4";
                                break;
                            case "ZO":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate - Category 5";
                                break;
                            default:
                                tmpStr = Payment.SubValue(81, index, i).StringValue;
                                break;
                        }
                        oPrinter.DrawString(tmpStr, DataFont, BlackBrush, 63, SegmentHeight);
                        oPrinter.DrawString(StringFunc.FormatC(Payment.Oconv("MR2", new[] { 82, index, i })), DataFont, BlackBrush, 172, SegmentHeight);
                        oPrinter.DrawRectangle(DrawPen, 12, SegmentHeight - 1, 188, 5);
                        SegmentHeight += 5;
                    }
                }
                if (Payment.Value(83, index).StringValue != "")
                {
                    oPrinter.DrawRectangle(DrawPen, 12, SegmentHeight - 1, 188, 5);
                    oPrinter.DrawString("Service Supplemental Quantity:", LabelFont, PaintBrush, 13, SegmentHeight);
                    for (int i = 1; i <= Payment.Value(83, index).count; i++)
                    {
                        // Starts empty, so a code not listed below prints with no text while its
                        // quantity still prints.
                        string tmpStr = "";
                        switch (Payment.SubValue(83, index, i).StringValue)
                        {
                            case "NE":
                                tmpStr = "Non - Covered - Estimated";
                                break;
                            case "ZK":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate -Category 1";
                                break;
                            case "ZL":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate -Category 2";
                                break;
                            case "ZM":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate -Category 3";
                                break;
                            case "ZN":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate -Category 4";
                                break;
                            case "ZO":
                                tmpStr = "Federal Medicare or Medicaid Payment Mandate -Category 5";
                                break;
                        }
                        oPrinter.DrawString(tmpStr, DataFont, BlackBrush, 63, SegmentHeight);
                        oPrinter.DrawString(Payment.SubValue(84, index, i).StringValue, DataFont, BlackBrush, 172, SegmentHeight);
                        oPrinter.DrawRectangle(DrawPen, 12, SegmentHeight - 1, 188, 5);
                        SegmentHeight += 5;
                    }
                }

                // Reuses the entries split during measurement, in the same order.
                foreach (string remarkCode in remarkCodes)
                {
                    if (string.IsNullOrWhiteSpace(remarkCode))
                    {
                        continue;
                    }
                    string displayRemarkCode;
                    if (!remarkCode.Contains(':'))
                    {
                        displayRemarkCode = remarkCode;
                    }
                    else
                    {
                        string[] a = remarkCode.Split(':');
                        displayRemarkCode = remarkCode + "\t" + DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, a[1]);
                    }
                    // Entries that wrap to nothing are skipped here, just as they added no height
                    // during measurement.
                    var wrapped = WrapTextByChars(displayRemarkCode, charsPerLine);
                    if (wrapped.Count == 0)
                    {
                        continue;
                    }

                    // Five units per wrapped row: three rows give a 15-unit box and advance the
                    // height by 15.
                    int totalLines = (int)Math.Ceiling((double)(5f * wrapped.Count));
                    oPrinter.DrawRectangle(DrawPen, 12f, SegmentHeight - 1, 188f, totalLines);

                    oPrinter.DrawString("RemarkCodes:", LabelFont, PaintBrush, 13f, SegmentHeight);
                    for (int i = 0; i < wrapped.Count; i++)
                    {
                        // The label sits on the first row only; wrapped rows follow at 5-unit
                        // steps from x 40.
                        float y = SegmentHeight + i * 5f;
                        oPrinter.DrawString(wrapped[i], DataFont, BlackBrush, 40f, y);
                    }
                    SegmentHeight += totalLines;
                }
                // A narrow bar at x 8 runs from the block's first row to its current bottom,
                // marking out the whole line.
                oPrinter.DrawRectangle(DrawPen, 8f, lastSegmentHeight - 1, 4f, SegmentHeight - lastSegmentHeight);
                // Advanced only after the whole block is drawn, so a page break always resumes on
                // an unpainted line.
                lineNum++;
            }
            // Reached only when all lines are painted; adds a small gap before the next section.
            SegmentHeight += 2;
            return true;
        }

        /// <summary>
        /// Index of the next service line to paint, counted from 1 into field 70's values.
        /// </summary>
        private int lineNum;
        /// <summary>
        /// True once the 'Claim Line Adjudication' heading is drawn, which keeps it from repeating
        /// on resumed pages.
        /// </summary>
        private bool headerWasShown;

        /// <summary>
        /// Greedy word wrap by character count. Words split on single spaces are packed into lines
        /// of at most maxCharsPerLine characters, with one space between words.
        /// </summary>
        private static List<string> WrapTextByChars(string text, int maxCharsPerLine)
        {
            var lines = new List<string>();
            // Returns an empty list for null, empty or whitespace-only text, or for a width of
            // zero or less; callers treat that as zero rows.
            if (string.IsNullOrWhiteSpace(text) || maxCharsPerLine <= 0)
            {
                return lines;
            }

            // Splitting on spaces only keeps tabs inside words. Runs of spaces produce empty
            // words, which are skipped below.
            string[] words = text.Split(new[] { " " }, StringSplitOptions.None);
            var currentLine = new System.Text.StringBuilder();
            foreach (string word1 in words)
            {
                string wordRemaining = word1 ?? "";
                // A word longer than the width first flushes the current line, then is cut into
                // width-sized pieces that each become a line. With width 10, a 14-character word
                // gives one 10-character line and leaves 4 characters to keep packing.
                while (wordRemaining.Length > maxCharsPerLine)
                {
                    if (currentLine.Length > 0)
                    {
                        lines.Add(currentLine.ToString());
                        currentLine.Clear();
                    }
                    lines.Add(wordRemaining.Substring(0, maxCharsPerLine));
                    wordRemaining = wordRemaining.Substring(maxCharsPerLine);
                }
                if (wordRemaining.Length == 0)
                {
                    continue;
                }
                // The first word of a line goes in without a leading space.
                if (currentLine.Length == 0)
                {
                    currentLine.Append(wordRemaining);
                    continue;
                }
                // The +1 counts the joining space. With width 10, 'abcd' plus 'efgh' needs 4+1+4 =
                // 9 and fits, while adding 'ij' after that would need 12 and starts a new line.
                if (currentLine.Length + 1 + wordRemaining.Length <= maxCharsPerLine)
                {
                    currentLine.Append(' ');
                    currentLine.Append(wordRemaining);
                }
                else
                {
                    lines.Add(currentLine.ToString());
                    currentLine.Clear();
                    currentLine.Append(wordRemaining);
                }
            }
            // Flushes the last partial line, which the loop never adds on its own.
            if (currentLine.Length > 0)
            {
                lines.Add(currentLine.ToString());
            }
            return lines;
        }
    }
}
