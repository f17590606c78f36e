/*
 * Draws one framed row of fixed labels and three values from field 44, or nothing when that field
 * is empty. A false result means the page was full, so the segment must be painted again.
 */
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

class Carrier : PaymentSegment
{
    public Carrier(PaymentItem item) : base(item) { }

    protected override bool _Paint()
    {
        if(Payment.Field(44).StringValue == "")
        {
            return true;
        }
        if(CheckForNewPage(8))
        {
            return false;
        }

        var frameTop = SegmentHeight;
        SegmentHeight++;
        oPrinter.DrawString("Carrier Name:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString("ID Type:", LabelFont, PaintBrush, 80, SegmentHeight);
        oPrinter.DrawString("ID:", LabelFont, PaintBrush, 170, SegmentHeight);

        oPrinter.DrawString(Payment.Value(44, 3).StringValue, DataFont, BlackBrush, 32, SegmentHeight);
        oPrinter.DrawString(Payment.Value(44, 8).StringValue, DataFont, BlackBrush, 93, SegmentHeight);
        oPrinter.DrawString(Payment.Value(44, 9).StringValue, DataFont, BlackBrush, 175, SegmentHeight);
        // The frame reaches 5 units below the text line, 6 units in all. With the final +7, the
        // row uses exactly the 8 units checked above.
        oPrinter.DrawRectangle(DrawPen, 8, frameTop, 192, SegmentHeight - frameTop + 5);
        SegmentHeight += 7;

        return true;
    }
}
