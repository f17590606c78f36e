/*
 * Prints the provider-level adjustments table from fields 90 to 93, whose values line up by
 * position as provider ID, date, reason entries and amounts. _Paint splits those fields once into
 * cached arrays, then draws one row group per value, with one sub-row per subvalue of field 92.
 * _MeasureSegmentHeight counts the 5-unit rows the current group needs. When a group does not fit,
 * _Paint returns false with _lineNum on that group, so the next call resumes there. The banner is
 * drawn once, while the column headings are redrawn on each call.
 */
using System.Drawing;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes
{
    class PLB : PaymentSegment
    {
        public PLB(PaymentItem item)
            : base(item)
        {
            _lineNum = 1;
            _headerWasShown = false;
        }

        /// <summary>
        /// Counts 5-unit rows for the entry at _lineNum in field 92: one per subvalue, or two when
        /// the subvalue's second text part is non-empty. Two subvalues, one of them with an ID,
        /// give 1 + 2 = 3.
        /// </summary>
        private int _MeasureSegmentHeight()
        {
            int segmentHeight = 0;
            string[] currentSVC03_ARC = plb03[_lineNum - 1].Split(Unidata.SVM[0]);
            int svc_len = currentSVC03_ARC.Length;
            for (int i = 0; i < svc_len; i++)
            {
                string[] temp = currentSVC03_ARC[i].Split(Unidata.TM[0]);
                if (temp.Length < 2 || temp[1] == "")
                {
                    segmentHeight += 1;
                }
                else
                {
                    segmentHeight += 2;
                }
            }
            return segmentHeight;
        }

        protected override bool _Paint()
        {
            if (Payment.Field(90).StringValue == "")
            {
                return true;
            }

            // Fields 90 to 93 are split only on the first call. The arrays stay cached across
            // page-break calls, and index i-1 in each refers to the same adjustment.
            if (plb01 == null)
            {
                plb01 = Payment.Field(90).StringValue.Split(Unidata.VM[0]);
                plb02 = Payment.Field(91).StringValue.Split(Unidata.VM[0]);
                plb03 = Payment.Field(92).StringValue.Split(Unidata.VM[0]);
                plb04 = Payment.Field(93).StringValue.Split(Unidata.VM[0]);
            }

            //add gap if not on top of the page
            if (SegmentHeight != 10)
            {
                SegmentHeight += 10;
            }

            // Rows needed before drawing: the column heading, the banner if it is not yet shown,
            // and the current entry's rows. With no banner shown and 3 entry rows, that is 2 + 3 =
            // 5 rows, checked as 25 units.
            int total_plb = _headerWasShown ? 1 : 2;
            total_plb += _MeasureSegmentHeight();

            if (CheckForNewPage(total_plb * 5))
            {
                return false;
            }

            if (!_headerWasShown)
            {
                // Two solid bars, one on each side of the banner text.
                oPrinter.FillRectangle(BlackBrush, 20f, SegmentHeight, 50f, 1.5f);
                oPrinter.FillRectangle(BlackBrush, 130f, SegmentHeight, 58f, 1.5f);
                oPrinter.DrawString("Provider Level Adjustments", HeaderFont, BlackBrush, 73f, SegmentHeight - 1.5f);
                SegmentHeight += 5;
                _headerWasShown = true;
            }


            oPrinter.DrawRectangle(DrawPen, 8f, SegmentHeight, 32f, 5f);
            oPrinter.DrawString("Provider ID:", LabelFont, PaintBrush, 9f, SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 40f, SegmentHeight, 20f, 5f);
            oPrinter.DrawString("Date", LabelFont, PaintBrush, 41f, SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 60f, SegmentHeight, 110f, 5f);
            oPrinter.DrawString("Adjustment Reason / Provider Adjustment ID", LabelFont, PaintBrush, 61f, SegmentHeight);
            oPrinter.DrawRectangle(DrawPen, 170f, SegmentHeight, 30f, 5f);
            oPrinter.DrawString("Amount", LabelFont, PaintBrush, 171f, SegmentHeight);
            SegmentHeight += 5;

            // Top of the current entry, so its four column boxes can be drawn to the entry's full
            // height.
            int line_start = SegmentHeight;
            for (int i = _lineNum; i <= plb01.Length; i++)
            {
                // _lineNum equals i here because it is set to i + 1 at the end of each pass, so
                // this measures the current entry.
                if (CheckForNewPage(_MeasureSegmentHeight() * 5))
                {
                    return false;
                }

                oPrinter.DrawString(plb01[i - 1], DataFont, BlackBrush, 9f, SegmentHeight);
                oPrinter.DrawString(StringFunc.DateFormat(plb02[i - 1], "D8"), DataFont, BlackBrush, 41f, SegmentHeight);
                string[] currentSVC03_ARC = plb03[i - 1].Split(Unidata.SVM[0]);
                string[] currentSVC03_PAYMENT = plb04[i - 1].Split(Unidata.SVM[0]);
                int svc_len = currentSVC03_ARC.Length;

                for (int j = 0; j < svc_len; j++)
                {
                    string[] temp = currentSVC03_ARC[j].Split(Unidata.TM[0]);

                    // The reason code is looked up from the first text part. A second part, when
                    // present, goes on an extra row below it.
                    oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonCode, temp[0]), DataFont, BlackBrush, 61f, SegmentHeight);
                    int additionalLineSpace = 0;
                    if (temp.Length > 1 && temp[1] != "")
                    {
                        oPrinter.DrawString(temp[1], DataFont, BlackBrush, 61, SegmentHeight + 5);
                        additionalLineSpace = 5;
                    }
                    // Each subvalue in field 93 pairs with the same position in field 92, so that
                    // entry needs at least as many subvalues. The amount is drawn inside the
                    // 30-wide Amount cell using Item.FormatNum.
                    oPrinter.DrawString(StringFunc.FormatC(DynamicArray.OconvStr(currentSVC03_PAYMENT[j], "MR2")), DataFont, BlackBrush, new RectangleF(170f, SegmentHeight, 30f, 5f), Item.FormatNum);

                    // Advances by 5, or by 10 when an ID was drawn, and rules a line across the
                    // reason and amount columns under each subvalue.
                    SegmentHeight = 5 + SegmentHeight + additionalLineSpace;
                    oPrinter.DrawLine(DrawPen, 60, SegmentHeight, 200, SegmentHeight);
                }
                oPrinter.DrawRectangle(DrawPen, 8f, line_start, 32f, SegmentHeight - line_start);
                oPrinter.DrawRectangle(DrawPen, 40f, line_start, 20f, SegmentHeight - line_start);
                oPrinter.DrawRectangle(DrawPen, 60f, line_start, 110f, SegmentHeight - line_start);
                oPrinter.DrawRectangle(DrawPen, 170f, line_start, 30f, SegmentHeight - line_start);
                line_start = SegmentHeight;
                // Moves past this entry only after it is fully drawn, so a false return above
                // resumes at it.
                _lineNum = i + 1;
            }

            return true;
        }

        private int _lineNum;
        private bool _headerWasShown;
        private string[] plb01;
        private string[] plb02;
        private string[] plb03;
        private string[] plb04;
    }
}
