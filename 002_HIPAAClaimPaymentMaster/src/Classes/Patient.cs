/*
 * Paints the heading for one claim: two black bars flanking a "Claim" title, then a grey-banded
 * framed row. The row holds a label, an ID-type description from value 8 of field 40, the name and
 * value 9. Nothing is drawn when field 40 is empty. False is returned before drawing when 17 units
 * do not fit below the current position.
 */
using System.Drawing;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

class Patient : PaymentSegment
{
    /// <summary>
    /// The item's sequence number, used in the title when field 34 is empty.
    /// </summary>
    private readonly int ClaimNo;

    public Patient(PaymentItem item, int claimNo) : base(item) 
    {
        ClaimNo = claimNo;
    }

    protected override bool _Paint()
    {
        if(Payment.Field(40).StringValue == "")
        {
            return true;
        }
        if(CheckForNewPage(17))
        {
            return false;
        }

        // From the starting height, the block moves 5 to the bars, 5 to the row, 1 inside the
        // frame and 7 past it: 18 units in all.
        SegmentHeight += 5;
        oPrinter.FillRectangle(BlackBrush, 20, SegmentHeight, 70, 1.5F);
        oPrinter.FillRectangle(BlackBrush, 124, SegmentHeight, 64, 1.5F);

        var claim = Payment.Field(34).StringValue;
        if(claim == "")
        {
            claim = ClaimNo.ToString();
        }

        // The title is raised 2 units so it sits centred on the 1.5-unit bars drawn at the same
        // height.
        oPrinter.DrawString("Claim " + claim, HeaderFont, BlackBrush, 93, SegmentHeight-2);
        SegmentHeight += 5;

        var frameTop = SegmentHeight;
        SegmentHeight++;

        // The grey band starts 1 unit above the text and is 6 units high, filling the inside of
        // the frame. The brush is disposed right after this single fill.
        using(var bBrush = new SolidBrush(Color.FromArgb(224, 224, 224))
              )
                oPrinter.FillRectangle(bBrush, 8, SegmentHeight - 1, 192, 6);

        var fnt = new Font("Arial", 10, FontStyle.Regular);

        oPrinter.DrawString("Patient Name:", fnt, PaintBrush, 10, SegmentHeight);
        oPrinter.DrawString(DictionariesMethods.RefLookUpInDict(Dictionaries835.ID, Payment.Value(40, 8).StringValue), fnt, PaintBrush, 110, SegmentHeight);

        var f10b = new Font("Arial", 10, FontStyle.Bold);

        //First Name initial Last
        if(Payment.Value(40, 4).StringValue != "")
        {
            string NameAndID;
            if(Payment.Value(40, 5).StringValue != "")
            {
                NameAndID = Payment.Value(40, 7).StringValue + " " + Payment.Value(40, 4).StringValue + " " + Payment.Value(40, 5).StringValue + " " + Payment.Value(40, 3).StringValue;
            }
            else
            {
                NameAndID = Payment.Value(40, 7).StringValue + " " + Payment.Value(40, 4).StringValue + " " + Payment.Value(40, 3).StringValue;
            }

            oPrinter.DrawString(NameAndID, f10b, BlackBrush, 32, SegmentHeight);
        }
        else
        {
            oPrinter.DrawString(Payment.Value(40, 3).StringValue, f10b, BlackBrush, 32, SegmentHeight);
        }
        oPrinter.DrawString(Payment.Value(40, 9).StringValue, f10b, BlackBrush, 162, SegmentHeight);

        oPrinter.DrawRectangle(DrawPen, 8, frameTop, 192, SegmentHeight - frameTop + 5);
        SegmentHeight += 7;

        return true;
    }
}
