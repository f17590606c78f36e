/*
 * Draws a framed row for field 42. The row has a label, an ID-type description looked up from
 * value 8, a name built from values 7, 4, an optional 5 and 3, and value 9 at the right. Nothing
 * is drawn when field 42 is empty. False is returned, before anything is drawn, when the 8 units
 * the row needs do not fit on the page.
 */
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

class Corrected : PaymentSegment
{
    public Corrected(PaymentItem item) : base(item) { }

    protected override bool _Paint()
    {
        if(Payment.Field(42).StringValue == "")
        {
            return true;
        }
        if(CheckForNewPage(8))
        {
            return false;
        }

        var frameTop = SegmentHeight;
        SegmentHeight++;

        oPrinter.DrawString("Corrected Name:", LabelFont, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, Payment.Value(42, 8).StringValue), LabelFont, PaintBrush, 120, SegmentHeight);

        // When value 4 is empty, value 3 is printed alone. Otherwise the parts are joined with
        // single spaces, and value 5 is left out when it is empty so no double space appears.
        if (Payment.Value(42, 4).StringValue != "")
        {
            string NameAndID;
            if (Payment.Value(42, 5).StringValue != "")
            {
                NameAndID = Payment.Value(42, 7).StringValue + " " + Payment.Value(42, 4).StringValue + " " + Payment.Value(42, 5).StringValue + " " + Payment.Value(42, 3).StringValue;
            }
            else
            {
                NameAndID = Payment.Value(42, 7).StringValue + " " + Payment.Value(42, 4).StringValue + " " + Payment.Value(42, 3).StringValue;
            }
            oPrinter.DrawString(NameAndID, DataFont, BlackBrush, 36, SegmentHeight);
        }
        else
        {
            oPrinter.DrawString(Payment.Value(42, 3).StringValue, DataFont, BlackBrush, 36, SegmentHeight);
        }
        oPrinter.DrawString(Payment.Value(42, 9).StringValue, DataFont, BlackBrush, 162, SegmentHeight);

        // The row is 6 units tall (the +1 above plus 5), and the next row starts 8 units below
        // frameTop.
        oPrinter.DrawRectangle(DrawPen, 8, frameTop, 192, SegmentHeight - frameTop + 5);
        SegmentHeight += 7;

        return true;
    }
}
