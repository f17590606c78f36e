/*
 * Paints sections of a claim payment onto a printed page, with one PaymentSegment subclass per
 * kind of data. Each subclass reads numbered fields and their components from Payment and draws
 * labels, values and boxes through oPrinter. Every segment shares the static
 * PaymentSegment.SegmentHeight as a vertical cursor: it draws at the current height and then
 * advances the cursor by the space it used. _Paint returns true when the segment is finished or
 * has nothing to show. It returns false when CheckForNewPage(n) returns true; segments that keep a
 * _lineNum counter then resume at the first item not yet drawn on a later call. Code values become
 * readable text through DictionariesMethods.RefLookUpInDict with the Dictionaries835 tables.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using HIPAAUtilities;


namespace HIPAAClaimPaymentMaster.Classes
{
    #region Priority
    /// <summary>
    /// Draws one boxed row showing a payer name, ID type and ID, taken from components 3, 8 and 9
    /// of field 45.
    /// </summary>
    internal class Priority : PaymentSegment
    {
        public Priority(PaymentItem item)
            : base(item)
        {
        }
        protected override bool _Paint()
        {
            // An empty field 45 counts as done, so this segment takes no space at all.
            if (Payment.Field(45).StringValue == "") return true;
            // Asks for 8 units, which matches what the row consumes: a 1-unit gap before the text
            // and 7 after it.
            if (CheckForNewPage(8)) return false;
            int currentHeight = PaymentSegment.SegmentHeight;
            PaymentSegment.SegmentHeight++;
            oPrinter.DrawString("Corr. Prio. Payer Name:", LabelFont, PaintBrush, 10, PaymentSegment.SegmentHeight);
            oPrinter.DrawString("ID Type:", LabelFont, PaintBrush, 130, PaymentSegment.SegmentHeight);
            oPrinter.DrawString("ID:", LabelFont, PaintBrush, 170, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(45,3).StringValue, DataFont, BlackBrush, 47, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(45, 8).StringValue, DataFont, BlackBrush, 143, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(45, 9).StringValue, DataFont, BlackBrush, 175, PaymentSegment.SegmentHeight);
            // The box starts at the height before the 1-unit gap, so its height is 1 + 5 = 6 and
            // it encloses the single text line.
            oPrinter.DrawRectangle(DrawPen, 8, currentHeight, 192, PaymentSegment.SegmentHeight - currentHeight+5);
            PaymentSegment.SegmentHeight += 7;
            return true;
        }
    }
    #endregion
    #region MOA
    /// <summary>
    /// Medicare outpatient adjudication
    /// </summary>
    internal class MOA : PaymentSegment
    {
        public MOA(PaymentItem item)
            : base(item)
        {
        }
        /// <summary>
        /// Draws a header, a row with a rate and an amount, one boxed block per non-empty remark in
        /// components 3 to 7, and a closing row with components 8 and 9, all inside an outer box.
        /// Nothing is drawn before the space check, so a page break defers the whole segment; there
        /// is no resume counter.
        /// </summary>
        protected override bool _Paint()
        {
            int i;
            int currentHeight;
            int needed;
            if (Payment.Field(56).StringValue == "") return true;

            // The base height is 17 units. Each looked-up remark adds 5 units, plus 5 more for every
            // full 100 characters, using integer division, so a remark of 250 characters adds 15.
            needed = 17;
            for (i = 3; i <= 7; i++)
            {
                if (Payment.Value(56, i).StringValue != "")
                {
                    string remark = DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, Payment.Value(56, i).StringValue);
                    needed += (remark.Length / 100 + 1) * 5;
                }
            }
            // With no remarks the 17 units match what is drawn: a 1-unit gap, 5 for the header, 5
            // for the first row, 5 for the last row and a 1-unit trailing gap.
            if (CheckForNewPage(needed)) return false;

            PaymentSegment.SegmentHeight++;
            oPrinter.DrawString("Medicare Outpatient Adjudication", HeaderFont, BlackBrush, 10, PaymentSegment.SegmentHeight);
            PaymentSegment.SegmentHeight += 5;
            // currentHeight is taken after the header, so the outer box drawn at the end encloses
            // the data rows but not the title.
            currentHeight = PaymentSegment.SegmentHeight;

            oPrinter.DrawString("Outpatient Reimbursement Rate: ", LabelFont, PaintBrush, 10, PaymentSegment.SegmentHeight);
            // The row is split into two boxes, one from 8 to 100 and one from 100 to 200; each
            // value sits near the right edge of its box, at x 80 and x 180.
            oPrinter.DrawRectangle(DrawPen, 8, PaymentSegment.SegmentHeight, 92, 5);
            oPrinter.DrawString("HCPCS Payable Amount: ", LabelFont, PaintBrush, 102, PaymentSegment.SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 100, PaymentSegment.SegmentHeight, 100, 5);
            oPrinter.DrawString(Payment.Value(56, 1).StringValue.FormatP(), DataFont, BlackBrush, 80, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(56, 2).StringValue.FormatC(), DataFont, BlackBrush, 180, PaymentSegment.SegmentHeight);
            PaymentSegment.SegmentHeight += 5;
            for (i = 3; i <= 7; i++)
            {
                // Empty components are skipped both here and in the height estimate, so the two
                // loops agree on which remarks appear.
                if (Payment.Value(56, i).StringValue == "") continue;
                oPrinter.DrawString("Remark: ", LabelFont, PaintBrush, 10, PaymentSegment.SegmentHeight);
                int currentHeight1 = PaymentSegment.SegmentHeight;
                // Only the dictionary description of the remark code is printed. The Split(112)
                // extension breaks it into pieces, and each piece gets its own 5-unit line.
                foreach (string text in DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, Payment.Value(56, i).StringValue).Split(112))
                {
                    oPrinter.DrawString(text, DataFont, BlackBrush, 25, PaymentSegment.SegmentHeight);
                    PaymentSegment.SegmentHeight += 5;
                }
                // Each remark gets a full-width box from x 8 to 200 that spans all of its lines.
                oPrinter.DrawRectangle(DrawPen, 8, currentHeight1, 192, PaymentSegment.SegmentHeight - currentHeight1);
            }
            oPrinter.DrawString("End Stage Renal Desease Payment Amt: ", LabelFont, PaintBrush, 10, PaymentSegment.SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 8, PaymentSegment.SegmentHeight, 92, 5);
            oPrinter.DrawString("Non-Payable Professional Amount: ", LabelFont, PaintBrush, 102, PaymentSegment.SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 100, PaymentSegment.SegmentHeight, 100, 5);
            oPrinter.DrawString(Payment.Value(56, 8).StringValue.FormatC(), DataFont, BlackBrush, 80, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(56, 9).StringValue.FormatC(), DataFont, BlackBrush, 180, PaymentSegment.SegmentHeight);
            PaymentSegment.SegmentHeight += 5;

            // The outer box runs from below the header to the cursor, covering both rows and every
            // remark block.
            oPrinter.DrawRectangle(DrawPen, 8, currentHeight, 192, PaymentSegment.SegmentHeight - currentHeight);
            PaymentSegment.SegmentHeight++;
            return true;
        }
    }
    #endregion
    #region CAS
    /// <summary>
    /// Draws a table of claim-level adjustments, one row per entry of field 35, with group, reason,
    /// amount and quantity read from fields 35 to 38 at the same index. Rows vary in height because
    /// long reason text wraps, and the table can span pages.
    /// </summary>
    internal class CAS : PaymentSegment
    {
        /// <summary>
        /// _lineNum is the 1-based index of the next adjustment to draw. It advances only after a
        /// row is fully drawn, so a page break resumes at that row.
        /// </summary>
        int _lineNum;
        private bool _headerPainted;   // remember if header already printed

        public CAS(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
            _headerPainted = false;
        }
        protected override bool _Paint()
        {
            if (Payment.Field(35).StringValue == "") return true;

            // Paint header only once
            if (!_headerPainted)
            {
                // If the header does not fit, returning false leaves _headerPainted unset, so the
                // next call draws it. Once the header is drawn, it is not repeated after a page
                // break.
                if (CheckForNewPage(10)) return false;

                // The header uses 10 units: 5 for the title and 5 for the row of column captions.
                oPrinter.DrawString("Claim Level Adjustments", HeaderFont, BlackBrush, 10, PaymentSegment.SegmentHeight);
                PaymentSegment.SegmentHeight += 5;
                // Column boxes start at x 8, 12, 55, 170 and 190 with widths 4, 43, 115, 20 and
                // 10, so together they span 8 to 200. The narrow first column holds the row
                // number.
                oPrinter.DrawRectangle(DrawPen, 8, PaymentSegment.SegmentHeight, 4, 5);
                oPrinter.DrawRectangle(DrawPen, 12, PaymentSegment.SegmentHeight, 43, 5);
                oPrinter.DrawString("Adjustment Reason Group", LabelFont, PaintBrush, 13, PaymentSegment.SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 55, PaymentSegment.SegmentHeight, 115, 5);
                oPrinter.DrawString("Adjustment Reason", LabelFont, PaintBrush, 56, PaymentSegment.SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 170, PaymentSegment.SegmentHeight, 20, 5);
                oPrinter.DrawString("Amount", LabelFont, PaintBrush, 171, PaymentSegment.SegmentHeight);
                oPrinter.DrawRectangle(DrawPen, 190, PaymentSegment.SegmentHeight, 10, 5);
                oPrinter.DrawString("Qty", LabelFont, PaintBrush, 191, PaymentSegment.SegmentHeight);
                PaymentSegment.SegmentHeight += 5;

                _headerPainted = true; // header printed
            }

            // Starts at _lineNum rather than 1 so that a repeated call continues where a page
            // break stopped.
            for (int i = _lineNum; i <= Payment.Field(35).count; i++)
            {
                // Each row asks for 10 units before anything in it is drawn.
                if (CheckForNewPage(10)) return false; // next page

                oPrinter.DrawString(i.ToString(), DataFont, BlackBrush, 9, PaymentSegment.SegmentHeight);
                oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, Payment.Value(35, i).StringValue), DataFont, BlackBrush, 13, PaymentSegment.SegmentHeight);

                int rheight = 0;
                string s = Payment.Value(36, i).StringValue;
                // The reason text is the code, then " - ", then its description. Split(70) breaks
                // it into pieces drawn 5 units apart, so rheight is 5 times the piece count; for
                // example, three pieces give 15.
                s = s + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, s);
                foreach (string val in s.Split(70))
                {
                    oPrinter.DrawString(val, DataFont, BlackBrush, 56, PaymentSegment.SegmentHeight + rheight);
                    rheight += 5;
                }

                // The amount is produced by Oconv with the "MR2" code on field 37 at this index,
                // then passed through FormatC.
                oPrinter.DrawString(Payment.Oconv("MR2", new[] { 37, i }).FormatC(), DataFont, BlackBrush, 171, PaymentSegment.SegmentHeight);
                oPrinter.DrawString(Payment.Value(38, i).StringValue, DataFont, BlackBrush, 191, PaymentSegment.SegmentHeight);

                // All five column boxes use rheight, so a wrapped reason makes the whole row
                // taller, not only its own cell.
                oPrinter.DrawRectangle(DrawPen, 8, PaymentSegment.SegmentHeight, 4, rheight);
                oPrinter.DrawRectangle(DrawPen, 12, PaymentSegment.SegmentHeight, 43, rheight);
                oPrinter.DrawRectangle(DrawPen, 55, PaymentSegment.SegmentHeight, 115, rheight);
                oPrinter.DrawRectangle(DrawPen, 170, PaymentSegment.SegmentHeight, 20, rheight);
                oPrinter.DrawRectangle(DrawPen, 190, PaymentSegment.SegmentHeight, 10, rheight);
                PaymentSegment.SegmentHeight += rheight;
                _lineNum++;
            }
            // Leaves a 2-unit gap below the table once every row has been drawn.
            PaymentSegment.SegmentHeight += 2;
            return true;
        }
    }
    #endregion

    #region DTM
    /// <summary>
    /// Draws the dates of field 52 as a grid of three 64-unit cells per row. Each cell shows a
    /// qualifier label from field 52 and, when it parses, the date from field 53 at the same index.
    /// </summary>
    internal class DTM : PaymentSegment
    {
        /// <summary>
        /// _lineNum is the next index to draw. Page checks happen only at the first cell of a row,
        /// so a resumed call always starts at a row start, which matches x starting at 9.
        /// </summary>
        int _lineNum;
        public DTM(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
        }
        protected override bool _Paint()
        {
            if ((string)Payment.Field(52) == "") return true;
            int x = 9;
            for (int i = _lineNum; i <= Payment.Field(52).count; i++)
            {
                // The page check runs only when i is 1, 4, 7 and so on, that is, when a new row
                // begins, and it asks for one 5-unit row.
                if ((i % 3) == 1)
                {
                    if (CheckForNewPage(5)) return false;   // need to paint on next page
                }
                // _lineNum advances only after the page check, so an index that triggered a break
                // is drawn again on the next call.
                _lineNum++;
                oPrinter.DrawString(" " + DictionariesMethods.RefLookUpInDict(Dictionaries835.DateQualifier, Payment.Value(52, i).StringValue) + ":  ", LabelFont, PaintBrush, x, PaymentSegment.SegmentHeight);
                // The date text comes from Oconv with the "D4/" code on field 53. It is printed
                // only if DateTime.TryParse accepts it; otherwise the cell shows just its label.
                string val = Payment.Oconv("D4/", new[] { 53, i });
                DateTime dt;
                if (DateTime.TryParse(val, out dt))
                {
                    oPrinter.DrawString(val, DataFont, BlackBrush, x + 38, PaymentSegment.SegmentHeight);
                }
                // The first cell's text sits at x 9 but its box starts at 8. After the box, x
                // grows by 64 to 72 and then to 136, so the three boxes cover 8 to 200.
                if (x == 9) x = 8;
                // Each box starts 1 unit above the text line.
                oPrinter.DrawRectangle(DrawPen, x, PaymentSegment.SegmentHeight - 1, 64, 5);
                // After the third cell (i divisible by 3), x returns to 9 and the cursor moves
                // down one row.
                if ((i % 3) != 0) x += 64;
                else
                {
                    x = 9;
                    PaymentSegment.SegmentHeight += 5;
                }
            }
            // The trailing space depends on the count. With 3 dates the row already added 5, and 1
            // more makes 6. With 2 dates no row was closed, so 6 is added. With 4 dates the first
            // row adds 5, the partial second row adds nothing, and 6 follows.
            if (Payment.Field(52).count != 3) PaymentSegment.SegmentHeight += 6;
            else PaymentSegment.SegmentHeight++;

            return true;
        }
    }
    #endregion

    #region AMT
    /// <summary>
    /// Uses the same three-cell grid as DTM for the amounts of field 61. Each cell shows a
    /// qualifier label and the amount from field 62, converted by Oconv with "MR2" and then
    /// FormatC, at x + 45.
    /// </summary>
    internal class AMT : PaymentSegment
    {
        /// <summary>
        /// _lineNum is advanced at the end of each cell and only checked at row starts, so a
        /// resumed call begins at the first cell of an unfinished row.
        /// </summary>
        int _lineNum;
        public AMT(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
        }
        protected override bool _Paint()
        {
            if (Payment.Field(61).StringValue == "") return true;
            int x = 9;
            for (int i = _lineNum; i <= Payment.Field(61).count; i++)
            {
                if ((i % 3) == 1)
                {
                    if (CheckForNewPage(5)) return false;   // need to paint on next page
                }
                oPrinter.DrawString(" " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AmountQualifier, Payment.Value(61, i).StringValue) + ":  ", LabelFont, PaintBrush, x, PaymentSegment.SegmentHeight);
                oPrinter.DrawString(Payment.Oconv("MR2", new[] { 62, i }).FormatC(), DataFont, BlackBrush, x + 45, PaymentSegment.SegmentHeight);
                if (x == 9) x = 8;
                oPrinter.DrawRectangle(DrawPen, x, PaymentSegment.SegmentHeight - 1, 64, 5);
                if ((i % 3) != 0) x += 64;
                else
                {
                    x = 9;
                    PaymentSegment.SegmentHeight += 5;
                }
                _lineNum++;
            }
            // Always adds 6 after the loop, whether or not the last row was closed. With 3 amounts
            // that gives 5 + 6 = 11 units below the row's top.
            PaymentSegment.SegmentHeight += 6;

            return true;
        }
    }
    #endregion

    #region QTY
    /// <summary>
    /// Uses the same three-cell grid for quantities: a qualifier looked up from field 63 and the
    /// raw value of field 64, printed without formatting.
    /// </summary>
    internal class QTY : PaymentSegment
    {
        /// <summary>
        /// _lineNum follows the same rule as in AMT: it is advanced after each cell, and page
        /// checks happen only where a row begins.
        /// </summary>
        int _lineNum;
        public QTY(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
        }
        protected override bool _Paint()
        {
            if (Payment.Field(63).StringValue == "") return true;
            int x = 9;
            for (int i = _lineNum; i <= Payment.Field(63).count; i++)
            {
                if ((i % 3) == 1)
                {
                    if (CheckForNewPage(5)) return false;   // need to paint on next page
                }
                oPrinter.DrawString(" " + DictionariesMethods.RefLookUpInDict(Dictionaries835.QuantityQualifier, Payment.Value(63, i).StringValue) + ":  ", LabelFont, PaintBrush, x, PaymentSegment.SegmentHeight);
                oPrinter.DrawString(Payment.Value(64, i).StringValue, DataFont, BlackBrush, x + 45, PaymentSegment.SegmentHeight);
                if (x == 9) x = 8;
                oPrinter.DrawRectangle(DrawPen, x, PaymentSegment.SegmentHeight - 1, 64, 5);
                if ((i % 3) != 0) x += 64;
                else
                {
                    x = 9;
                    PaymentSegment.SegmentHeight += 5;
                }
                _lineNum++;
            }
            // Adds 6 units whatever the count, as AMT does.
            PaymentSegment.SegmentHeight += 6;

            return true;
        }
    }
    #endregion

    #region REF
    /// <summary>
    /// Draws references as a grid of two 96-unit cells per row. Each cell holds a label looked up
    /// from field 50 and the value of field 51 at the same index, in a bold Arial font that shrinks
    /// for long values.
    /// </summary>
    internal class REF : PaymentSegment
    {
        /// <summary>
        /// _lineNum is the next index to draw. Page checks happen only at odd indexes, where a row
        /// starts, so a resumed call begins in the left cell.
        /// </summary>
        int _lineNum;
        public REF(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
        }
        protected override bool _Paint()
        {
            if (Payment.Field(50).StringValue == "") return true;
            int x = 9;
            int i;
            for (i = _lineNum; i <= Payment.Field(50).count; i++)
            {
                // Rows start at i = 1, 3, 5 and so on, and each row asks for 5 units.
                if ((i % 2) == 1)
                {
                    if (CheckForNewPage(5)) return false;   // need to paint on next page
                }
                string tag = DictionariesMethods.RefLookUpInDict(Dictionaries835.REFCode, Payment.Value(50, i).StringValue) + ":  ";
                string value = Payment.Value(51, i).StringValue;
                
                // keep span/value on one line:
                int compressWeight = 28;  // if longer -> compress, might be diagnosis with more codes
                int grossSize = 35;       // if longer -> limit to grossSize
                
				// percent is 1 for values of up to 28 characters and 28 divided by the length
				// beyond that, so the 8.7-point size shrinks proportionally but never below 7. For
				// example, 30 characters give 8.7 * 28 / 30 = 8.12, and 40 characters give 6.09,
				// which is raised to 7.
				float percent = (value.Length > compressWeight) ? ((float)compressWeight) / value.Length : 1f;
				float sizePer = Math.Max(8.7f * percent, 7f); // adjust size to opt for 'grossSize'
				
				// Values longer than 35 characters are cut to 32 characters plus "...", 35 in all.
				// The font size above was computed from the uncut length.
				if (value.Length > grossSize) value = value.Substring(0, grossSize - 3)+"...";
                Font font = new Font("Arial", sizePer, FontStyle.Bold);

                oPrinter.DrawString(" " + tag, LabelFont, PaintBrush, x, PaymentSegment.SegmentHeight);
                oPrinter.DrawString(value, font, BlackBrush, x + 40, PaymentSegment.SegmentHeight);
                if (x == 9) x = 8;
                // The boxes run from 8 to 104 and from 104 to 200. As in the three-cell grids,
                // only the first box starts one unit left of its text.
                oPrinter.DrawRectangle(DrawPen, x, PaymentSegment.SegmentHeight - 1, 96, 5);
                if ((i % 2) != 0) x += 96;
                else
                {
                    x = 9;
                    PaymentSegment.SegmentHeight += 5;
                }
                _lineNum++;
            }
            // After the loop, i is count + 1. An even i means count was odd and the last row holds
            // one cell with no 5-unit advance yet, so 6 is added; otherwise the row was already
            // closed and only 1 is added. For example, 3 references give i = 4 and add 6, while 2
            // give i = 3 and add 1.
            if ((i % 2) == 0) PaymentSegment.SegmentHeight += 6;
            else PaymentSegment.SegmentHeight++;

            return true;
        }
    }
    #endregion

    #region CLP
    /// <summary>
    /// Draws the claim summary block: four lines of three label-and-value columns from field 33,
    /// inside a single box. It has no empty-field check, so it is always drawn.
    /// </summary>
    internal class CLP : PaymentSegment
    {
        public CLP(PaymentItem item)
            : base(item)
        {
        }
        protected override bool _Paint()
        {
            // Asks for 20 units for the four 5-unit lines. Nothing is drawn before this check, so
            // a break defers the whole block.
            if (CheckForNewPage(20)) return false;

            // Line 1
            int currentHeight = PaymentSegment.SegmentHeight;
            PaymentSegment.SegmentHeight++;
            // The label columns sit at x 10, 70 and 140, and the four rows are drawn at cursor
            // offsets 0, 5, 10 and 15.
            float startX = 10;
            oPrinter.DrawString("Claim Identifier:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight);
            oPrinter.DrawString("Total Charge Amt.:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString("Payment Amt.:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 10);
            oPrinter.DrawString("Patient Resp Amt.:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 15);
            startX = 70;
            oPrinter.DrawString("Status:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight);
            oPrinter.DrawString("Facility:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString("Frequency:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 10);
            oPrinter.DrawString("Filing:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 15);
            startX = 140;
            oPrinter.DrawString("DRG Code:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight);
            oPrinter.DrawString("Control #:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString("DRG Weight:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 10);
            oPrinter.DrawString("Discharge Fraction:", LabelFont, PaintBrush, startX, PaymentSegment.SegmentHeight + 15);
            startX = 38;
            // The first column's values sit at x 38: the claim identifier, followed by three
            // amounts formatted with FormatC.
            oPrinter.DrawString(Payment.Value(33, 1).StringValue, DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(33, 3).StringValue.FormatC(), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString(Payment.Value(33, 4).StringValue.FormatC(), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 10);
            oPrinter.DrawString(Payment.Value(33, 5).StringValue.FormatC(), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 15);
            startX = 82;
            string value = DictionariesMethods.RefLookUpInDict(Dictionaries835.Status, Payment.Value(33, 2).StringValue);
            // A status description longer than 36 characters is split in two. The loop looks for a
            // space at index 35, then down to 31, and the first part runs up to and including that
            // space. Without one, the cut falls after index 35, giving 36 characters. For example,
            // a space at index 33 gives a first part of 34 characters ending in that space.
            if (value.Length > 36)
            {
                bool foundBlank = false;
                int pos = 35;
                for (; pos > 30; pos--)
                {
                    if (value.Substring(pos, 1) == " ")
                    {
                        foundBlank = true;
                        break;
                    }
                }
                if (!foundBlank) pos = 35;
                // The two parts are drawn 1 unit above and 2 units below the row, which fits both
                // into the Status slot's line.
                oPrinter.DrawString(value.Substring(0, pos + 1), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight - 1);
                oPrinter.DrawString(value.Substring(pos + 1), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 2);
            }
            else oPrinter.DrawString(value, DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight);
            startX = 87;
            string sFace = "";
            // The facility dictionary is chosen by GetFacilityByClaimType from the payment, and
            // the lookup is called with an extra argument of 20. Facility, frequency and filing
            // values sit at x 87, while status sits at x 82.
            sFace = DictionariesMethods.RefLookUpInDict(Dictionaries835.GetFacilityByClaimType(Payment), Payment.Value(33, 8).StringValue, 20);
            oPrinter.DrawString(sFace, DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.Frequency, Payment.Value(33, 9).StringValue), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 10);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.Filing, Payment.Value(33, 6).StringValue), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 15);
            startX = 160;
            oPrinter.DrawString((string)Payment.Value(33, 11), DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight);
            oPrinter.DrawString(Payment.Value(33, 7).StringValue, DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 5);
            oPrinter.DrawString(Payment.Value(33, 12).StringValue, DataFont, BlackBrush, startX, PaymentSegment.SegmentHeight + 10);
            // This value is drawn at 170, 10 units further right than the other values in its
            // column.
            oPrinter.DrawString(Payment.Value(33, 13).StringValue, DataFont, BlackBrush, startX + 10, PaymentSegment.SegmentHeight + 15);
            PaymentSegment.SegmentHeight += 20;
            // The box encloses the 1-unit gap and the four lines, 21 units in all, before a 2-unit
            // gap follows.
            oPrinter.DrawRectangle(DrawPen, 8, currentHeight, 192, PaymentSegment.SegmentHeight - currentHeight);
            PaymentSegment.SegmentHeight += 2;
            return true;
        }
    }
    #endregion

    #region MIA

    /// <summary>
    /// Medicare inpatient adjudication (hospital)
    /// </summary>
    internal class MIA : PaymentSegment
    {
        public MIA(PaymentItem item)
            : base(item)
        {
        }
        /// <summary>
        /// Lists every non-empty component of field 55 in a grid of two cells per row, choosing the
        /// layout from the label DescriptionMIA returns. Labels containing "Amount" show a currency
        /// value, "Count" shows the raw value, and "Remark" shows a full-width wrapped remark. The
        /// space check is a fixed 30 units made once, and there is no resume counter.
        /// </summary>
        protected override bool _Paint()
        {
            int i;
            if (Payment.Field(55).StringValue == "") return true;
            if (CheckForNewPage(30)) return false;   // need to paint on next page
            else
            {
                PaymentSegment.SegmentHeight++;
                oPrinter.DrawString("Medicare Inpatient Adjudication", HeaderFont, BlackBrush, 10, PaymentSegment.SegmentHeight);
                PaymentSegment.SegmentHeight += 5;
                // col is 0 for the left cell and 1 for the right. With 96-unit cells, boxes start
                // at x 8 or 104, labels at 10 or 106, and values at 82 or 178.
                int col = 0;
                for (i = 1; i <= Payment.Field(55).count; i++)
                {
                    if (Payment.Value(55, i).StringValue != "")
                    {
                        string value = DescriptionMIA(i);
                        // Components whose label contains none of the three words, such as
                        // positions beyond 24 that get "", are skipped and take no space.
                        if (value.Contains("Amount"))
                        {
                            oPrinter.DrawString(value, LabelFont, PaintBrush, 10 + (col * 96), PaymentSegment.SegmentHeight);
                            oPrinter.DrawRectangle(DrawPen, 8 + (col * 96), PaymentSegment.SegmentHeight, 96, 5);
                            oPrinter.DrawString(((string)Payment.Value(55, i)).FormatC(), DataFont, BlackBrush, 82 + (col * 96), PaymentSegment.SegmentHeight);
                            col++;
                            // After the second cell of a row, col wraps to 0 and the cursor drops
                            // 5 units.
                            if ((col % 2) == 0)
                            {
                                col = 0;
                                PaymentSegment.SegmentHeight += 5;
                            }
                        }
                        else if (value.Contains("Count"))
                        {
                            oPrinter.DrawString(value, LabelFont, PaintBrush, 10 + (col * 96), PaymentSegment.SegmentHeight);
                            oPrinter.DrawRectangle(DrawPen, 8 + (col * 96), PaymentSegment.SegmentHeight, 96, 5);
                            oPrinter.DrawString((string)Payment.Value(55, i), DataFont, BlackBrush, 82 + (col * 96), PaymentSegment.SegmentHeight);
                            col++;
                            if ((col % 2) == 0)
                            {
                                col = 0;
                                PaymentSegment.SegmentHeight += 5;
                            }
                        }
                        else if (value.Contains("Remark"))
                        {
                            // A remark always starts at the left edge. If a half-filled row is
                            // pending, the cursor first moves past it.
                            if (col == 1)   // new line
                            {
                                col = 0;
                                PaymentSegment.SegmentHeight += 5;
                            }
                            value = Payment.Value(55, i).StringValue;
                            oPrinter.DrawString("Remark:", LabelFont, PaintBrush, 10, PaymentSegment.SegmentHeight);
                            int currentHeight = PaymentSegment.SegmentHeight;
                            // Unlike the MOA remarks, the printed text is the code followed by a
                            // space and its description. Split(112) wraps it onto 5-unit lines
                            // inside a full-width box, and col stays 0 afterwards.
                            value = value + " " + DictionariesMethods.RefLookUpInDict(Dictionaries835.RemarkCodes, value);
                            foreach (string rtext in value.Split(112))
                            {
                                oPrinter.DrawString(rtext, DataFont, BlackBrush, 25, PaymentSegment.SegmentHeight);
                                PaymentSegment.SegmentHeight += 5;
                            }
                            oPrinter.DrawRectangle(DrawPen, 8, currentHeight, 192, PaymentSegment.SegmentHeight - currentHeight);
                        }
                    }
                }
            }
            // When the grid ends on a half-filled row, that row's 5 units were never added, so
            // this 7-unit gap also covers it.
            PaymentSegment.SegmentHeight += 7;

            return true;
        }

        /// <summary>
        /// Maps a 1-based component position of field 55 to its display label. Positions 20 to 23
        /// share "Remark", and any position outside 1 to 24 yields "", which _Paint skips. The
        /// words in these labels decide how each value is drawn, so renaming a label can move its
        /// value to another layout.
        /// </summary>
        public static string DescriptionMIA(int count)
        {
            switch (count)
            {
                case 1:
                    return "Covered Days or Visits Count";
                case 2:
                    return "PPS Operating Outlier Amount";
                case 3:
                    return "Lifetime Psychiatric Days Count";
                case 4:
                    return "Claim DRG Amount";
                case 5:
                    return "Remark Code";
                case 6:
                    return "Claim Disproportionate Share Amount";
                case 7:
                    return "Claim MSP Pass-through Amount";
                case 8:
                    return "Claim PPS Capital Amount";
                case 9:
                    return "PPS-Capital FSP DRG Amount";
                case 10:
                    return "PPS-Capital HSP DRG Amount";
                case 11:
                    return "PPS-Capital DSH DRG Amount";
                case 12:
                    return "Old Capital Amount";
                case 13:
                    return "PPS-Capital IME Amount";
                case 14:
                    return "PPS-Operating Hospital Specific DRG Amount";
                case 15:
                    return "Cost Report Day Count";
                case 16:
                    return "PPS-Operating Federal Specific DRG Amount";
                case 17:
                    return "Claim PPS Capital Outlier Amount";
                case 18:
                    return "Claim Indirect Teaching Amount";
                case 19:
                    return "Nonpayable Professional Component Amount";
                case 20:
                case 21:
                case 22:
                case 23:
                    return "Remark";
                case 24:
                    return "PPS-Capital Exception Amount";
                default:
                    return "";
            }
        }


    }
    #endregion
}
