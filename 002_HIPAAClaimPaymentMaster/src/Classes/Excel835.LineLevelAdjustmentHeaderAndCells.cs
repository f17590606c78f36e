/*
 * Writes the line-level adjustment section of an 835 Excel export through Excel interop, and
 * supplies the per-section cell writers that the base class overrides. LineLevelAdjustmentHeader
 * picks the worksheet and formats it. It writes a merged title and one header row, recording each
 * accepted field's column in _dictLineLevelAdjustment. It then resets the row counters and calls
 * WriteLineLevelAdjustmentRowValue once per item. Each WriteIn...Cell method finds a column by
 * name in its section's dictionary and writes into _currentRow, so the header step must fill the
 * dictionary before any cell is written.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        #region Line Level Adjustment
        /// <summary>
        /// Builds the line-level adjustment sheet: a merged title row, then one header cell per
        /// configured field, then one data row per item in lstitem. Any exception is passed on to
        /// the caller, with the sheet left partly written.
        /// </summary>
        private void LineLevelAdjustmentHeader(List<DynamicArrayNamespace.DynamicArray> lstitem)
        {
            try
            {
                #region Line Level Adj headers
                bool bol_print_headers = false;
                    // With multiple sheets, output goes to the sixth sheet (Sheets is 1-based)
                    // starting at row 1; otherwise it continues at the current row of the sheet
                    // already in _xls.
                    if (_isMultipleSheet)
                    {
                        _xls = _xla.ActiveWorkbook.Sheets[6];
                        _currentRow = 1;
                    }
                // The dictionary is recreated on every call so columns from an earlier run do not
                // carry over. "Id" is fixed to column 1, matching the header cell written when i
                // == 1.
                _dictLineLevelAdjustment = new Dictionary<string, int>();
                _dictLineLevelAdjustment.Add("Id", 1);
                // The line-level sheet is skipped whenever the line-level field list is missing or
                // empty. The dictionary then holds only "Id".
                if (LineLevelAdjustment == null || LineLevelAdjustment.Count() == 0)
                {
                    return;
                }
                // Field columns start at 2 because column 1 holds Id.
                int column_counter = 2;

                //Set font
                Range rng = _xls.Cells;
                Font f = rng.Font;
                f.Name = "Arial";
                f.Size = 10;
                rng.VerticalAlignment = XlVAlign.xlVAlignTop;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(f);

                // Covers the title row and the header row below it, e.g. "1:2" when _currentRow is
                // 1.
                Range head = _xls.Rows[_currentRow.ToString() + ":" + (_currentRow + 1).ToString()];
                head.Font.Bold = true;
                head.VerticalAlignment = XlVAlign.xlVAlignCenter;
                head.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                head.WrapText = true;
                head.AutoFit();
                //Merge Headers
                string stl_name = _xls.Cells[_currentRow, 1].Address[ReferenceStyle: XlReferenceStyle.xlA1];
                string endl_name = _xls.Cells[_currentRow, 4].Address[ReferenceStyle: XlReferenceStyle.xlA1];
                Range rangel = _xls.get_Range(stl_name, endl_name);
                rangel.Merge();
                rangel.Value2 = "Line level adjustment";
                ((Range)_xls.Range[rangel, _xls.Cells[_currentRow, 1]]).BorderAround();
                _currentRow++;
                // bol_print_headers is set to false just above, so this block runs on every call.
                if (bol_print_headers == false)
                {
                        // Width lookup keyed by field name; fields missing from it keep the
                        // sheet's default column width.
                        var ColWidths = FillHeaderFieldsWidth(4);
                        for (int i = 1; i <= LineLevelAdjustment.Count(); i++)
                        {
                            if (i == 1)
                            {
                                Range _head1 = _xls.Cells[_currentRow, 1];
                                _head1.Value2 = "Id";
                                Borders _head1_border = _head1.Borders;
                                _head1_border.Weight = XlBorderWeight.xlThin;
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(_head1_border);
                            }
                            // Splits at the first backslash into at most two non-empty parts. For
                            // example, "CLP01" gives one part and becomes a column, "A\B" gives
                            // two parts and is skipped, and an empty value gives none and is
                            // skipped.
                            string[] str = LineLevelAdjustment.Value(i, 1).StringValue.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                            if (str.Length <= 1)
                            {
                                if (str.Length == 1)
                                {
                                    Range _headn = _xls.Cells[_currentRow, column_counter];
                                    // The header shows the second-column label when it is
                                    // non-empty, otherwise the field name; the dictionary key is
                                    // always the field name.
                                    _headn.Value2 = (LineLevelAdjustment.Value(i, 2).StringValue != "" ? LineLevelAdjustment.Value(i, 2).StringValue : str[0]);
                                    Borders _headn_border = _headn.Borders;
                                    _headn_border.Weight = XlBorderWeight.xlThin;
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_headn_border);
                                    // Registers the column index so WriteInLineLevelAdjustmentCell
                                    // can place values by field name. A repeated field name throws
                                    // here, and the catch below passes it on to the caller.
                                    _dictLineLevelAdjustment.Add(str[0],column_counter);
                                    if (ColWidths.ContainsKey(str[0]))
                                        _xls.Cells[_currentRow, column_counter].ColumnWidth = ColWidths[str[0]];
                                    // Only accepted fields advance the counter, so skipped entries
                                    // leave no empty column.
                                    column_counter++;
                                
                                }
                            }
                        }
                        // Releases the COM wrappers for the header rows and the whole-sheet range
                        // taken above.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(head);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(rng);
                        bol_print_headers = true;
                }
                #endregion
                string claim_no;
                string htm_no;
                // Counters restart at zero, so numbering in this section begins at 1 for the first
                // item.
                RowNumer = 0;
                ClaimNo = 0;
                LineLevelId = 0;
                LineId = 0;
                foreach (DynamicArrayNamespace.DynamicArray item in lstitem)
                {
                    RowNumer++;
                    ClaimNo++;
                    // WriteLineLevelAdjustmentRowValue takes no argument; the current item is
                    // handed over through _items just before the call.
                    _items = item;
                    WriteLineLevelAdjustmentRowValue();

                    claim_no = item.Value(3, 2).StringValue;
                    htm_no = item.Value(5, 2).StringValue;
                    

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region abstract function implementation

        /// <summary>
        /// Each writer silently ignores names its section never registered, so a row writer can
        /// offer any field and only configured ones reach the sheet. Writes go to _currentRow,
        /// which the caller is responsible for moving.
        /// </summary>
        protected override void WriteInClaimCell(string columnName, string value)
        {
            if (!_dictClaimNodes.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictClaimNodes[columnName]] = value;
        }

        protected override void WriteInClaimLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictClaimLevelAdjustment.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictClaimLevelAdjustment[columnName]] = value;
        }

        protected override void WriteInClaimLineCell(string columnName, string value)
        {
            if (!_dictClaimLineNodes.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictClaimLineNodes[columnName]] = value;
        }

        /// <summary>
        /// The lookup uses the dictionary built in LineLevelAdjustmentHeader. If the field list was
        /// empty, only "Id" is registered, so only column 1 can be written.
        /// </summary>
        protected override void WriteInLineLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictLineLevelAdjustment.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictLineLevelAdjustment[columnName]] = value;
        }

        protected override void WriteInPaymentCell(string columnName, string value)
        {
            if (!_dictPaymentNodes.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictPaymentNodes[columnName]] = value;
        }

        protected override void WriteInProviderLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictProviderLevelAdjustment.ContainsKey(columnName))
            {
                return;
            }
            _xls.Cells[_currentRow, _dictProviderLevelAdjustment[columnName]] = value;
        }
        #endregion

    }
}
