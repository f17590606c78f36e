/*
 * Paints the block at the top of a payment: a title, a rule, and a framed box. The box holds payer
 * and payee addresses, payment method, accounts, date, total and numbers, then contact lines in
 * the left column and payee ID and delivery details in the right. CalculateHeight predicts the box
 * height from the same conditions that _Paint later uses to draw, so the new-page check can
 * reserve the whole block before anything is drawn. When the constructor flag is false, the
 * segment draws nothing and reports success.
 */
using System.Drawing;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

class Header : PaymentSegment
{
    /// <summary>
    /// Set once by the constructor. When it is false, _Paint returns true at once so the following
    /// segments of the item still paint.
    /// </summary>
    private readonly bool _showHeader;
    public Header(PaymentItem item, bool showHeader) : base(item)
    {
        _showHeader = showHeader;
    }

    /// <summary>
    /// Mirrors the drawing conditions in _Paint at 5 units per text line, so a change to one must
    /// also be made in the other. The base 50 covers the fixed part: title 9, rule 3, frame offset
    /// 1, label row 2, address block 15 and four 5-unit rows. Example: a CX contact with a name,
    /// two numbers and a payee ID gives height1 = 50 + 5 + 10 = 65, height2 = 65 + 5 = 70, and a
    /// result of 72.
    /// </summary>
    private int CalculateHeight()
    {
        int height1 = 50, height2;

        //first column height
        if(Payment.SubValue(17, 1, 2).StringValue != "" &&
           Payment.SubValue(17, 1, 1).StringValue == "CX")
        {
            height1 += 5;
        }
        if(Payment.Value(18, 1).StringValue != "" &&
           Payment.SubValue(17, 1, 1).StringValue == "CX")
        {
            // Each subvalue of value 18 in the first repetition is drawn on its own 5-unit line,
            // so the count times 5 is reserved.
            height1 += 5 * Payment.Value(18, 1).count;
        }

        // The second column starts from the height reached after the CX lines. The BL and IC lines
        // that follow add to height1 only.
        height2 = height1;
        // Every repetition of field 17 is checked. A BL entry adds a name line and one line per
        // number, and an IC entry with data in field 18 adds one web site line.
        for(int z = 1; z <= Payment.Field(17).count; z++)
        {
            if(Payment.SubValue(17, z, 1).StringValue == "BL")
            {
                if(Payment.SubValue(17, z, 2).StringValue != "")
                {
                    height1 += 5;
                }
                if(Payment.Value(18, z).StringValue != "")
                {
                    height1 += 5 * Payment.Value(18, z).count;
                }
            }
            if(Payment.SubValue(17, z, 1).StringValue == "IC" && Payment.Value(18, z).StringValue != "")
            {
                height1 += 5;
            }
        }
        if (Payment.Value(20, 3).StringValue != "")
        {
            height2 += 5;
        }
        if(Payment.Field(27).StringValue != "")
        {
            height2 += 5;
            if(Payment.Value(27, 2).StringValue != "")
            {
                height2 += 5;
            }
            if(Payment.Value(27, 3).StringValue != "")
            {
                height2 += 5;
            }
        }

        // The taller column decides the box height. The extra 2 matches the gap added after the
        // frame at the end of _Paint.
        if (height1 < height2)
        {
            height1 = height2;
        }

        height1 += 2;

        return height1;
    }

