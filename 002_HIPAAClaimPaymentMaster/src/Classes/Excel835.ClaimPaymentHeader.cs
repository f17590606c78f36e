/*
 * Builds the claim payment sheet in the first worksheet of the active Excel workbook: a three-row
 * header followed by one row per claim. The header layout comes from PaymentNodesFields, where
 * each entry with a backslash is a field and each entry without one opens a group. Fields take
 * consecutive columns from column 2, and each group caption is merged above its fields. While the
 * captions are written, _dictPaymentNodes records each field's column by name, with Id fixed at
 * column 1. The rows are then written by WritePaymentRowValue, which is handed each item through
 * the _items field while _currentRow tracks the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DynamicArrayNamespace;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        #region Claim Payment Header

        private void ClaimPaymentHeader(List<DynamicArray> lstitem)
        {
            try
            {
                // Row 1 holds the merged title, row 2 the group captions and row 3 the field
                // captions, and data starts at row 4.
                _currentRow = 1;
                var blnHeaderNodesFound = false;
                _xls = _xla.ActiveWorkbook.Sheets[1];
                // A fresh map is built on each call, so names from an earlier sheet do not carry
                // over; Id is pinned to column 1 because the loop below starts fields at column 2.
                _dictPaymentNodes = new Dictionary<string, int>();
                _dictPaymentNodes.Add("Id", 1);

                // With no field definitions the method stops here: the map holds only Id, and
                // neither header nor rows are written.
                if (PaymentNodesFields == null || PaymentNodesFields.Count() == 0)
                {
                    return;
                }

                var paymentColumn = 2;
                var groupStartColumn = 2;
                var prevHeader = "";
                var prevCaption = "";
                _xls = _xla.ActiveWorkbook.Sheets[1];
                var workSheet = _xls.Cells;
                // Sets the font and top alignment for every cell of the sheet; the header rows
                // below override this with bold and centring.
                var fnt = (Microsoft.Office.Interop.Excel.Font)workSheet.Font;
                fnt.Name = "Arial";
                fnt.Size = 10;
                workSheet.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fnt);

                #region Claim Payment
                // Rows 1 to 3 are styled together since they make up the whole header block.
                Microsoft.Office.Interop.Excel.Range cForHead = _xls.Rows[_currentRow + ":" + (_currentRow + 2)];
                cForHead.Font.Bold = true;
                cForHead.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                cForHead.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                cForHead.WrapText = true;
                cForHead.AutoFit();
                string firstMergeCol = workSheet[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                string endMergeCol = workSheet[_currentRow, 4].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                var cForMerge = (Microsoft.Office.Interop.Excel.Range)_xls.Range[firstMergeCol, endMergeCol];
                cForMerge.Merge();
                cForMerge.Value2 = "Claim Payment";
                ((Microsoft.Office.Interop.Excel.Range)_xls.Range[cForMerge, workSheet[_currentRow, 1]]).BorderAround();
                _currentRow += 1;
                // Widths keyed by field name, applied below to each field column whose name
                // appears in it.
                var arrPaymentNodeFields = FillHeaderFieldsWidth(4f);

                if (!blnHeaderNodesFound)
                {
                    for (var j = 1; j <= PaymentNodesFields.Count(); j++)
                    {
                        // The Id column is written once, on the first pass, with its caption in
                        // both the group row and the field row.
                        if (j == 1)
                        {
                            firstMergeCol = workSheet[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                            endMergeCol = workSheet[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                            cForMerge = (Microsoft.Office.Interop.Excel.Range)_xls.Range[firstMergeCol, endMergeCol];
                            cForMerge.Merge();
                            cForMerge.Value2 = "Id";
                            ((Microsoft.Office.Interop.Excel.Range)_xls.Range[cForMerge, workSheet[_currentRow, 1]]).BorderAround();
                            Microsoft.Office.Interop.Excel.Range id = workSheet[_currentRow + 1, 1];
                            id.Value2 = "Id";
                            var cBorder = id.Borders;
                            cBorder.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(cBorder);
                        }

                        // Splits at the first backslash only: "Payer\Name" gives a field named
                        // Name, "Payer\Addr\City" gives a field named Addr\City, and a value with
                        // no backslash gives one part and opens a group. An empty value gives no
                        // parts and matches neither branch, so it is skipped.
                        var arrCurrHeaderLbl = PaymentNodesFields.Value(j, 1).StringValue.Split(new[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (arrCurrHeaderLbl.Length > 1)
                        {
                            var nr = (Microsoft.Office.Interop.Excel.Range)workSheet[_currentRow + 1, paymentColumn];
                            // The caption in column 2 of the definition wins; when it is empty the
                            // field name is shown.
                            nr.Value2 = PaymentNodesFields.Value(j, 2).StringValue != "" ? PaymentNodesFields.Value(j, 2).StringValue : arrCurrHeaderLbl[1];
                            var n2Border = nr.Borders;
                            n2Border.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(n2Border);

                            // Dictionary.Add throws on a repeated field name; the exception is
                            // passed on to the caller and the rest of the sheet is left
                            // unwritten.
                            _dictPaymentNodes.Add(arrCurrHeaderLbl[1], paymentColumn);
                            if (arrPaymentNodeFields.ContainsKey(arrCurrHeaderLbl[1]))
                            {
                                workSheet[_currentRow + 1, paymentColumn].ColumnWidth = arrPaymentNodeFields[arrCurrHeaderLbl[1]];
                            }

                            // Only fields advance the column; group entries take no column of
                            // their own.
                            paymentColumn = paymentColumn + 1;
                        }
                        else if (arrCurrHeaderLbl.Length == 1)
                        {
                            if (prevHeader != "")
                            {
                                // The previous group is merged only when the next group starts,
                                // because its last column (paymentColumn - 1) is known only then. Example:
                                // group at column 2 followed by three fields gives a merge of
                                // columns 2 to 4.
                                firstMergeCol = workSheet[_currentRow, groupStartColumn].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                                endMergeCol = workSheet[_currentRow, paymentColumn - 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                                var cMerge = (Microsoft.Office.Interop.Excel.Range)_xls.Range[firstMergeCol, endMergeCol];
                                cMerge.Merge();
                                cMerge.Value2 = prevCaption;
                                ((Microsoft.Office.Interop.Excel.Range)_xls.Range[cMerge, workSheet[_currentRow + 1, paymentColumn - 1]]).BorderAround();
                            }

                            // The group name also marks that a group is open, and its caption
                            // falls back to that name when column 2 is empty.
                            prevHeader = PaymentNodesFields.Value(j, 1).StringValue;
                            prevCaption = prevHeader;
                            if (PaymentNodesFields.Value(j, 2).StringValue != "")
                            {
                                prevCaption = PaymentNodesFields.Value(j, 2).StringValue;
                            }

                            // The new group begins at the next free column, where its first field
                            // will go.
                            groupStartColumn = paymentColumn;
                        }
                    }

                    // The last group has no following group to close it, so it is merged here.
                    // Example: Payer, Payer\Name, Payer\City, Check, Check\Amount puts Name in
                    // column 2, City in 3 and Amount in 4; Payer is merged over columns 2 to 3
                    // when Check arrives, and Check over column 4 here.
                    if (prevHeader != "")
                    {
                        firstMergeCol = workSheet[_currentRow, groupStartColumn].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                        endMergeCol = workSheet[_currentRow, paymentColumn - 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                        cForMerge = (Microsoft.Office.Interop.Excel.Range)_xls.Range[firstMergeCol, endMergeCol];
                        cForMerge.Merge();
                        cForMerge.Value2 = prevCaption;
                        ((Microsoft.Office.Interop.Excel.Range)_xls.Range[cForMerge, workSheet[_currentRow + 1, paymentColumn - 1]]).BorderAround();
                    }
                    // The header range and the Cells range are released once the header is done;
                    // nothing below uses them.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(cForHead);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(workSheet);
                    blnHeaderNodesFound = true;
                }
                #endregion

                // Skips the two caption rows, so the first claim lands on row 4.
                _currentRow += 2;

                string prevClaimNo = string.Empty, claimNo = string.Empty;

                prevClaimNo = "";
                claimNo = "";

                // RowNumer is raised before each write, so the first claim row sees 1.
                RowNumer = 0;
                ClaimNo = 0;
                foreach (DynamicArray arritem in lstitem)
                {
                    #region Claim Payment Row

                    // A row is written only when the value at position (3,2) differs from the
                    // previous item's, so consecutive items sharing it collapse into one row. Keys
                    // A, A, B, A give three rows, because the comparison is only with the item
                    // just before.
                    if (prevClaimNo != arritem.Value(3, 2).StringValue)
                    {
                        RowNumer = RowNumer + 1;
                        // WritePaymentRowValue takes its item from _items rather than a parameter,
                        // so the field must be set before the call.
                        _items = arritem;
                        WritePaymentRowValue();
                        _currentRow++;
                    }

                    #endregion

                    // Recorded after the check, so the next item is compared with this one even
                    // when this one wrote no row.
                    prevClaimNo = arritem.Value(3, 2).StringValue;
                    claimNo = arritem.Value(5, 2).StringValue;
                }

                // Leaves two blank rows after the last claim.
                _currentRow += 2;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
    }
}
