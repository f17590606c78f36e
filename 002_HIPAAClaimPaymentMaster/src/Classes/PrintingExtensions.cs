/*
 * Extension methods on HipaaGraphics lay out a printed form in a fixed coordinate space, with a
 * left margin at 10, a right edge at 210 and a bottom limit at 270. Callers pass CurrentX and
 * CurrentY by ref through successive calls, and each method moves them past what it drew. Fields
 * flow left to right and wrap to a new 10-high line. Two static fields carry state between calls.
 * CurrentSubItem lets a table or field list that returned false at the end of a page continue on
 * the next one. CurrentLineOfThirds makes a two-column list begin on a fresh line after a
 * three-column one.
 */
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace HIPAAClaimPaymentMaster.Classes
{
    public static class PrintingExtensions
    {
        /// <summary>
        /// Brushes, fonts and pens are static, so they are created once and shared by every drawing
        /// call.
        /// </summary>
        public static Brush blueBrush = new SolidBrush(Color.FromArgb(8, 75, 112));
        public static Brush blackBrush = new SolidBrush(Color.FromArgb(36, 41, 43));
        public static Brush lightBlackBrush = new SolidBrush(Color.FromArgb(84, 89, 92));
        public static Brush grayBrush = new SolidBrush(Color.FromArgb(73, 77, 79));
        public static Font Arial8 = new Font("Arial", 8, FontStyle.Regular);
        public static Font Arial8B = new Font("Arial", 8, FontStyle.Bold);
        public static Font Arial9B = new Font("Arial", 9, FontStyle.Bold);
        public static Font Arial10 = new Font("Arial", 10, FontStyle.Regular);
        public static Font Arial10B = new Font("Arial", 10, FontStyle.Bold);
        public static Font Arial11B = new Font("Arial", 11, FontStyle.Bold);
        public static Font Arial12 = new Font("Arial", 12, FontStyle.Regular);
        public static Font Arial12B = new Font("Arial", 12, FontStyle.Bold);
        public static Font Arial24B = new Font("Arial", 24, FontStyle.Bold);

        public static Pen lightBorderPen = new Pen(lightBlackBrush, .3f);
        public static Pen bolderBorderPen = new Pen(blackBrush, .6f);

        /// <summary>
        /// These offsets place text inside a plain field: the label sits 1.5 right and 1 down from
        /// the box corner, and the value sits 4 further down.
        /// </summary>
        public const float RectangleAndFieldXSpace = 1.5f;
        public const float RectangleAndFieldYSpace = 1f;
        public const float FieldAndValueYSpace = 4f;

        public const float PlainFieldHeight = 10f;

        /// <summary>
        /// StartOfTheLine is the left margin and PageWidthLimit the right edge, so the usable width
        /// is 210 - 10 = 200. StartOfThePage is where the side borders start below the logo band,
        /// and PageHeightLimit is both the bottom border and the point at which drawing stops.
        /// </summary>
        public const float PageWidthLimit = 210f;
        public const float StartOfTheLine = 10f;
        public const float StartOfThePage = 28f;
        public const float PageHeightLimit = 270f;
        public const float FullUseablePageWidth = 200f;

        /// <summary>
        /// Draws a header row at CurrentY followed by 10-high data rows. It returns true when every
        /// row from CurrentSubItem on is drawn, leaving CurrentY below the table. It returns false
        /// when the page cannot take them all. Column positions come from running sums of
        /// ColumnWidth plus 10 and do not depend on CurrentX.
        /// </summary>
        public static bool DrawTable(this HipaaGraphics oPrinter, DataTable dt, List<float> ColumnWidth
            , ref float CurrentX, ref float CurrentY
            , Font headerFont = null, Font dataFont = null)
        {
            if (headerFont == null)
                headerFont = Arial10B;
            if (dataFont == null)
                dataFont = Arial11B;

            if (!PageHasSpace(ref CurrentX, ref CurrentY))
                return false;

            // Example: at CurrentY 200, (270 - 200) / 10 = 7, minus one gives 6 rows that fit on
            // this page.
            var Page_Y_Remaining_Rows = (int)((PageHeightLimit - CurrentY) / 10f) - 1;
            // The header row is counted along with every data row not yet drawn; a table that
            // stopped at the end of a page goes on from row CurrentSubItem.
            var Table_Y_Remaining_Rows = dt.Rows.Count - CurrentSubItem + 1;
            // Example: 6 rows fit on the page, and 20 table rows starting at CurrentSubItem 0 need
            // 21 rows with the header, so 6 rows are planned.
            var Print_Y_Predicted_Rows = ((Page_Y_Remaining_Rows < Table_Y_Remaining_Rows) ? Page_Y_Remaining_Rows : Table_Y_Remaining_Rows);

            // With fewer than two rows there is no room beyond the header, so nothing is drawn and
            // CurrentSubItem keeps its value.
            if (Page_Y_Remaining_Rows < 2) // so when the data table reach the end of the page
                return false;

            // The border is inset by 0.3 on each side so the 0.6-wide stroke stays inside the
            // planned area.
            oPrinter.DrawRectangle(bolderBorderPen, CurrentX + 0.3f, CurrentY + 0.3f, FullUseablePageWidth - 0.6f, (Print_Y_Predicted_Rows * 10f) - 0.6f);   // Full Border
            oPrinter.DrawLine(bolderBorderPen, CurrentX + 0.6f, CurrentY + PlainFieldHeight + 0.3f, PageWidthLimit - 0.3f, CurrentY + PlainFieldHeight + 0.3f); // header line

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn col = dt.Columns[i];
                // Example: with widths [40, 60, 100], column 2 starts at 40 + 60 + 10 + 2 = 112.
                oPrinter.DrawString(col.ColumnName, headerFont, blueBrush, ColumnWidth.Take(i).Sum() + PlainFieldHeight + 2f, CurrentY + 3.5f);
                // Column separators run the full planned height. The first column needs none
                // because the outer border already marks its left edge.
                if (i != 0) // not first column
                    oPrinter.DrawLine(bolderBorderPen, ColumnWidth.Take(i).Sum() + PlainFieldHeight, CurrentY, ColumnWidth.Take(i).Sum() + PlainFieldHeight, CurrentY + (Print_Y_Predicted_Rows * 10f) - 0.6f);// line
            }

            // Only the predicted rows are drawn. When rows are left over, CurrentSubItem keeps the
            // first of them for the next page and false is returned. CurrentY is advanced once per
            // row before that row is drawn.
            int firstRow = CurrentSubItem;
            for (int i = firstRow; i < dt.Rows.Count; i++)
            {
                // The header uses one planned row, so only planned - 1 data rows are drawn.
                // Example: 6 planned rows from firstRow 0 draw rows 0 to 4, then set
                // CurrentSubItem to 5 and return false. When the table fits, the index never
                // reaches the limit.
                if (i - firstRow + 1 >= Print_Y_Predicted_Rows)
                {
                    CurrentSubItem = i;
                    return false;
                }
                var row = dt.Rows[i];
                // Y moves down before drawing, so the first data row lands just below the header.
                CurrentY += PlainFieldHeight;

                // Cells are read by ColumnWidth's count, not the table's column count. Each row's
                // ItemArray needs at least that many items.
                for (int iCol = 0; iCol < ColumnWidth.Count; iCol++)
                {
                    // DBNull cells print as empty text.
                    oPrinter.DrawString(row.ItemArray[iCol].ToString(), dataFont, blackBrush, ColumnWidth.Take(iCol).Sum() + PlainFieldHeight + 2f, CurrentY + 3f);
                    // With fewer than three columns, no row separators are drawn.
                    if (iCol != 0 && iCol + 1 < ColumnWidth.Count) // not first & last column
                        oPrinter.DrawLine(bolderBorderPen, StartOfTheLine, CurrentY, PageWidthLimit, CurrentY);// line
                }
            }

            // After the last row, this step leaves CurrentY below it for whatever is drawn next.
            CurrentY += PlainFieldHeight;
            return true;
        }

        /// <summary>
        /// Moves a line that has already started to a fresh line, adding 10 to Y. It then reports
        /// whether Y is still above the bottom limit. X and Y are left alone when X is already at
        /// the margin.
        /// </summary>
        public static bool PageHasSpace(ref float CurrentX, ref float CurrentY)
        {
            if (CurrentX > StartOfTheLine)
            {
                CurrentX = StartOfTheLine;
                CurrentY += 10f;
            }

            if (CurrentY >= PageHeightLimit)
                return false;
            return true;
        }

        /// <summary>
        /// Draws an 8-wide black band centred on y with white text on it, and does not move any
        /// position. str2 follows str1 at about 2.25 per character. Example: a 10-character str1
        /// puts str2 at 10 + 22.5 = 32.5.
        /// </summary>
        public static void DrawMainHeader(this HipaaGraphics oPrinter, string str1, string str2, float y)
        {
            oPrinter.DrawLine(new Pen(blackBrush, 8), 10f, y, PageWidthLimit, y);
            oPrinter.DrawString(str1, Arial12B, Brushes.White, 12f, y - 2);
            if (!string.IsNullOrEmpty(str2))
                oPrinter.DrawString(str2, Arial12, Brushes.White, 10f + (str1.Length * 2.25f), y - 2.4f);
        }

        /// <summary>
        /// Works like DrawMainHeader, but centres the band 4 below CurrentY. It then leaves
        /// CurrentY 8 below where it started, at the band's lower edge.
        /// </summary>
        public static void DrawHeader(this HipaaGraphics oPrinter, string str1, string str2, ref float CurrentY)
        {
            CurrentY = CurrentY + 4;
            oPrinter.DrawLine(new Pen(blackBrush, 8), 10f, CurrentY, PageWidthLimit, CurrentY);
            oPrinter.DrawString(str1, Arial12B, Brushes.White, 12f, CurrentY - 2);
            if (!string.IsNullOrEmpty(str2))
                oPrinter.DrawString(str2, Arial12, Brushes.White, 10f + (str1.Length * 2.25f), CurrentY - 2.4f);
            CurrentY = CurrentY + 4f;
        }

        /// <summary>
        /// Set by DrawTriDictionaryFields and cleared only when that method wraps to a new line.
        /// While it is set, each DrawDictionaryFields call begins by moving to a new line.
        /// </summary>
        private static bool CurrentLineOfThirds = false;
        /// <summary>
        /// Index of the next table row or field to draw, shared between tables and field lists.
        /// Only its initializer sets it to zero here.
        /// </summary>
        public static int CurrentSubItem = 0;

        /// <summary>
        /// Uses only the first two entries, so the dictionary needs at least two or ElementAt
        /// throws. The first field keeps Y so the second sits beside it. The second advances Y by
        /// 17, and X then returns to the margin.
        /// </summary>
        public static void DrawRectangleLine(this HipaaGraphics oPrinter, Dictionary<string, string> fields, ref float CurrentX, ref float CurrentY)
        {
            oPrinter.DrawRectangleField(fields.ElementAt(0).Key, fields.ElementAt(0).Value, ref CurrentX, ref CurrentY, 100, true);
            oPrinter.DrawRectangleField(fields.ElementAt(1).Key, fields.ElementAt(1).Value, ref CurrentX, ref CurrentY, 99.75f);
            CurrentX = StartOfTheLine;
        }

        /// <summary>
        /// Draws a 17-high box with the label at +40 and a row of 14 cells, each 6.2 wide, from x +
        /// 7, which ends at x + 93.8. The value is written one character per cell, so any
        /// characters past the 14th are not drawn.
        /// </summary>
        public static void DrawRectangleField(this HipaaGraphics oPrinter, string fieldName, string fieldValue, ref float CurrentX, ref float CurrentY, float width = 100, bool PreserveY = false)
        {
            oPrinter.DrawRectangle(lightBorderPen, CurrentX, CurrentY, width, 17);
            oPrinter.DrawString(fieldName, Arial10B, blackBrush, CurrentX + 40, CurrentY + RectangleAndFieldXSpace);

            oPrinter.DrawRectanglesArray(lightBorderPen, 14, CurrentX + 7, CurrentY + 6.5f, 6.2f, 8);
            oPrinter.DrawStringInRectanglesArray(fieldValue, Arial11B, blueBrush, 14, CurrentX + 8.5f, CurrentY + 8f, 6.2f);

            CurrentX += width;
            if (!PreserveY) CurrentY += 17;
        }

        /// <summary>
        /// Draws the text at the current position. When increaseHeight is true it moves X by 5,
        /// while Y stays unchanged.
        /// </summary>
        public static void DrawFieldHeader(this HipaaGraphics oPrinter, string str, ref float CurrentX, ref float CurrentY, bool increaseHeight = false)
        {
            oPrinter.DrawString(str, Arial10B, blackBrush, CurrentX, CurrentY);
            if (increaseHeight)
                CurrentX += 5f;
        }

        /// <summary>
        /// Lays fields out two per line: 100 wide on the left and 99.775 wide on the right. Entries
        /// with a null or empty key are skipped. It returns false when a wrap takes Y past 260, and
        /// CurrentSubItem then holds the index to resume from.
        /// </summary>
        public static bool DrawDictionaryFields(this HipaaGraphics oPrinter, Dictionary<string, string> fields, ref float CurrentX, ref float CurrentY)
        {
            // This does not clear the flag, so later calls keep starting a new line until a
            // three-column layout wraps.
            if (CurrentLineOfThirds)
            {
                CurrentX = StartOfTheLine;
                CurrentY += 10f;

                // 260 leaves room for one more 10-high line above the 270 limit.
                if(CurrentY > 260)
                {
                    return false;
                }
            }
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var i in fields)
                if (!string.IsNullOrEmpty(i.Key))
                    t.Add(i.Key, i.Value);

            // Starting at CurrentSubItem lets a later call continue a list that stopped at the end
            // of a page. The counter holds the index of the next field to draw.
            for (int i = CurrentSubItem; i < t.Count; i += 2)
            {
                var width = 100f;
                // X is exactly 110 only after a 100-wide field drawn from the margin. The right
                // field then ends at 209.775, just inside the right border at 210 - 0.222.
                if (CurrentX == 110f)
                    width = 99.775f;
                // Recording the index before drawing means a false return after the wrap resumes
                // at the first field not yet drawn.
                CurrentSubItem = i + 1;

                oPrinter.DrawPlainField(t.ElementAt(i).Key, t.ElementAt(i).Value, ref CurrentX, ref CurrentY, width);
                // After a left field X is 110, so the wrap normally happens after the right field,
                // at 209.775 > 200.
                if (CurrentX > FullUseablePageWidth)
                {
                    CurrentX = StartOfTheLine;
                    CurrentY += 10f;

                    if (CurrentY > 260)
                    {
                        return false;
                    }
                }

                // With an odd count, the last field stands alone on the left half. The method
                // returns true with X still at 110.
                if (t.Count > i + 1)
                {
                    width = 100;
                    if (CurrentX == 110)
                        width = 99.775f;

                    oPrinter.DrawPlainField(t.ElementAt(i + 1).Key, t.ElementAt(i + 1).Value, ref CurrentX, ref CurrentY, width);
                    CurrentSubItem = i + 2;
                }
                if (CurrentX > FullUseablePageWidth)
                {
                    CurrentX = StartOfTheLine;
                    CurrentY += 10f;

                    if (CurrentY > 260)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lays fields out three per line, at widths 66, 66 and 67.775 (10 + 66 + 66 = 142, and 142
        /// + 67.775 = 209.775). It sets CurrentLineOfThirds so that a later two-column list starts
        /// on its own line. Resuming from CurrentSubItem and returning false past 260 work as in
        /// DrawDictionaryFields.
        /// </summary>
        public static bool DrawTriDictionaryFields(this HipaaGraphics oPrinter, Dictionary<string, string> fields, ref float CurrentX, ref float CurrentY)
        {
            CurrentLineOfThirds = true;
            Dictionary<string, string> t = new Dictionary<string, string>();
            foreach (var i in fields)
                if (!string.IsNullOrEmpty(i.Key))
                    t.Add(i.Key, i.Value);

            for (int i = CurrentSubItem; i < t.Count; i += 3)
            {
                var width = 66f;
                // 140 + 2 is the X reached after two 66-wide fields from the margin, so this
                // selects the widened third column.
                if (CurrentX == 140 + 2)
                    width = 67.775f;
                CurrentSubItem = i + 1;

                oPrinter.DrawPlainField(t.ElementAt(i).Key, t.ElementAt(i).Value, ref CurrentX, ref CurrentY, width);
                // Each wrap also clears CurrentLineOfThirds, because the line is complete.
                if (CurrentX > FullUseablePageWidth)
                {
                    CurrentX = StartOfTheLine;
                    CurrentY += 10f;
                    CurrentLineOfThirds = false;

                    if (CurrentY > 260)
                    {
                        return false;
                    }
                }

                if (t.Count > i + 1)
                {
                    width = 66f;
                    if (CurrentX == 140f + 2)
                        width = 67.775f;

                    oPrinter.DrawPlainField(t.ElementAt(i + 1).Key, t.ElementAt(i + 1).Value, ref CurrentX, ref CurrentY, width);
                    CurrentSubItem = i + 2;
                }
                if (CurrentX > FullUseablePageWidth)
                {
                    CurrentX = StartOfTheLine;
                    CurrentY += 10f;
                    CurrentLineOfThirds = false;

                    if (CurrentY > 260)
                    {
                        return false;
                    }
                }

                // With a count that is not a multiple of three, the last line stays partial and
                // CurrentLineOfThirds stays set.
                if (t.Count > i + 2)
                {
                    width = 66f;
                    if (CurrentX == 140f + 2)
                        width = 67.775f;
                    oPrinter.DrawPlainField(t.ElementAt(i + 2).Key, t.ElementAt(i + 2).Value, ref CurrentX, ref CurrentY, width);
                    CurrentSubItem = i + 3;
                }

                if (CurrentX > FullUseablePageWidth)
                {
                    CurrentX = StartOfTheLine;
                    CurrentY += 10f;
                    CurrentLineOfThirds = false;

                    if (CurrentY > 260)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the title text top left, and an 8-wide black band from 116 to the right edge at y
        /// 10 with the headline in white. It then draws thin side borders from 28 down to 270 and a
        /// 2-wide bottom line at 270. Positions passed by ref are not touched.
        /// </summary>
        public static void DrawLogoAndPageBoundries(this HipaaGraphics oPrinter, string productName, string productHeadline, bool footer = true)
        {
            oPrinter.DrawString("HIPAAsuite", Arial24B, blackBrush, 10f, 10f);
            oPrinter.DrawString(productName, Arial11B, blackBrush, 11f, 18.5f);
            oPrinter.DrawLine(new Pen(blackBrush, 8), 116f, 10f, PageWidthLimit, 10f);
            oPrinter.DrawString(productHeadline, Arial12B, Brushes.White, 120f, 7.5f);

            oPrinter.DrawLine(lightBorderPen, StartOfTheLine, StartOfThePage, StartOfTheLine, PageHeightLimit); // left boarders
            oPrinter.DrawLine(lightBorderPen, PageWidthLimit - 0.222f, StartOfThePage, PageWidthLimit - 0.222f, PageHeightLimit); // right boarders
            oPrinter.DrawLine(new Pen(blackBrush, 2), StartOfTheLine, PageHeightLimit, PageWidthLimit, PageHeightLimit); // bottom boarders
        }

        /// <summary>
        /// Starts a fresh line if one is in progress, then draws an 8-wide band like DrawHeader.
        /// The text is placed at the caller's X, not measured from its width. It leaves X at the
        /// margin and Y 8 below the band's starting point.
        /// </summary>
        public static void DrawCenteredHeader(this HipaaGraphics oPrinter, string header, ref float CurrentX, ref float CurrentY, float X)
        {
            if (CurrentX > StartOfTheLine)
            {
                CurrentX = StartOfTheLine;
                CurrentY += 10f;
            }

            CurrentY = CurrentY + 4;
            oPrinter.DrawLine(new Pen(blackBrush, 8), StartOfTheLine, CurrentY, PageWidthLimit, CurrentY);
            oPrinter.DrawString(header, Arial12B, Brushes.White, X, CurrentY - 2);
            CurrentX = StartOfTheLine;
            CurrentY = CurrentY + 4f;
        }

        /// <summary>
        /// A thinner variant: it draws a 4-wide band with 8-point text at 12, moving Y down 2
        /// before the band and 2 after it.
        /// </summary>
        public static void DrawSecondaryHeader(this HipaaGraphics oPrinter, string header, ref float CurrentX, ref float CurrentY, float X)
        {

            if (CurrentX > StartOfTheLine)
            {
                CurrentX = StartOfTheLine;
                CurrentY += 10f;
            }

            CurrentY = CurrentY + 2;
            oPrinter.DrawLine(new Pen(blackBrush, 4), StartOfTheLine, CurrentY, PageWidthLimit, CurrentY);
            oPrinter.DrawString(header, Arial8B, Brushes.White, 12, CurrentY - 1.775f);
            CurrentX = StartOfTheLine;
            CurrentY = CurrentY + 2f;
        }

        /// <summary>
        /// Fills the shared page frame with fixed title and headline text for the 835 form.
        /// </summary>
        public static void Draw835LogoAndPageBoundries(this HipaaGraphics oPrinter, bool footer = true)
        {
            oPrinter.DrawLogoAndPageBoundries("835 Claim Payment Master", "Digitized Claim Payment in Printable Form", footer);
        }

        /// <summary>
        /// Same frame, with fixed text for the 275 form.
        /// </summary>
        public static void Draw275LogoAndPageBoundries(this HipaaGraphics oPrinter, bool footer = true)
        {
            oPrinter.DrawLogoAndPageBoundries("275 Claim Attachment Master", "Digitized Claim Attachment in Printable form", footer);
        }

        /// <summary>
        /// Draws a 3 by 3 box, and when Checked is true, a two-stroke tick in Tickbrush whose
        /// second stroke rises past the box to x + 4.5, y - 1. The label is drawn at x + 5 in
        /// BoxBrush.
        /// </summary>
        public static void DrawCheckBox(this HipaaGraphics oPrinter, Pen pen, Font font, Brush BoxBrush, Brush Tickbrush, float x, float y, bool Checked, string str)
        {
            oPrinter.DrawRectangle(pen, x, y, 3, 3);
            if (Checked)
            {
                Pen pTick = new Pen(Tickbrush, 0.6f);
                oPrinter.DrawLine(pTick, x + 0.5f, y + 0.5f, x + 1.5f, y + 2);
                oPrinter.DrawLine(pTick, x + 1.5f, y + 2, x + 4.5f, y - 1);
            }
            oPrinter.DrawString(str, font, BoxBrush, x + 5, y - 0.5f);
        }

        /// <summary>
        /// Uses the shared light pen, bold 10-point font, black label and blue tick.
        /// </summary>
        public static void DrawCheckBox(this HipaaGraphics oPrinter, float x, float y, bool Checked, string str)
        {
            oPrinter.DrawCheckBox(lightBorderPen, Arial10B, blackBrush, blueBrush, x, y, Checked, str);
        }

        /// <summary>
        /// Draws n boxes edge to edge along a row. When n is zero or less, nothing is drawn.
        /// </summary>
        public static void DrawRectanglesArray(this HipaaGraphics oPrinter, Pen pen, int n, float x, float y, float width, float height)
        {
            for (int i = 0; i < n; i++)
                oPrinter.DrawRectangle(pen, x + i * width, y, width, height);
        }

        public static void DrawRectanglesArray(this HipaaGraphics oPrinter, int n, float x, float y, float width, float height)
        {
            oPrinter.DrawRectanglesArray(lightBorderPen, n, x, y, width, height);
        }

        /// <summary>
        /// Draws one character at a time, gap apart, stopping at n characters or at the end of the
        /// string. Null or empty text draws nothing.
        /// </summary>
        public static void DrawStringInRectanglesArray(this HipaaGraphics oPrinter, string str, Font fnt, Brush brsh, int n, float x, float y, float gap)
        {
            if (string.IsNullOrEmpty(str))
                return;
            for (int i = 0; i < n && i < str.Length; i++)
                oPrinter.DrawString(str.Substring(i, 1), fnt, brsh, x + i * gap, y);
        }

        public static void DrawStringInRectanglesArray(this HipaaGraphics oPrinter, string str, int n, float x, float y, float gap)
        {
            oPrinter.DrawStringInRectanglesArray(str, Arial11B, blueBrush, n, x, y, gap);
        }


        /// <summary>
        /// Adds the line height to Y when a field of RequiredWidth would pass the right edge at
        /// 210. X is left for the caller to reset.
        /// </summary>
        private static void GoToNextLineIfRequired(ref float currentY, float currentX, float RequiredWidth, float CurrentLineHeight = PlainFieldHeight)
        {
            if (currentX + RequiredWidth > PageWidthLimit)
                currentY += CurrentLineHeight;
        }

        /// <summary>
        /// Shows the first non-null, non-empty value, or an empty string if there is none, in a
        /// 100-wide field.
        /// </summary>
        public static void DrawPlainField(this HipaaGraphics oPrinter, string fieldName, List<string> fieldValue, ref float currentX, ref float currentY)
        {
            oPrinter.DrawPlainField(fieldName, fieldValue.Any(f => !string.IsNullOrEmpty(f)) ? fieldValue.FirstOrDefault(f => !string.IsNullOrEmpty(f)) : string.Empty, ref currentX, ref currentY);
        }

        /// <summary>
        /// Draws a 10-high box with the label above the value. Only X advances, so callers handle
        /// wrapping and Y.
        /// </summary>
        public static void DrawPlainField(this HipaaGraphics oPrinter, string fieldName, string fieldValue, ref float currentX, ref float currentY, float width = 100f)
        {
            oPrinter.DrawRectangle(lightBorderPen, currentX, currentY, width, PlainFieldHeight);
            oPrinter.DrawString(fieldName, Arial10B, blackBrush, currentX + RectangleAndFieldXSpace, currentY + RectangleAndFieldYSpace);
            oPrinter.DrawString(fieldValue, Arial11B, blueBrush, currentX + RectangleAndFieldXSpace, (currentY + RectangleAndFieldYSpace) + FieldAndValueYSpace);
            currentX += width;
        }

        /// <summary>
        /// The box height is 7 per value, while the text advances Y by 5 for the label, 5 per value
        /// and 1 after. Example: 3 values give a 21-high box and move Y by 21. PerserveY restores
        /// the starting Y. X always ends at start + width, or at the margin when ResetX is true.
        /// </summary>
        public static void DrawExtendedField(this HipaaGraphics oPrinter, string fieldName, List<string> fieldValues
            , ref float CurrentX, ref float CurrentY, float width = 100f, bool PerserveY = false, bool ResetX = false)
        {
            var tmpY = CurrentY;
            var tmpX = CurrentX;
            oPrinter.DrawRectangle(lightBorderPen, CurrentX, CurrentY, width, fieldValues.Count() * 7);
            CurrentX += RectangleAndFieldXSpace;
            oPrinter.DrawString(fieldName, Arial11B, blackBrush, CurrentX + 1, CurrentY + 1);
            CurrentY += 5;
            CurrentX += 14;
            foreach (var s in fieldValues)
            {
                oPrinter.DrawString(s, Arial12B, blueBrush, CurrentX, CurrentY);
                CurrentY += 5;
            }
            CurrentX += width;
            CurrentY += 1;
            if (PerserveY)
                CurrentY = tmpY;
            CurrentX = tmpX + width;
            if (ResetX) CurrentX = StartOfTheLine;
        }


        /// <summary>
        /// Splits the usable width evenly. Example: 4 entries get 200 / 4 = 50 each, drawn from 10
        /// to 210. An empty dictionary draws nothing and avoids the division.
        /// </summary>
        public static void DrawPlainLineWidthDynamicWidth(this HipaaGraphics oPrinter, Dictionary<string, string> values, ref float currentX, ref float currentY)
        {
            currentX = StartOfTheLine;
            foreach (KeyValuePair<string, string> item in values)
                oPrinter.DrawPlainField(item.Key, item.Value, ref currentX, ref currentY, FullUseablePageWidth / values.Count);
            currentX = StartOfTheLine;
        }

        /// <summary>
        /// The check uses exact float equality, so any sum other than 1f throws, including sums
        /// below 1 and sums off only by rounding. Ratios such as 0.5 and 0.25 add exactly. Each
        /// width is ratio × 200; for example, 0.25 gives 50.
        /// </summary>
        public static void DrawPlainLineWithExplicitWidthRatioList(this HipaaGraphics oPrinter, Dictionary<string, string> values, List<float> widthRatio, ref float currentX, ref float currentY)
        {
            currentX = StartOfTheLine;
            if (widthRatio.Sum() != 1f)
                throw new Exception($"Width ratio sum is more than 1f (currently at {widthRatio.Sum()})");
            if (widthRatio.Count != values.Count)
                throw new Exception("must have equal ratio(s) to value(s), " + $"current have {values.Count} value and {widthRatio.Count} width ratio");
            for(int i = 0; i < values.Count; i++)
                oPrinter.DrawPlainField(values.ElementAt(i).Key, values.ElementAt(i).Value, ref currentX, ref currentY, (float)(widthRatio[i] * FullUseablePageWidth));
            currentX = StartOfTheLine;
        }


        /// <summary>
        /// The widths may total less than 200, and the fields then stop short of the right edge.
        /// Example: [80, 60] spans 10 to 90 and 90 to 150.
        /// </summary>
        public static void DrawPlainLineWithExplicitWidthList(this HipaaGraphics oPrinter, Dictionary<string, string> values, List<float> widthList, ref float currentX, ref float currentY)
        {
            currentX = StartOfTheLine;
            if (widthList.Sum() > FullUseablePageWidth)
                throw new Exception($"Width list sum is more than {FullUseablePageWidth} (currently at {widthList.Sum()})");
            if (widthList.Count != values.Count)
                throw new Exception("must have equal width(s) to value(s), " + $"current have {values.Count} value and {widthList.Count} width ratio");
            for (int i = 0; i < values.Count; i++)
                oPrinter.DrawPlainField(values.ElementAt(i).Key, values.ElementAt(i).Value, ref currentX, ref currentY, widthList[i]);
            currentX = StartOfTheLine;
        }

        /// <summary>
        /// Uses the same bottom limit as PageHasSpace, but it neither moves to a new line nor
        /// changes any position.
        /// </summary>
        public static bool CanPrintMore(this HipaaGraphics oPrinter, float CurrentY)
        {
            return !(CurrentY >= PageHeightLimit);
        }
    }
}