    protected override bool _Paint()
    {
        if (!_showHeader)
        {
            return true;
        }
        var titleFont = new Font("Arial", 16, FontStyle.Bold);

        // Exactly 10 is the start-of-page value set by CheckForNewPage and the static constructor,
        // so the title is pulled up to 6 and no space check is made. Elsewhere a 10-unit gap is
        // added and the whole predicted height must fit. When it does not fit, the height is reset
        // to 10, so the retry on the next page takes the first branch.
        if (SegmentHeight == 10)
        {
            SegmentHeight = 6;
        }
        else
        {
            SegmentHeight += 10;
            if(CheckForNewPage(CalculateHeight()))
            {
                return false;
            }
        }

        oPrinter.DrawString("Explanation of Payment", titleFont, PaintBrush, 70, SegmentHeight);
        SegmentHeight += 9;
        oPrinter.DrawLine(new Pen(PaintBrush, 1), 8, SegmentHeight, 200, SegmentHeight);
        SegmentHeight += 3;

        // frameTop is where the surrounding rectangle starts. Everything drawn from here down to
        // the end of the method sits inside it.
        var frameTop = SegmentHeight;
        SegmentHeight++;

        //row 1 - labels
        oPrinter.DrawString("Payer:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("Payee:", LabelFont, PaintBrush, 98, SegmentHeight);
        SegmentHeight += 2;

        //first column
        var dataBrush = Brushes.Black;
        oPrinter.DrawString(Payment.Value(10, 1).StringValue, DataFont, dataBrush, 20, SegmentHeight);
        oPrinter.DrawString(Payment.Value(20, 1).StringValue, DataFont, dataBrush, 110, SegmentHeight);
        // Value marks in the multi-valued address field are replaced by spaces, so all parts print
        // on one line.
        oPrinter.DrawString(Payment.Field(11).StringValue.Replace(Unidata.VM, " "), DataFont, dataBrush, 20, SegmentHeight + 4);
        var stringData = $"{Payment.Field(12).StringValue}, {Payment.Field(13).StringValue} {StringFunc.Zip(Payment.Field(14).StringValue)}";
        // Trimming commas removes the separator when it ends up at an end of the string. For
        // example, an empty first field turns ", X 12345" into " X 12345".
        oPrinter.DrawString(stringData.Trim(','), DataFont, dataBrush, 20, SegmentHeight + 8);
        oPrinter.DrawString(Payment.Field(21).StringValue.Replace(Unidata.VM, " "), DataFont, dataBrush, 110, SegmentHeight + 4);
        stringData = $"{Payment.Field(22).StringValue}, {Payment.Field(23).StringValue} {StringFunc.Zip(Payment.Field(24).StringValue)}";
        oPrinter.DrawString(stringData.Trim(','), DataFont, dataBrush, 110, SegmentHeight + 8);
        // The name and the two address lines sit at offsets 0, 4 and 8. The jump of 15 leaves room
        // below the last of them before row 2.
        SegmentHeight += 15;
        //row 2 - labels
        oPrinter.DrawString("Pay Method:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("Bank ID:", LabelFont, PaintBrush, 115, SegmentHeight);
        //row- data
        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.PaymentMethod, Payment.Value(4, 4).StringValue), DataFont, dataBrush, 45, SegmentHeight);
        oPrinter.DrawString(Payment.Value(4, 13).StringValue, DataFont, dataBrush, 142, SegmentHeight);
        SegmentHeight += 5;
        //row 3 - labels
        oPrinter.DrawString("Account #:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("Account #:", LabelFont, PaintBrush, 115, SegmentHeight);
        //row- data
        oPrinter.DrawString(Payment.Value(4, 9).StringValue, DataFont, dataBrush, 45, SegmentHeight);
        oPrinter.DrawString(Payment.Value(4, 15).StringValue, DataFont, dataBrush, 142, SegmentHeight);
        SegmentHeight += 5;
        //row 4 - labels
        oPrinter.DrawString("Chk Iss./EFT Date:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("Total Amt.", LabelFont, PaintBrush, 115, SegmentHeight);
        //row- data
        oPrinter.DrawString(StringFunc.DateFormat(Payment.Value(4, 16).StringValue, "D8"), DataFont, dataBrush, 45, SegmentHeight);
        oPrinter.DrawString(StringFunc.FormatC(Payment.Value(4, 2).StringValue), DataFont, dataBrush, 142, SegmentHeight);
        SegmentHeight += 5;
        //row 5 - labels
        oPrinter.DrawString("Payer ID:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("Check/EFT No:", LabelFont, PaintBrush, 115, SegmentHeight);
        //row- data
        oPrinter.DrawString(Payment.Value(10, 3).StringValue, DataFont, dataBrush, 45, SegmentHeight);
        oPrinter.DrawString(Payment.Value(5, 2).StringValue, DataFont, dataBrush, 142, SegmentHeight);
        SegmentHeight += 5;

        //first column bottom part
        var columnTop = SegmentHeight;
        // The CX contact is read only from the first repetition of fields 17 to 19.
        if(Payment.SubValue(17, 1, 2).StringValue != "" &&
           Payment.SubValue(17, 1, 1).StringValue == "CX")
        {
            oPrinter.DrawString("Business Contact Person", LabelFont, PaintBrush, 10, SegmentHeight);
            oPrinter.DrawString(Payment.SubValue(17, 1, 2).StringValue, DataFont, dataBrush, 47, SegmentHeight);
            SegmentHeight += 5;
        }
        if(Payment.Value(18, 1).StringValue != "" &&
           Payment.SubValue(17, 1, 1).StringValue == "CX")
        {
            for(int q = 1; q <= Payment.Value(18, 1).count; q++)
            {
                oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.CommCode, Payment.SubValue(18, 1, q).StringValue), LabelFont, PaintBrush, 20, SegmentHeight);
                // Numbers whose qualifier contains TE or FX are formatted by StringFunc.Phone. Any
                // other qualifier prints the raw value from field 19.
                if(Payment.SubValue(18, 1, q).StringValue.Contains("TE") ||
                   Payment.SubValue(18, 1, q).StringValue.Contains("FX"))
                {
                        oPrinter.DrawString(StringFunc.Phone(Payment.SubValue(19, 1, q).StringValue), DataFont, dataBrush, 47, SegmentHeight);
                }
                else
                {
                    oPrinter.DrawString(Payment.SubValue(19, 1, q).StringValue, DataFont, dataBrush, 47, SegmentHeight);
                }
                SegmentHeight += 5;
            }
        }
        // Repeats the contact drawing for BL entries at any repetition. The heights added here
        // must stay in step with the loop in CalculateHeight.
        for(int z = 1; z <= Payment.Field(17).count; z++)
        {
            if(Payment.SubValue(17, z, 1).StringValue == "BL")
            {
                if(Payment.SubValue(17, z, 2).StringValue != "")
                {
                    oPrinter.DrawString("Technical Contact Person", LabelFont, PaintBrush, 10, SegmentHeight);
                    oPrinter.DrawString(Payment.SubValue(17, z, 2).StringValue, DataFont, dataBrush, 47, SegmentHeight);
                    SegmentHeight += 5;
                }
                if(Payment.Value(18, z).StringValue != "")
                {
                    for(int q = 1; q <= Payment.Value(18, z).count; q++)
                    {
                        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.CommCode, Payment.SubValue(18, z, q).StringValue), LabelFont, PaintBrush, 20, SegmentHeight);
                        if(Payment.SubValue(18, z, q).StringValue.Contains("TE") ||
                           Payment.SubValue(18, z, q).StringValue.Contains("FX"))
                        {
                                oPrinter.DrawString(StringFunc.Phone(Payment.SubValue(19, z, q).StringValue), DataFont, dataBrush, 47, SegmentHeight);
                        }
                        else
                        {
                            oPrinter.DrawString(Payment.SubValue(19, z, q).StringValue, DataFont, dataBrush, 47, SegmentHeight);
                        }
                        SegmentHeight += 5;
                    }
                }
            }
            // For an IC entry, only the first subvalue of field 19 is printed, one line however
            // many subvalues there are.
            if(Payment.SubValue(17, z, 1).StringValue == "IC" && Payment.Value(18, z).StringValue != "")
            {
                oPrinter.DrawString("Payer Web Site:", LabelFont, PaintBrush, 10, SegmentHeight);
                oPrinter.DrawString(Payment.SubValue(19, z, 1).StringValue, DataFont, dataBrush, 47, SegmentHeight);
                SegmentHeight += 5;
            }
        }

