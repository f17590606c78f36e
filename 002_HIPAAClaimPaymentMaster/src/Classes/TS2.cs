/*
 * Prints two payment summary pieces. TerminateRangeTS draws an end-of-range banner once field 57
 * matches value 4 of field 31. TS2 lays out the non-empty values of field 32 as labelled pairs in
 * two framed columns. Both return false when CheckForNewPage reports there is no room. TS2 keeps
 * _lineNum so that a later call resumes at the next unpainted value.
 */
using HIPAAUtilities;
using System;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Classes
{
	class TerminateRangeTS : PaymentSegment
	{
		public TerminateRangeTS(PaymentItem item)
			: base(item)
		{
			_headerPainted = false;
		}
		protected override bool _Paint()
		{
			// Once the banner has been drawn and false returned for it, later calls do nothing.
			if (_headerPainted)
			{
				return true;
			}
			// wait for last TS2 in range set
			if (Payment.Field(57).StringValue == "")
			{
				return true;
			}
			if (Payment.Field(57).StringValue != Payment.Value(31, 4).StringValue)
			{
				return true;
			}
			if (CheckForNewPage(10))
			{
				return false;
			}
			// The 3-unit offset leaves room for the side ticks, which reach 5 units above the
			// bars.
			SegmentHeight += 3;
			oPrinter.FillRectangle(BlackBrush, 4f, SegmentHeight - 5, 3f, 5f);
			oPrinter.FillRectangle(BlackBrush, 201f, SegmentHeight - 5, 3f, 5f);
			oPrinter.FillRectangle(BlackBrush, 4f, SegmentHeight, 76f, 3f);
			oPrinter.FillRectangle(BlackBrush, 134f, SegmentHeight, 70f, 3f);
			oPrinter.DrawString("End of Summary Range", HeaderFont, BlackBrush, 83f, SegmentHeight);
			SegmentHeight += 7;

			// Unless each claim gets its own page or this is the last item, the banner ends the
			// page. The height is reset to 9 and false is returned, and _headerPainted stops the
			// banner from repeating.
			if (!Item.PageForEachClaim && !Item.LastItem)
			{
				SegmentHeight = 9;
				_headerPainted = true;
				return false;
			}
			return true;
		}
		bool _headerPainted;
	}

	class TS2 : PaymentSegment
	{
		public TS2(PaymentItem item) : base(item)
		{
			_lineNum = 1;
		}

		protected override bool _Paint()
		{
			if (Payment.Field(32).StringValue == "")
			{
				return true;
			}
			// Without a page per claim, the totals print only when field 57 is '1'.
			if (!Item.PageForEachClaim && Payment.Field(57).StringValue != "1")
			{
				return true;
			}
			int paintNum = 0;
			int _lastSegmentHeight = SegmentHeight;
			for (int i = _lineNum; i <= Payment.Field(32).count; i++)
			{
				if (Payment.Value(32, i).StringValue == "")
				{
					continue;
				}
				// The fit check runs at the start of each row. Rows follow the painted count and
				// not i, so skipped empty values do not shift where a row begins.
				if (paintNum % 2 == 0 && CheckForNewPage(5))
				{
					Frame(_lastSegmentHeight);
					return false;
				}
				paintNum++;
				// Odd paint counts go in the left column (label at x 13, value at x 70), and even
				// ones go 100 units to the right. paintNum 1 gives (1+1)%2 = 0, and paintNum 2
				// gives 100.
				oPrinter.DrawString(TS2Description(i), LabelFont, PaintBrush, 13 + (paintNum + 1) % 2 * 100, SegmentHeight);
				// The indices for counts, averages and weights print as stored; the rest are
				// formatted with StringFunc.FormatC.
				switch (i)
				{
					case 7:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 16:
						oPrinter.DrawString(Payment.Value(32, i).StringValue, DataFont, BlackBrush, 70 + (paintNum + 1) % 2 * 100, SegmentHeight);
						break;
					default:
						oPrinter.DrawString(HIPAAUtilities.StringFunc.FormatC(Payment.Value(32, i).StringValue), DataFont, BlackBrush, 70 + (paintNum + 1) % 2 * 100, SegmentHeight);
						break;
				}
				if (paintNum % 2 == 0)
				{
					SegmentHeight += 5;
				}
				// Records the next index so a page break resumes after the last painted value.
				// paintNum restarts at 0 on each call, so a resumed value starts in the left
				// column.
				_lineNum = i + 1;
			}
			// Closes a half-filled last row.
			if (paintNum % 2 == 1)
			{
				SegmentHeight += 5;
			}
			Frame(_lastSegmentHeight);
			return true;
		}
		/// <summary>
		/// Boxes the area painted since startHeight and adds a 5-unit gap; does nothing when no row
		/// was painted.
		/// </summary>
		void Frame(int startHeight)
		{
			if (startHeight < SegmentHeight)
			{
				oPrinter.DrawRectangle(DrawPen, 8f, startHeight, 192, SegmentHeight - startHeight);
				SegmentHeight += 5;
			}
		}

		/// <summary>
		/// Maps a field 32 value index, counted from 1, to its label; indices outside 1 to 19 give
		/// an empty string.
		/// </summary>
		public static string TS2Description(int Count)
		{
			switch (Count)
			{
				case 1:
					return "Total DRG Amount";
				case 2:
					return "Total Federal Specific Amount";
				case 3:
					return "Total Disproportionate Share Amount";
				case 4:
					return "Total Hospital Specific Amount";
				case 5:
					return "Total Capital Amount";
				case 6:
					return "Total Indirect Medical Education Amount";
				case 7:
					return "Total Outlier Day Count";
				case 8:
					return "Total Day Outlier Amount";
				case 9:
					return "Total Cost Outlier Amount";
				case 10:
					return "Average DRG Length of Stay";
				case 11:
					return "Total Discharge Count";
				case 12:
					return "Total Cost Report Day Count";
				case 13:
					return "Total Covered Day Count";
				case 14:
					return "Total Noncovered Day Count";
				case 15:
					return "Total MSP Pass-Through Amount";
				case 16:
					return "Average DRG weight";
				case 17:
					return "Total PPS Capital FSP DRG Amount";
				case 18:
					return "Total PPS Capital HSP DRG Amount";
				case 19:
					return "Total PPS DSH DRG Amount";
				default:
					return "";
			}
		}
		int _lineNum;
	}
}
