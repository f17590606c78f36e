/*
 * Paints the provider summary block from field 31: a bracket-shaped bar, a heading, and a framed
 * grid of label and value pairs, two per row. The heading states either the claim count or this
 * claim's ordinal. The block runs only when field 57 is "1" or the item prints a page per claim.
 * Progress is kept in instance fields. When the page fills mid-grid, the partial grid is framed,
 * false is returned, and the next call continues with the value that did not fit.
 */
using DynamicArrayNamespace;
using HIPAAUtilities;
using System;
using Convert = System.Convert;

namespace HIPAAClaimPaymentMaster.Classes;

class TS3 : PaymentSegment
{
    //lok vars used to paint over multiple pages
    private bool _isHeaderPainted;
    /// <summary>
    /// Position in field 31 of the next value to draw. It starts at 1 and survives page breaks.
    /// </summary>
    private int _lineNum;
    public TS3(PaymentItem item) : base(item)
    {
        _isHeaderPainted = false;
        _lineNum = 1;
    }

    protected override bool _Paint()
    {
        if(Payment.Field(31).StringValue == "") //if is empty, dont paint it
        {
            return true;
        }
        // Without a page per claim, only the record whose field 57 is "1" shows the summary. With
        // one, every record shows it.
        if (!Item.PageForEachClaim && Payment.Field(57).StringValue != "1")
        {
            return true;
        }

        string strCount;
        float stringX;

        if (!_isHeaderPainted)
        {
            if(CheckForNewPage(20))
            {
                return false;
            }

            if (SegmentHeight != 9)
            {
                SegmentHeight += 10;
            }
            else
            {
                SegmentHeight += 1;
            }

            // A top bar with two short side bars forms a bracket open at the bottom, spanning the
            // page width.
            oPrinter.FillRectangle(BlackBrush, 4, SegmentHeight, 200, 3);
            oPrinter.FillRectangle(BlackBrush, 4, SegmentHeight, 3, 8);
            oPrinter.FillRectangle(BlackBrush, 201, SegmentHeight, 3, 8);

            SegmentHeight += 4;
            stringX = 10;
            strCount = Payment.Value(31, 4).StringValue;
            // "1" gives a summary heading that uses value 4 as the claim count, singular when that
            // count is "1". Any other numeric value becomes an ordinal through
            // StringFunc.GetOrdinal. A non-numeric value leaves the heading blank.
            if (Payment.Field(57).StringValue == "1")
            {
                if (strCount != "1")
                {
                    oPrinter.DrawString("Provider Summary Information for the following " + Payment.Value(31, 4).StringValue + " Claims", HeaderFont, BlackBrush, stringX, SegmentHeight);
                }
                else
                {
                    oPrinter.DrawString("Provider Summary Information for the following Claim", HeaderFont, BlackBrush, stringX, SegmentHeight);
                }
            }
            else if (StringFunc.IsNumeric(Payment.Field(57).StringValue))
            {
                oPrinter.DrawString($"This is the {StringFunc.GetOrdinal(Convert.ToInt32(Payment.Field(57).StringValue))} Claim in a summary of {strCount} Claims.", HeaderFont, BlackBrush, stringX, SegmentHeight);
            }

            SegmentHeight += 6;
            _isHeaderPainted = true;
        }

        var StartHeight = SegmentHeight;
        // count restarts on every call, so after a page break the grid resumes in the left column.
        int count = 0;
        for(int i = _lineNum; i <= Payment.Field(31).count; i++)
        {
            // Empty values are passed over without a label and without taking a grid cell.
            if(Payment.Value(31, i).StringValue == "")
            {
                _lineNum++;
                continue;
            }

            count++;
            // Space is checked only at the start of a row, since the right-hand cell shares the
            // line already reserved. On a break, _lineNum has not yet been advanced, so this value
            // is the first one drawn on the next page.
            if(count % 2 == 1 )
            {
                if(CheckForNewPage(5))
                {
                    Frame(StartHeight);
                    return false;
                }
            }
            _lineNum++;

            // Odd counts go to the left column (label at 13, value at 70), and even counts to the
            // right (label at 113, value at 170).
            oPrinter.DrawString(TS3Description(i), LabelFont, PaintBrush, 13 + ((count + 1) % 2) * 100, SegmentHeight);
            var str = Payment.Value(31, i).StringValue;
            stringX = 70 + (((count + 1) % 2) * 100);
            if (str != "")
            {
                // Position 3 is shown as a date, positions 1, 2, 4 and 23 as plain text, and all
                // others as currency.
                if (i == 3)//Fiscal Period End Date displays date
                {
                    oPrinter.DrawString(StringFunc.DateFormat(str, "D8"), DataFont, BlackBrush, stringX, SegmentHeight);
                }
                else if (i == 23 || i < 5) //don't display $ sign for those fields
                {
                    oPrinter.DrawString(str, DataFont, BlackBrush, stringX, SegmentHeight);
                }
                else
                {
                    oPrinter.DrawString(StringFunc.FormatC(str), DataFont, BlackBrush, stringX, SegmentHeight);
                }
            }

            if (count % 2 == 0)
            {
                SegmentHeight += 5;
            }
        }//for

        // A row with only a left cell still needs its 5 units. For example, five values advance
        // after the 2nd and 4th value and once more here, 15 units in all.
        if (count % 2 == 1)
        {
            SegmentHeight += 5;
        }

        Frame(StartHeight);

        return true;
    }//PaintTS3

    /// <summary>
    /// Draws the box only when at least one row was added since StartHeight, then leaves a 5-unit
    /// gap below it.
    /// </summary>
    private void Frame(int StartHeight)
    {
        if (StartHeight < SegmentHeight)
        {
            oPrinter.DrawRectangle(DrawPen, 8, StartHeight, 192, SegmentHeight - StartHeight);
            SegmentHeight += 5;
        }
    }//Frame

    /// <summary>
    /// Maps a 1-based position in field 31 to its label. Positions outside 1 to 24 get an empty
    /// label.
    /// </summary>
    public static string TS3Description(int Count)
    {// displayed descriptions as sent in TS31...
        switch (Count)
        {
            case 1: return "Provider ID";
            case 2: return "Facility Type Code";
            case 4: return "Total Claim Count";
            case 3: return "Fiscal Period End Date";
            case 5: return "Total Claim Charge Amount";
            case 6: return "Total Covered Charge Amount";
            case 7: return "Total Noncovered Charge Amount";
            case 8: return "Total Denied Charge Amount";
            case 9: return "Total Provider Payment Amount";
            case 10: return "Total Interest Amount";
            case 11: return "Total Contractual Adjustment Amount";
            case 12: return "Total Gramm-Rudman Reduction Amount";
            case 13: return "Total MSP Payer Amount";
            case 14: return "Total Blood Deductible Amount";
            case 15: return "Total Non-Lab Charge Amount";
            case 16: return "Total Coinsurance Amount";
            case 17: return "Total HCPCS Reported Charge Amount";
            case 18: return "Total HCPCS Payable Amount";
            case 19: return "Total Deductible Amount";
            case 20: return "Total Professional Component Amount";
            case 21: return "Total MSP Patient Liability Met Amount";
            case 22: return "Total Patient Reimbursement Amount";
            case 23: return "Total PIP Claim Count";
            case 24: return "Total PIP Adjustment Amount";
            default: return "";

        }
    }

}
