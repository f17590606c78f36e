/*
 * Builds the claim line node block of the HIPAA 835 Excel export through Excel interop. The block
 * has a merged title, group captions that span their fields, a row of field captions, and then one
 * data row for each claim level node of each claim. ClaimLineNodeHeader reads
 * ClaimLinesNodesFields and records each field's column in _dictClaimLineNodes. It also moves the
 * shared _currentRow cursor down the sheet as it writes. WriteClaimLineRowValue is called once per
 * node, and _items and the counters are set just before each call. When _isMultipleSheet is set,
 * output goes to the workbook's third sheet, starting at row 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DynamicArrayNamespace;
using HIPAAClaimPaymentMaster;
using HIPAAClaimMasterBase.Classes;
using Application = Microsoft.Office.Interop.Excel.Application;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {


        #region Claim Lines Headers

        
        /// <summary>
        /// Each item in lstitem is one claim, and the count of its ClaimLevelNode field sets how
        /// many data rows it gets. Columns 1 and 2 are fixed for Id and ClaimID, so configured
        /// fields start at column 3.
        /// </summary>
        private void ClaimLineNodeHeader(List<DynamicArray> lstitem)
        {

            try
            {
                // Starts false and is set only after the header is drawn, so the header block
                // below runs on every call.
                bool wsexist = false;
                if (_isMultipleSheet)
                {

                    // Sheets is 1-based in Excel interop, so index 3 is the third sheet; the row
                    // cursor restarts so the block opens at the top of that sheet.
                    _xls = (Microsoft.Office.Interop.Excel.Worksheet)_xla.ActiveWorkbook.Sheets[3];
                    _currentRow = 1;
                }

            
                // Maps each field name to its column so rows can be written by name. Add throws on
                // a duplicate field name, and the catch below passes it on to the caller.
                _dictClaimLineNodes = new Dictionary<string, int>();
                _dictClaimLineNodes.Add("Id", 1);
                _dictClaimLineNodes.Add("ClaimID", 2);




                // With no configured fields the method returns with only Id and ClaimID mapped: no
                // formatting, header or data rows are written, and _currentRow keeps its value.
                if (ClaimLinesNodesFields == null || ClaimLinesNodesFields.Count() == 0 )
                    return;
                
                // startcol is the first column of the group now open and newstartcol the next free
                // column; previousloop and currentloop hold that group's raw name and its caption.
                var startcol = 3;
                var newstartcol = startcol;
                var previousloop = "";
                var currentloop = "";

                // Sets Arial 10 and top alignment on every cell of the sheet, before the header
                // rows override the alignment.
                var er = _xls.Cells;
                var erFont = er.Font;
                erFont.Name = "Arial";
                erFont.Size = 10;

                er.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
                Marshal.ReleaseComObject(erFont);

                // Rows _currentRow to _currentRow+2 are the title row, the group caption row and
                // the field caption row, so all three get bold, centred, wrapped text.
                Microsoft.Office.Interop.Excel.Range cellClhd = _xls.Rows[_currentRow + ":" + (_currentRow + 2).ToString()];
                cellClhd.Font.Bold = true;
                cellClhd.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                cellClhd.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                cellClhd.WrapText = true;
                cellClhd.AutoFit();

                // The title spans columns 1 to 4 of the first header row.
                var rangeClhd = _xls.Range[er[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1], er[_currentRow, 4].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1]];
                rangeClhd.Merge(Type.Missing);
                rangeClhd.Value2 = "Claim Line Nodes";
                
                ((Microsoft.Office.Interop.Excel.Range)_xls.Range[rangeClhd, er[_currentRow, 1]]).BorderAround(Type.Missing, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);

                // From here _currentRow is the group caption row and _currentRow+1 is the field
                // caption row.
                _currentRow++;
                

                if (!wsexist)
                {

                    // Widths keyed by field name; a field with no entry keeps the sheet's default
                    // width.
                    var clLinecolWidths = FillHeaderFieldsWidth(4);

                    for (int CLNlp = 1; CLNlp <= ClaimLinesNodesFields.Count(); CLNlp++)
                    {
                        // On the first pass Id and ClaimID are written into their fixed columns.
                        // Each range is a single cell, so the text appears once in the group row
                        // and once in the caption row.
                        if (CLNlp == 1)
                        {
                            string celcmn1 = er[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                            string celcmn12 = er[_currentRow, 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];

                            var rangeFm = _xls.Range[celcmn1, celcmn12];
                            rangeFm.Merge(Type.Missing);
                            rangeFm.Value2 = "Id";
                            ((Microsoft.Office.Interop.Excel.Range)_xls.Range[rangeFm, er[_currentRow, 1]]).BorderAround(Type.Missing, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                            Microsoft.Office.Interop.Excel.Range cellClmn = er[_currentRow + 1, 1];
                            cellClmn.Value2 = "Id";
                            var cellClmnBorders = cellClmn.Borders;
                            cellClmnBorders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            
                            string celcmn2 = er[_currentRow, 2].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                            string celcmn22 = er[_currentRow, 2].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];

                            var rangeFm1 = _xls.Range[celcmn2, celcmn22];
                            rangeFm1.Merge(Type.Missing);
                            rangeFm1.Value2 = "ClaimID";
                            ((Microsoft.Office.Interop.Excel.Range)_xls.Range[rangeFm1, er[_currentRow, 2]]).BorderAround(Type.Missing, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                            Microsoft.Office.Interop.Excel.Range cellClmn2 = er[_currentRow + 1, 2];
                            cellClmn2.Value2 = "ClaimID";
                            var cellClmn2Borders = cellClmn2.Borders;
                            cellClmn2Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

                            Marshal.ReleaseComObject(cellClmnBorders);
                            Marshal.ReleaseComObject(cellClmn2Borders);
                        }

                        // Splits the field path at the first backslash into at most two parts.
                        // "Loop\Field" gives a field under a group, a path with no backslash gives
                        // a group marker, and "A\B\C" keeps "B\C" as the key.
                        var loop = ClaimLinesNodesFields.Value(CLNlp, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);

                        
                        if (loop.Length > 1)
                        {
                           
                            // The caption is the display name from the second column when it is
                            // set, else the part after the backslash. The key, not the caption,
                            // goes into _dictClaimLineNodes, and Add throws if two fields share a
                            // key.
                            Microsoft.Office.Interop.Excel.Range cellClmn = er[_currentRow + 1, newstartcol];
                            cellClmn.Value2 = ClaimLinesNodesFields.Value(CLNlp, 2).StringValue != "" ? ClaimLinesNodesFields.Value(CLNlp, 2).StringValue : loop[1];
                            var cellClmnBorders = cellClmn.Borders;
                            cellClmnBorders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            Marshal.ReleaseComObject(cellClmnBorders);
                            _dictClaimLineNodes.Add(loop[1], newstartcol);

                            if (clLinecolWidths.ContainsKey(loop[1]))
                                er[_currentRow + 1, newstartcol].ColumnWidth = clLinecolWidths[loop[1]];



                            newstartcol = newstartcol + 1;
                        }
                        else if (loop.Length == 1)
                        {
                            // A group marker closes the group before it by merging the caption row
                            // from startcol to the last used column and boxing it with the
                            // captions beneath. Example: marker Service, fields Service\Code and
                            // Service\Amount, then marker Adj. The fields take columns 3 and 4,
                            // and on reaching Adj columns 3 to 4 are merged under the Service
                            // caption. startcol then moves to 5.
                            if (previousloop != "")
                            {
                                string celcmn1 = er[_currentRow, startcol].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                                string celcmn12 = er[_currentRow, newstartcol-1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];

                                var rangeClmn = _xls.Range[celcmn1, celcmn12];
                                rangeClmn.Merge(Type.Missing);

                                rangeClmn.Value2 = currentloop;
                                ((Microsoft.Office.Interop.Excel.Range)_xls.Range[rangeClmn, er[_currentRow + 1, newstartcol - 1]]).BorderAround(Type.Missing, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                            }

                            // The raw marker becomes the open group, and its display name, when
                            // set, replaces it as the caption.
                            previousloop = ClaimLinesNodesFields.Value(CLNlp, 1).StringValue;
                            currentloop = previousloop;
                            if (ClaimLinesNodesFields.Value(CLNlp, 2).StringValue != "")
                            {
                                currentloop = ClaimLinesNodesFields.Value(CLNlp, 2).StringValue;
                            }
                            
                            startcol = newstartcol;
                        }

                    }

                    // Closes the last open group, which no later marker would close; in the
                    // example above, Adj spans column 5 only.
                    if (previousloop != "")
                    {
                        string celcmn1 = er[_currentRow, startcol].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];
                        string celcmn12 = er[_currentRow, newstartcol - 1].Address[ReferenceStyle: Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1];

                        var rangeClmn = _xls.Range[celcmn1, celcmn12];
                        rangeClmn.Merge(Type.Missing);
                        
                        rangeClmn.Value2 = currentloop;
                        ((Microsoft.Office.Interop.Excel.Range)_xls.Range[rangeClmn, er[_currentRow + 1, newstartcol - 1]]).BorderAround(Type.Missing, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                    }

                    // Releases the interop wrappers held for the header rows and the sheet's cell
                    // range.
                    Marshal.ReleaseComObject(cellClhd);
                    Marshal.ReleaseComObject(er);

                    wsexist = true;
                }
                
                // Skips the group and field caption rows, so _currentRow points at the first data
                // row.
                _currentRow = _currentRow + 2;

                
                // RowNumer and ClaimNo both count claims from 1, while ClaimLineId keeps counting
                // across claims. Two claims with 2 and 3 nodes give ClaimLineId 1 to 5 and ClaimNo
                // 1,1,2,2,2.
                RowNumer = 0;
                ClaimNo = 0;
                ClaimLineId = 0;
                foreach (DynamicArray items in lstitem)
                {

                    RowNumer++;
                    ClaimNo++;
                    for (int CLNlp = 1; CLNlp <= items.Field((int)eADFile.ClaimLevelNode).count; CLNlp++)
                    {
                        ClaimLineId++;
                       
                        // WriteClaimLineRowValue takes only the node index, so the current claim
                        // and the counters are set in fields before each call. The cursor moves
                        // down one row per node.
                        _items = items;

                        WriteClaimLineRowValue(CLNlp);
                        _currentRow++;
                    }

                    var getClaimNoAndClaimLineNo = items.Value(3, 2).StringValue;
                    var ftClNumber = items.Value(5, 2).StringValue;

                }


                // Leaves two blank rows after the data so the next block starts lower. Any
                // exception above is passed on to the caller, with the sheet left part-written.
                _currentRow = _currentRow + 2;
                
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the caller sees the original exception and stack trace.
                throw;

            }
        }       
        
        #endregion




    }
}