        var secondColumnY = columnTop;
        if (Payment.Value(20, 3).StringValue != "")
        {
            oPrinter.DrawString("Payee ID:", LabelFont, PaintBrush, 115, columnTop);
            oPrinter.DrawString(Payment.Value(20, 3).StringValue, DataFont, dataBrush, 142, columnTop);
            secondColumnY += 5;
        }

        // The delivery method description comes from value 1. Values 2 and 3 each add an indented
        // 5-unit line when present.
        if(Payment.Field(27).StringValue != "")
        {
            oPrinter.DrawString("Delivery Method:", LabelFont, PaintBrush, 115, secondColumnY);
            oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.RDMCode, Payment.Value(27, 1).StringValue), DataFont, dataBrush, 142, secondColumnY);
            secondColumnY += 5;
            if(Payment.Value(27, 2).StringValue != "")
            {
                oPrinter.DrawString(Payment.Value(27, 2).StringValue, DataFont, dataBrush, 120, secondColumnY);
                secondColumnY += 5;
            }
            if(Payment.Value(27, 3).StringValue != "")
            {
                oPrinter.DrawString(Payment.Value(27, 3).StringValue, DataFont, dataBrush, 120, secondColumnY);
                secondColumnY += 5;

            }
        }
            
        // The box ends below the longer of the two columns. Without this, the frame could cut
        // through a taller right column.
        if(SegmentHeight < secondColumnY)
        {
            SegmentHeight = secondColumnY;
        }

        // No +5 is added to the frame height here, unlike the single-row segments, because
        // SegmentHeight already sits below the last drawn line.
        oPrinter.DrawRectangle(DrawPen, 8, frameTop, 192, SegmentHeight - frameTop);
        SegmentHeight += 2;

        return true;
    }

}
