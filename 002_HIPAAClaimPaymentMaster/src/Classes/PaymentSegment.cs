/*
 * Base for every printable block. It copies the record, pen and brush from the item, creates the
 * fonts, and wraps each subclass's _Paint so that a finished block is never drawn twice. A
 * subclass returns false from _Paint to ask for a new page.
 */
using System.Drawing;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

abstract class PaymentSegment
{
    //local member variables
    protected HipaaGraphics oPrinter;
    protected DynamicArray Payment;
    protected Pen DrawPen;
    protected Brush PaintBrush;
    protected Brush BlackBrush;
    protected Font HeaderFont;
    protected Font LabelFont;
    protected Font DataFont;

    protected bool alreadyPainted;

    protected readonly PaymentItem Item;


    protected abstract bool _Paint();

    protected static int SegmentHeight
    {
        get => PaymentItem.SegmentHeight;
        set => PaymentItem.SegmentHeight = value;
    }

    static PaymentSegment()
    {
        SegmentHeight = 10;
    }

    protected PaymentSegment(PaymentItem item)
    {
        Payment           = item.Payment;
        DrawPen           = item.DrawPen;
        PaintBrush        = item.PaintBrush;
        BlackBrush        = Brushes.Black;
        HeaderFont        = new Font("Arial", 12, FontStyle.Bold);
        LabelFont         = new Font("Arial", (float)8.7, FontStyle.Regular);
        DataFont          = new Font("Arial", (float)8.7, FontStyle.Bold);
        Item              = item;
        alreadyPainted    = false;
    }

    /// <summary>
    /// Returns true and resets the height to the top-of-page value 10 when the block would pass
    /// 265. For example, at 260 a length of 8 gives 268, so the caller stops and retries later.
    /// </summary>
    protected bool CheckForNewPage(int segmentLength)
    {
        if(SegmentHeight + segmentLength > 265)
        {
            SegmentHeight = 10;
            return true;
        }
        return false;

    }

    public bool Paint()
    {
        if (alreadyPainted)
        {
            return true;
        }
        // The graphics object is read at each paint call rather than in the constructor, so the
        // current value of Item.oPrinter is used.
        oPrinter = Item.oPrinter;
        alreadyPainted = _Paint();
        return alreadyPainted;
    }
}
