/*
 * Produces 835 claim payment output as an Excel workbook through COM interop, extending
 * Spreadsheet835. The constructor starts Excel and builds a workbook with either six named sheets
 * or one, chosen by the registry value "InSingleSheet". WriteLine then writes the headers for each
 * record section, while the private row writers turn the multivalued fields of _items into rows,
 * moving _currentRow and the shared id counters forward as they go. Save writes the workbook to
 * disk and always ends in Close, which quits Excel and releases every COM reference, so an
 * instance can't be reused after saving.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using HIPAAUtilities;
using HIPAABase.Messages;
using DynamicArrayNamespace;

namespace HIPAAClaimPaymentMaster.Classes
{
    public partial class Excel835 : Spreadsheet835
    {
        /// <summary>
        /// COM references held between construction and Close; each is released and set to null
        /// there so Excel can exit.
        /// </summary>
        private Excel.Application _xla;
        private Excel.Workbook _xlb;
        private Excel.Worksheet _xls;
        private Excel.Workbooks _workbooks;
        /// <summary>
        /// Advanced once per written adjustment row, before that row's cells are written.
        /// </summary>
        private int _currentRow;
        private readonly string _format;

        /// <summary>
        /// Multivalued record read by the private row writers through field, value and subvalue
        /// positions.
        /// </summary>
        private DynamicArray _items;

        /// <summary>
        /// True only when the registry value "InSingleSheet" is exactly "M"; a missing value gives
        /// a single sheet.
        /// </summary>
        public bool _isMultipleSheet { get; set; }

        public Excel835(string format)
        {
            var mRegistryHipaa = Registry835.GetRegistryWrapper();
            if (mRegistryHipaa["InSingleSheet"] != null)
            {
                _isMultipleSheet = mRegistryHipaa["InSingleSheet"].ToString() == "M";
            }
            else
            {
                _isMultipleSheet = false;
            }
            _format = format;

           _xla = new Excel.Application();
           // Has to be set before Workbooks.Add so the new workbook already has the six (or one)
           // sheets that are named below.
           _xla.SheetsInNewWorkbook = _isMultipleSheet ? 6 : 1;
           _workbooks = _xla.Workbooks;
           _xlb = _xla.Workbooks.Add(Type.Missing);

            if (_isMultipleSheet)
            {
                // Sheet indexes are 1-based in Excel; these six names rely on SheetsInNewWorkbook
                // having been set to 6.
                _xla.Sheets[1].Name = "Payment";
                _xla.Sheets[2].Name = "Paid Claim";
                _xla.Sheets[3].Name = "Claim Line";
                _xla.Sheets[4].Name = "Claim Level Adjustment";
                _xla.Sheets[5].Name = "Provider Level Adjustment";
                _xla.Sheets[6].Name = "Line Level Adjustment";
            }
            else
            {
                _xla.Sheets[1].Name = "Claim Payment";
            }
        }

        /// <summary>
        /// Closes the workbook without saving, then releases the sheet and workbooks collection and
        /// quits Excel, in that order; any exception is swallowed so Close can be called from
        /// finally blocks.
        /// </summary>
        public override void Close()
        {
            try
            {
                if (_xlb != null)
                {
                    _xlb.Close(false, (object)Type.Missing, (object)Type.Missing);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlb);
                    _xlb = null;
                }
                if (_xls != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xls);
                    _xls = null;
                }
                if (_workbooks != null)
                {
                    _workbooks.Close();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_workbooks);
                    _workbooks = null;
                }
                if (_xla != null)
                {
                    _xla.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xla);
                    _xla = null;
                }
                GC.Collect();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Starts a separate Excel instance to show a saved file; unless "RecordsOnlyInLog" is
        /// true, the user is asked first, and any answer other than Yes returns without opening
        /// anything.
        /// </summary>
        public override void Open(string excelFileName)
        {
            if (!Registry835.GetRegistryWrapper().BooleanValue("RecordsOnlyInLog"))
            {
            if (HIPAAMessageBox.ShowConfirmation("Do you want to see the Excel Spread sheet now?", "Excel file", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                return;
            }

            try
            {
                _xla = new Excel.Application();
                _workbooks = _xla.Workbooks;
                _xlb = _workbooks.Open(excelFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                       Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                       Type.Missing);
                _xls = _xlb.ActiveSheet;
                // Only the references are released in the finally block, not Quit, so the visible
                // Excel window stays open for the user.
                _xla.Visible = true;
            }
            finally
            {
                if (_xlb != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xlb);
                    _xlb = null;
                }

                if (_workbooks != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_workbooks);
                    _workbooks = null;
                }

                if (_xls != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xls);
                    _xls = null;
                }

                if (_xla != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(_xla);
                    _xla = null;
                }
            }
        }

        /// <summary>
        /// Returns false when SaveAs throws and true otherwise; in both cases Close runs, so this
        /// instance has no workbook left afterwards.
        /// </summary>
        public override bool Save(string shortFileName, string excelFileName)
        {
            try
            {
                _xlb.SaveAs(excelFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                Close();
            }
            return true;
        }

        /// <summary>
        /// Calls the header writers in a fixed order, one per record section, so each section's
        /// header is written before any of its rows.
        /// </summary>
        public override void WriteLine(List<DynamicArray> lstitem)
        {
            ClaimPaymentHeader(lstitem);
            ClaimNodeHeader(lstitem);
            ClaimLineNodeHeader(lstitem);
            ClaimLevelAdjustmentHeader(lstitem);
            ProviderLevelAdjustmentHeader(lstitem);
            LineLevelAdjustmentHeader(lstitem);
        }

        /// <summary>
        /// These private wrappers hide the base members with the same names and pass the current
        /// _items record to the base row writers.
        /// </summary>
        private new void WritePaymentRowValue()
        {
            WriteInPaymentRow( _items);
        }
        private new void WriteClaimRowValue()
        {
            WriteInClaimRow( _items);
        }
        private new void WriteClaimLineRowValue( int row)
        {
            WriteInClaimLineRow( _items, row);
        }
        private new void WriteClaimLevelAdjustmentRowValue()
        {
            // An empty field 35 means the claim has no claim-level adjustments, so no row or id is
            // used.
            if (_items.Field(35).StringValue == "")
                return;

            // One row per value of field 35: with 3 values, ClaimLevelAdjustmentId and _currentRow
            // each rise by 3 and the writer gets the value positions 1, 2 and 3.
            for (int i = 1; i <= _items.Field(35).count; i++)
            {
                ClaimLevelAdjustmentId++;
                _currentRow++;

                WriteInClaimLevelAdjustmentRow( _items, i);
            }
        }
        private new void WriteProviderLevelAdjustmentRowValue()
        {
            if (_items.Field(90).StringValue == "") return;
                // Fields 90 to 93 are parallel: the value at position i in each belongs to the
                // same provider adjustment, split on the VM delimiter.
                int valueCount = _items.Field(90).count;
                string[] providerId = _items.Field(90).StringValue.Split(Unidata.VM[0]);
                string[] fiscalPeriodDate = _items.Field(91).StringValue.Split(Unidata.VM[0]);
                string[] adjustmentIdentifierFlattened = _items.Field(92).StringValue.Split(Unidata.VM[0]);
                string[] adjustmentAmount = _items.Field(93).StringValue.Split(Unidata.VM[0]);

                for (int i = 0; i < valueCount; i++)
                {
                    string currentProviderId = providerId[i];
                    string currentFiscalPeriodDate = StringFunc.DateFormat(fiscalPeriodDate[i], "D8");

                    // Inside one provider value, identifiers and amounts are parallel subvalues
                    // split on SVM; each pair becomes its own row, so a provider with two
                    // subvalues gives two rows that share its ID and date.
                    string[] currentAdjustmentIdentifierFlattened = adjustmentIdentifierFlattened[i].Split(Unidata.SVM[0]);
                    string[] currentAdjustmentAmount = adjustmentAmount[i].Split(Unidata.SVM[0]);
                    for (int j = 0, total = currentAdjustmentIdentifierFlattened.Length; j < total; j++)
                    {
                           _currentRow++;

                        WriteInProviderLevelAdjustmentCell("Id", "Claim - " + Convert.ToString(ClaimNo));
                        WriteInProviderLevelAdjustmentCell("PaymentID", Convert.ToString(PaymentIdentificationId));
                        WriteInProviderLevelAdjustmentCell("ProviderID", currentProviderId);
                        WriteInProviderLevelAdjustmentCell("FiscalPeriodDate", currentFiscalPeriodDate);

                        // Each identifier is split on TM: part 0 is the reason code, shown with
                        // its dictionary text, and part 1, if present, is written as the
                        // adjustment identifier.
                        string[] currentAdjustmentIdentifierSplit = currentAdjustmentIdentifierFlattened[j].Split(Unidata.TM[0]);
                        if (currentAdjustmentIdentifierSplit.Length != 0)
                            WriteInProviderLevelAdjustmentCell("AdjustmentReason", currentAdjustmentIdentifierSplit[0] + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, currentAdjustmentIdentifierSplit[0]));
                        if (currentAdjustmentIdentifierSplit.Length > 1)
                            WriteInProviderLevelAdjustmentCell("AdjustmentIdentifier", currentAdjustmentIdentifierSplit[1]);
                        // Amounts are formatted with the MR2 conversion before being written.
                        WriteInProviderLevelAdjustmentCell("AdjustmentAmount", DynamicArray.OconvStr(currentAdjustmentAmount[j], "MR2"));
                    }
                }
            
        }
        private new void WriteLineLevelAdjustmentRowValue()
        {
            // Walks every value of field 70 so that LineId stays in step with the claim lines,
            // even for lines with no adjustments.
            for (int lin = 1; lin <= _items.Field(70).count; lin++)
            {
                LineId++;
                // A line with no adjustment group has no adjustment rows, but it still uses up its LineId.
                if (_items.Value(73, lin).StringValue == "") continue;
                // Fields 73 to 76 are parallel by line and subvalue: group, reason, amount and
                // quantity of one adjustment. A line with two subvalues in field 73 adds two rows
                // and raises LineLevelId by 2.
                for (int svc = 1; svc <= _items.Value(73, lin).count; svc++)
                {
                    LineLevelId++;
                    _currentRow++;

                    WriteInLineLevelAdjustmentCell("Id", Convert.ToString(LineLevelId));
                    WriteInLineLevelAdjustmentCell("LineID", Convert.ToString(LineId));
                    // The group code is shown only as its dictionary text, while the reason below
                    // is shown as the code followed by its text.
                    WriteInLineLevelAdjustmentCell("AdjustmentGroup", DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, _items.SubValue(73, lin, svc).StringValue));
                    WriteInLineLevelAdjustmentCell("AdjustmentReason", _items.SubValue(74, lin, svc).StringValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, _items.SubValue(74, lin, svc).StringValue));
                    WriteInLineLevelAdjustmentCell("AdjustmentAmount", _items.Oconv("MR2", 75, lin, svc));
                    WriteInLineLevelAdjustmentCell("AdjustmentQty", _items.SubValue(76, lin, svc).StringValue);
                }
            }
        }

        /// <summary>
        /// Width for headers
        /// </summary>
        protected static Dictionary<string, float> FillHeaderFieldsWidth(float koef = 4)
        {
            // Each call builds a new dictionary and returns it as it is; koef defaults to 4.
            var widths = new Dictionary<string, float>();

            return widths;
        }
    }
}
