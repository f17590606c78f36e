/*
 * Holds one payment record with drawing objects taken from the form, and paints it as a fixed
 * sequence of segments that share one static vertical position. Paint stops at the first segment
 * that reports a full page and returns false. Each segment remembers that it has finished, so
 * calling Paint again after a new page resumes at the segment that failed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes;

internal class PaymentItem : IDisposable
{
    //prop
    public static int SegmentHeight;
    public StringFormat FormatNum;
    //refs
    public readonly DynamicArray Payment;
    public HipaaGraphics oPrinter;
    public Pen DrawPen;
    public Brush PaintBrush;

    public readonly int ClaimNo;

    public bool PageForEachClaim;

    public bool LastItem;

    private List<PaymentSegment> _segments;

    public PaymentItem(HipaaGraphics gr, DynamicArray payment, PaymentForm paymentForm, int count, bool showHeader)
    {
        oPrinter = gr;
        Payment = payment;
        DrawPen = paymentForm.DrawPen;
        PaintBrush = paymentForm.PaintBrush;
        PageForEachClaim = paymentForm.PageForEachClaim;
        ClaimNo = count;

        // A right-aligned, non-wrapping, non-clipping format for numeric text.
        FormatNum = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip)
        {
            LineAlignment = StringAlignment.Near,
            Alignment     = StringAlignment.Far,
            Trimming      = StringTrimming.None
        };
        // The list order is the order in which blocks appear on the page. Each segment is handed
        // this item to read its record and drawing objects.
        _segments = new List<PaymentSegment>
        {
            new Header(this, showHeader),
            new TS3(this),
            new TS2(this),
            new Patient(this, count),
            new Insured(this),
            new Corrected(this),
            new ServiceName(this),
            new Carrier(this),
            new Priority(this),
            new CLP(this),
            new REF(this),
            new DTM(this),
            new AMT(this),
            new QTY(this),
            new MIA(this),
            new MOA(this),
            new CAS(this),
            new Lines(this),
            new PLB(this),
            new TerminateRangeTS(this)
        };
    }

    public bool Paint()
    {
        foreach (PaymentSegment seg in _segments)
        {
            if (!seg.Paint())   //then start another page
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Disposes the number format and drops the segment list. After this call, Paint can no longer
    /// be used.
    /// </summary>
    public void Dispose()
    {
        if (FormatNum is not null)
        {
            FormatNum.Dispose();
            FormatNum = null;
        }
        if(_segments is not null) 
        {
            _segments.Clear();
            _segments = null;
        }
    }
}
