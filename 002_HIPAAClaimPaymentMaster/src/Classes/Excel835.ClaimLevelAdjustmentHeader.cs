/*
 * Writes the claim-level adjustment block of an 835 spreadsheet. It writes a merged title row and
 * then a column header row built from the ClaimLevelAdjustment field list. It then calls
 * WriteClaimLevelAdjustmentRowValue once per item. The header pass fills _dictClaimLevelAdjustment
 * with a field-name-to-column map and moves _currentRow, both instance state used by the later
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using HIPAAClaimMaster;
using Microsoft.Office.Interop.Excel;
using DataTable = System.Data.DataTable;
using _Application = Microsoft.Office.Interop.Excel._Application;
using Excel = Microsoft.Office.Interop.Excel;
using System.Security.Cryptography;
using DynamicArrayNamespace;
using HIPAAUtilities;


namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        private void ClaimLevelAdjustmentHeader(List<DynamicArray> lstitem)
        {
            try
            {
                bool headerSet = false;
                // In multi-sheet mode the block goes to the fourth worksheet starting at row 1;
                // otherwise it continues on the current sheet at _currentRow.
                if (_isMultipleSheet == true)
                {
                    _xls = _xla.ActiveWorkbook.Sheets[4];
                    _currentRow = 1;
                }
                // The map is rebuilt before the empty check, so with no fields defined it still
                // holds only "Id" mapped to column 1.
                _dictClaimLevelAdjustment = new Dictionary<string, int>();
                _dictClaimLevelAdjustment.Add("Id", 1);
                // With no fields nothing is written and _currentRow is left unchanged, though the
                // active sheet may already have switched.
                if (ClaimLevelAdjustment == null || ClaimLevelAdjustment.Count() == 0)
                {
                    return;
                }
                // Column 1 is reserved for Id, so field columns start at 2.
                int columnIndex = 2;

                var cells = _xls.Cells;
                var formatingtext = cells.Font;
                formatingtext.Name = "Arial";
                formatingtext.Size = 10;
                cells.VerticalAlignment = XlVAlign.xlVAlignTop;
                Marshal.ReleaseComObject(formatingtext);

                // Formats two rows at once, the title row and the header row beneath it, as bold,
                // centered and wrapped.
                Microsoft.Office.Interop.Excel.Range header = _xls.Rows[_currentRow.ToString() + ":" + (_currentRow + 1).ToString(), Type.Missing];
                Font font = header.Font;
                font.Bold = true;
                header.VerticalAlignment = XlVAlign.xlVAlignCenter;
                header.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                header.WrapText = true;
                header.AutoFit();

                // The title always spans columns 1 to 4, whatever the number of field columns.
                var lineLevelAdjMergedHeaderCell = _xls.Range[_xls.Cells[_currentRow, 1], _xls.Cells[_currentRow, 4]];
                lineLevelAdjMergedHeaderCell.Merge();
                lineLevelAdjMergedHeaderCell.Value2 = "Claim Level Adjustment";
                (_xls.Range[(Range)cells[_currentRow, 1], (Range)lineLevelAdjMergedHeaderCell]).BorderAround(Type.Missing, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                _currentRow++;

                // headerSet is false at this point on every call, so this block always runs.
                if (headerSet == false)
                {
                    Dictionary<string, float> fieldWidth = FillHeaderFieldsWidth(4);
                    for (int i = 1; i <= ClaimLevelAdjustment.Count(); i++)
                    {
                        // The Id header cell is written only once, on the first pass.
                        if (i == 1)
                        {
                            Range headerIdCell = cells[_currentRow, 1];
                            headerIdCell.Value2 = "Id";
                            Borders border2 = headerIdCell.Borders;
                            border2.Weight = XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(border2);
                        }


                        // Splits on the first backslash into at most two parts; a plain name such
                        // as "CAS01" gives one part and gets a column, while a name containing a
                        // backslash gives two and is skipped.
                        string[] startRowValues =
                            ClaimLevelAdjustment.Value(i, 1).StringValue.Split(new[] { "\\" },
                                2, StringSplitOptions.RemoveEmptyEntries);
                        if (startRowValues.Length == 1)
                        {
                            Range valueCells = cells[_currentRow, columnIndex];
                            // Uses the display label from column 2 when it is non-empty, else the
                            // raw field name.
                            valueCells.Value2 = ClaimLevelAdjustment.Value(i, 2).StringValue != "" ? ClaimLevelAdjustment.Value(i, 2).StringValue : startRowValues[0];
                            Borders borders = valueCells.Borders;
                            borders.Weight = XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(borders);
                            // Each source name can map to only one column; Dictionary.Add throws
                            // on a repeated name, and the catch below passes it on to the
                            // caller.
                            _dictClaimLevelAdjustment.Add(startRowValues[0], columnIndex);
                            if (fieldWidth.ContainsKey(startRowValues[0]))
                            {
                                _xls.Cells[_currentRow, columnIndex].ColumnWidth = fieldWidth[startRowValues[0]];
                            }
                            // Advances only for accepted fields, so the written columns stay
                            // contiguous.
                            columnIndex = columnIndex + 1;
                        }
                    }
                    headerSet = true;
                }

                Marshal.ReleaseComObject(header);
                Marshal.ReleaseComObject(cells);
                // Both counters restart at 0 and rise together, so for each item they equal its
                // 1-based position in lstitem.
                ClaimNo = 0;
                RowNumer = 0;
                foreach (DynamicArray item in lstitem)
                {
                    RowNumer = RowNumer + 1;
                    ClaimNo = ClaimNo + 1;
                    // The row writer takes no arguments, so the current item is handed over
                    // through _items.
                    _items = item;
                    WriteClaimLevelAdjustmentRowValue();
                }
                // Moves _currentRow two further rows down after the rows have been written.
                _currentRow++;
                _currentRow++;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
