/*
 * Writes the claim section of an Excel worksheet: a three-row header built from ClaimNodesFields,
 * then one data row per claim item. A field named as a single part opens a column group, and a
 * field named "group\column" adds a column under the open group. Each column's position is
 * recorded in _dictClaimNodes. The method shares _xls, _currentRow and the claim counters with the
 * rest of the partial class, and moves _currentRow past the header, the data and a two-row gap so
 * the next section starts below.
 */
using DynamicArrayNamespace;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        /// <summary>
        /// Expects _xls to point at the target sheet and _currentRow at the first free row, unless
        /// the multi-sheet flag moves both to the second sheet. If there are no claim fields, it
        /// returns early after resetting the column map.
        /// </summary>
        private void ClaimNodeHeader(List<DynamicArray> lstitem)
        {
            try
            {
                var isworkbokFound = false;
                if (_isMultipleSheet)
                {
                    // With multiple sheets, the claim section gets the second sheet to itself and
                    // starts from that sheet's top row.
                    _xls = _xla.ActiveWorkbook.Sheets[2];
                    _currentRow = 1;
                }

                // Columns 1 and 2 are fixed for Id and PaymentId, so field columns start at 3. The
                // map is rebuilt on each call.
                _dictClaimNodes = new Dictionary<string, int>();
                _dictClaimNodes.Add("Id", 1);
                _dictClaimNodes.Add("PaymentId", 2);

                if (ClaimNodesFields == null || ClaimNodesFields.Count() == 0) return;

                // colClaimNodes is the first column of the open group and colClaimNodesEnd is the
                // next free column; claimnode holds the open group's raw name and claimnode2 its
                // display label.
                var colClaimNodes = 3;
                var colClaimNodesEnd = 3;
                var claimnode = "";

                var claimnode2 = "";
                Excel.Range range = _xls.Cells;
                Excel.Font range_font = range.Font;
                range_font.Name = "Arial";
                range_font.Size = 10;
                range.VerticalAlignment = XlVAlign.xlVAlignTop;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(range_font);

                // Formats the title, group and caption rows together, from _currentRow to
                // _currentRow + 2.
                Excel.Range range_1 = _xls.Rows[_currentRow.ToString() + ":" + (_currentRow + 2).ToString()];
                range_1.Font.Bold = true;
                range_1.VerticalAlignment = XlVAlign.xlVAlignCenter;
                range_1.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                range_1.WrapText = true;
                range_1.AutoFit();

                string cell1 = range.Cells[_currentRow, 1].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];
                string cell2 = range.Cells[_currentRow, 4].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];

                // The "Claim Node" title always spans columns A to D of the first header row,
                // whatever the number of fields.
                Excel.Range headerMerge = _xls.Range[cell1, cell2];
                headerMerge.Merge();
                headerMerge.Value2 = "Claim Node";
                _xls.Range[headerMerge, range.Cells[_currentRow, 1]].BorderAround(Weight: Excel.XlBorderWeight.xlThin);
                // From here _currentRow is the group row, and column captions go one row below it.
                _currentRow++;
                if (!isworkbokFound)
                {
                    var claimFieldWidth = FillHeaderFieldsWidth(4f);
                    for (int kk = 1; kk <= ClaimNodesFields.Count(); kk++)
                    {
                        // The Id and PaymentId labels are written once, before the first field, in
                        // both the group row and the caption row.
                        if (kk == 1)
                        {
                            string cell3 = range.Cells[_currentRow, 1].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];
                            string cell4 = range.Cells[_currentRow, 1].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];

                            Excel.Range headerMerge1 = _xls.Range[cell3, cell4];
                            headerMerge1.Merge();
                            headerMerge1.Value2 = "Id";
                            _xls.Range[headerMerge1, range.Cells[_currentRow, 1]].BorderAround(Weight: Excel.XlBorderWeight.xlThin);

                            string cell5 = range.Cells[_currentRow, 2].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];
                            string cell6 = range.Cells[_currentRow, 2].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];

                            Excel.Range headerMerge2 = _xls.Range[cell5, cell6];
                            headerMerge2.Merge();
                            headerMerge2.Value2 = "PaymentId";
                            _xls.Range[headerMerge2, range.Cells[_currentRow, 2]].BorderAround(Weight: Excel.XlBorderWeight.xlThin);

                            Excel.Range idd = range.Cells[_currentRow + 1, 1];
                            idd.Value2 = "Id";
                            Excel.Borders iddBorders = idd.Borders;
                            iddBorders.Weight = Excel.XlBorderWeight.xlThin;

                            Excel.Range paymentId = range.Cells[_currentRow + 1, 2];
                            paymentId.Value2 = "PaymentId";
                            Excel.Borders paymentBorders = paymentId.Borders;
                            paymentBorders.Weight = Excel.XlBorderWeight.xlThin;

                            Marshal.ReleaseComObject(iddBorders);
                            Marshal.ReleaseComObject(paymentBorders);
                        }
                        // Splits at the first backslash only, so "A\B\C" gives "A" and "B\C". A
                        // name that gives no parts matches neither branch and is skipped.
                        var fieldnames = ClaimNodesFields.Value(kk, 1).StringValue.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);

                        if (fieldnames.Length > 1)
                        {
                            Excel.Range claimNodeColumn = range.Cells[_currentRow + 1, colClaimNodesEnd];
                            // When column 2 of the field table is not empty, it replaces the
                            // caption shown in the sheet; the map key stays the part after the
                            // backslash.
                            claimNodeColumn.Value2 = (ClaimNodesFields.Value(kk, 2).StringValue != "") ? ClaimNodesFields.Value(kk, 2).StringValue : fieldnames[1];
                            Excel.Borders colClaimNodesBorders = claimNodeColumn.Borders;
                            colClaimNodesBorders.Weight = Excel.XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(colClaimNodesBorders);
                            // Maps the field name to its column for later row writes; Add throws
                            // on a duplicate name, and the exception is passed on to the
                            // caller.
                            _dictClaimNodes.Add(fieldnames[1], colClaimNodesEnd);
                            // Widths come from FillHeaderFieldsWidth, and a column without an
                            // entry keeps its current width.
                            if (claimFieldWidth.ContainsKey(fieldnames[1]))
                                range.Cells[_currentRow + 1, colClaimNodesEnd].ColumnWidth = claimFieldWidth[fieldnames[1]];

                            colClaimNodesEnd++;
                        }
                        else if (fieldnames.Length == 1)
                        {
                            // A new group closes the previous one by merging that group's cells,
                            // from its first column to the last filled column. Example: for fields
                            // Claim, Claim\Amount, Claim\Status, Patient, Amount goes to column 3
                            // and Status to column 4, so on reaching Patient cells 3 to 4 are
                            // merged under the Claim label.
                            if (claimnode != "")
                            {
                                string clmnode1 = range.Cells[_currentRow, colClaimNodes].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];
                                string clmnode2 = range.Cells[_currentRow, (colClaimNodesEnd - 1)].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];

                                Excel.Range allcellsMerge = _xls.Range[clmnode1, clmnode2];
                                allcellsMerge.Merge();
                                allcellsMerge.Value2 = claimnode2;
                                _xls.Range[allcellsMerge, range.Cells[_currentRow + 1, colClaimNodesEnd - 1]].BorderAround(Weight: Excel.XlBorderWeight.xlThin);
                            }
                            claimnode = ClaimNodesFields.Value(kk, 1).StringValue; ;
                            claimnode2 = claimnode; ;
                            if (ClaimNodesFields.Value(kk, 2).StringValue != "")
                                claimnode2 = ClaimNodesFields.Value(kk, 2).StringValue; ;
                            // The new group begins at the next free column; in the example above,
                            // Patient starts at column 5.
                            colClaimNodes = colClaimNodesEnd;
                        }
                    }
                    // The last group has no following group to close it, so it is merged here
                    // after the loop.
                    if (claimnode != "")
                    {
                        string claimnodeLastColumn = range.Cells[_currentRow, colClaimNodes].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];
                        string claimnodeLastColumn2 = range.Cells[_currentRow, colClaimNodesEnd - 1].Address[ReferenceStyle: Excel.XlReferenceStyle.xlA1];

                        Excel.Range claimnodeLastColumnMerge = _xls.Range[claimnodeLastColumn, claimnodeLastColumn2];
                        claimnodeLastColumnMerge.Merge();
                        claimnodeLastColumnMerge.Value2 = claimnode2;
                        _xls.Range[claimnodeLastColumnMerge, range.Cells[_currentRow + 1, colClaimNodesEnd - 1]].BorderAround(Weight: Excel.XlBorderWeight.xlThin);
                    }
                    Marshal.ReleaseComObject(range_1);
                    Marshal.ReleaseComObject(range);
                    isworkbokFound = true;
                }

                // Skips the group and caption rows. Starting at row 1, the title is on row 1, the
                // groups on row 2, the captions on row 3, and data begins on row 4.
                _currentRow = _currentRow + 2;

                // RowNumer and ClaimNo restart so the first item of each call gets 1, while
                // PaymentIdentificationId keeps counting on from its earlier value.
                RowNumer = 0;
                ClaimNo = 0;
                foreach (var item in lstitem)
                {
                    RowNumer = RowNumer + 1;
                    ClaimNo = ClaimNo + 1;
                    PaymentIdentificationId = PaymentIdentificationId + 1;

                    // WriteClaimRowValue takes no arguments, so the current item is handed over
                    // through _items before the call.
                    _items = item;
                    WriteClaimRowValue();

                    _currentRow++;

                    var PatientControlNumber = item.Field(34).StringValue;
                    var ReferenceIdentification = item.Value(5, 2).StringValue;

                }

                // Leaves two empty rows after the last claim before the next section.
                _currentRow = _currentRow + 2;
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace, so the caller sees the
                // exception unchanged.
                throw;
            }
        }
    }
}
