/*
 * Writes the provider-level adjustment block of an 835 workbook: a merged title row, a header row
 * with one column per adjustment code, then one row per item in lstitem. The header pass fills the
 * shared _dictProviderLevelAdjustment, which maps each code to its column number. The row loop
 * runs only after that map is built and calls WriteProviderLevelAdjustmentRowValue once per item.
 * _currentRow is the shared write position throughout.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using DynamicArrayNamespace;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Odbc;
using HIPAAUtilities;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        private void ProviderLevelAdjustmentHeader(List<DynamicArray> lstitem)
        {
            try
            {
                bool isHeaderDone = false;
                // In multi-sheet mode the block goes on the fifth sheet from row 1; otherwise it
                // continues on the current sheet at _currentRow.
                if (_isMultipleSheet)
                {
                    _xls = (Worksheet)_xla.ActiveWorkbook.Sheets[5];
                    _currentRow = 1;
                }

                // The map is rebuilt on every call with "Id" fixed at column 1, and this happens
                // before the empty check. With no adjustments the map holds only "Id" and nothing
                // is written.
                _dictProviderLevelAdjustment = new Dictionary<string, int>();
                _dictProviderLevelAdjustment.Add("Id", 1);

                if ((ProviderLevelAdjustment == null || ProviderLevelAdjustment.Count() == 0))
                {
                    return;
                }

                int adjReasonColumn = 2;

                // These font and alignment settings apply to every cell of the sheet, not just
                // this block.
                Microsoft.Office.Interop.Excel.Range excelRange = _xls.Cells;
                Microsoft.Office.Interop.Excel.Font fontName = excelRange.Font;
                fontName.Name = "Arial";
                fontName.Size = 10;
                excelRange.VerticalAlignment = XlVAlign.xlVAlignTop;
                Marshal.ReleaseComObject(fontName);



                // Both the title row and the header row below it get bold, centred, wrapped text.
                Microsoft.Office.Interop.Excel.Range rangeHeader = _xls.Rows[_currentRow.ToString() + ":" + (_currentRow + 1).ToString()];
                rangeHeader.Font.Bold = true;
                rangeHeader.VerticalAlignment = XlVAlign.xlVAlignCenter;
                rangeHeader.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                rangeHeader.WrapText = true;
                rangeHeader.AutoFit();

                // The title spans columns 1 to 4 of the current row; for example, at row 1 this
                // merges A1:D1.
                string startHeader = excelRange[_currentRow, 1].Address[ReferenceStyle: XlReferenceStyle.xlA1];
                string endHeader = excelRange[_currentRow, 4].Address[ReferenceStyle: XlReferenceStyle.xlA1];


                Microsoft.Office.Interop.Excel.Range excelRange2 = (Range)_xls.Range[startHeader, endHeader];
                excelRange2.Merge(System.Type.Missing);

                excelRange2.Value2 = "Provider level adjustment";

                Microsoft.Office.Interop.Excel.Range borderRange = _xls.Range[excelRange2, excelRange[_currentRow, 1]];
                borderRange.BorderAround(
                    System.Type.Missing,
                    XlBorderWeight.xlThin,
                    XlColorIndex.xlColorIndexAutomatic,
                    System.Type.Missing);

                // Moves down to the header row, where codes are written.
                _currentRow++;

                if (!isHeaderDone)
                {
                    Dictionary<string, float> dict = FillHeaderFieldsWidth(4);

                    // ProviderLevelAdjustment is read 1-based: column 1 holds the code and column
                    // 2 an optional label.
                    for (int i = 1; i <= ProviderLevelAdjustment.Count(); i++)
                    {
                        if (i == 1)
                        {
                            Microsoft.Office.Interop.Excel.Range idHeaderCell = excelRange[_currentRow, 1];
                            idHeaderCell.Value2 = "Id";
                            Borders border = idHeaderCell.Borders;
                            border.Weight = XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(border);
                        }
                        // The split is made at the first backslash and drops empty parts. Only a
                        // value that yields exactly one part gets a column, so "WO" is added,
                        // while "WO\X" (two parts) and an empty value (no parts) are skipped.
                        string[] splitValue = ProviderLevelAdjustment.Value(i, 1).StringValue.Split(new[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (splitValue.Length == 1)
                        {
                            Microsoft.Office.Interop.Excel.Range adjReasonHeaderCell = excelRange[_currentRow, adjReasonColumn];
                            // Uses the label when it is non-empty; otherwise the code itself.
                            adjReasonHeaderCell.Value2 = ProviderLevelAdjustment.Value(i, 2).StringValue != "" ? ProviderLevelAdjustment.Value(i, 2).StringValue : splitValue[0];
                            Borders border = adjReasonHeaderCell.Borders;
                            border.Weight = XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(border);
                            // Add throws on a repeated code, and the catch below passes it on to
                            // the caller.
                            _dictProviderLevelAdjustment.Add(splitValue[0], adjReasonColumn);

                            // Codes absent from FillHeaderFieldsWidth keep the default column
                            // width.
                            if (dict.ContainsKey(splitValue[0]))
                            {
                                excelRange[_currentRow, adjReasonColumn].ColumnWidth = dict[splitValue[0]];
                            }
                            adjReasonColumn++;
                        }
                    }

                    Marshal.ReleaseComObject(rangeHeader);
                    Marshal.ReleaseComObject(excelRange);
                    isHeaderDone = true;
                }

                // The counters restart at zero on each call, and each item adds one to all three,
                // so the first item sees 1.
                RowNumer = 0;
                ClaimNo = 0;
                PaymentIdentificationId = 0;
                foreach (var item in lstitem)
                {

                    PaymentIdentificationId = PaymentIdentificationId + 1;


                    RowNumer = RowNumer + 1;
                    ClaimNo = ClaimNo + 1;
                    // _items holds the current item while WriteProviderLevelAdjustmentRowValue
                    // runs.
                    _items = item;
                    WriteProviderLevelAdjustmentRowValue();
                    string billingProviderNpiId = (item.Value(3, 2)).StringValue;
                    string billingLocation = (item.Value(5, 2)).StringValue;
                }
                _currentRow += 2;
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }

        }
    }
}
