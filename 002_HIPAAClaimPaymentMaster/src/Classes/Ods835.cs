/*
 * Writes an 835 claim payment export as an ODS spreadsheet in six sections: payment, paid claims,
 * claim lines, claim-level adjustments, provider-level adjustments and line-level adjustments.
 * WriteLine drives all of it. Its first pass calls ClaimPaymentHeader, which builds, for every
 * section, a map from column name to column index, plus pending header rows taken from configured
 * field lists. Later passes over the same record list write each section's title, its headers
 * once, then its data rows. Row writers fill a reusable RowValue buffer for each section through
 * the WriteIn*Cell overrides, which look up the column index by name, and then hand the buffer to
 * OdsWriter.SaveRow. The writer is opened in the constructor, filled by WriteLine and written to
 * disk by Save; Open can then launch the file.
 */
using DynamicArrayNamespace;
using HIPAAClaimMasterBase;
using HIPAAUtilities;
using System;
using System.Diagnostics;
using System.Windows.Forms;

using HIPAABase;
using HIPAABase.Messages;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// Keeps one writer, and for each section a column-name map (the _dict* fields it assigns),
    /// pending header lists that are set to null once written, and a row buffer reused for every
    /// data row of that section.
    /// </summary>
    public class Ods835 : Spreadsheet835
    {
        /// <summary>
        /// Opened in the constructor and shared by every section. Titles, headers, data rows and
        /// blank rows all go through it in the order WriteLine calls them.
        /// </summary>
        private OdsWriter _odsWriter;
        /// <summary>
        /// Pending first header row for the payment section: group captions paired with the number
        /// of fields counted under each. WritePaymentHeader sets it to null after saving it, so a
        /// repeat call writes nothing.
        /// </summary>
        private System.Collections.Generic.List<RowValue> _PaymentNodesGroupHeaderheaderValues;
        /// <summary>
        /// Pending second header row, with one caption per payment column and Id first. Its count
        /// sizes _rowPaymentNodesValues.
        /// </summary>
        private System.Collections.Generic.List<RowValue> _PaymentNodesSubheaderValues;
        /// <summary>
        /// Row buffer for payment data, indexed by the values in _dictPaymentNodes. It stays null
        /// until WritePaymentHeader allocates it.
        /// </summary>
        private RowValue[] _rowPaymentNodesValues;        
        private System.Collections.Generic.List<DynamicArray> lstArray = new System.Collections.Generic.List<DynamicArray>();
        /// <summary>
        /// The record currently being written. WriteLine sets it before each row writer, and the
        /// writers read it instead of taking a parameter.
        /// </summary>
        private DynamicArray _items;

        //Claim Things
        private System.Collections.Generic.List<RowValue> _ClaimsNodesGroupHeaderheaderValues;
        /// <summary>
        /// Starts with captions for Id and PaymentId, so its count is the field count plus two.
        /// That matches indices 0..n+1 in _dictClaimNodes.
        /// </summary>
        private System.Collections.Generic.List<RowValue> _ClaimsNodesSubheaderValues;
        private RowValue[] _rowClaimsNodesValues;

        //service line things
        private System.Collections.Generic.List<RowValue> _ClaimLineNodesGroupHeaderheaderValues;
        private System.Collections.Generic.List<RowValue> _ClaimLineNodesSubheaderValues;
        private RowValue[] _rowClaimLineNodesValues;

        //Claim level adjustment
        private System.Collections.Generic.List<RowValue> _ClaimLevelAdjustmentheaderValues;
        private System.Collections.Generic.List<RowValue> _ClaimLevelAdjustmentSubheaderValues;
        /// <summary>
        /// Sized from _dictClaimLevelAdjustment.Count, which counts a column for each group name as
        /// well as for each field.
        /// </summary>
        private RowValue[] _rowClaimLevelAdjustmentNodesValues;

        //ProviderLevelAdjustment
        private System.Collections.Generic.List<RowValue> _ProviderLevelAdjustmentheaderValues;
        private RowValue[] _rowProviderLevelAdjustmentNodesValues;

        //LineLevelAdjustment
        private System.Collections.Generic.List<RowValue> _LineLevelAdjustmentheaderValues;        
        /// <summary>
        /// Reused for every line-level adjustment row and indexed through _dictLineLevelAdjustment.
        /// It is allocated by WriteLineLevelAdjustmentHeader.
        /// </summary>
        private RowValue[] _rowLineLevelAdjustmentNodesValues;


        /// <summary>
        /// The writer is opened in the mode chosen here, before any row can be written, and every
        /// later save passes the same IsMultiSheet property.
        /// </summary>
        public Ods835(bool isMultiSheet)
        {
            IsMultiSheet = isMultiSheet;
            _odsWriter = new OdsWriter();
            _odsWriter.OpenOdsFile(IsMultiSheet);
        }

        /// <summary>
        /// Builds the payment layout from PaymentNodesFields, then builds the other five section
        /// layouts. Each entry's first column is either a group name or "Group\Field". Fields get
        /// consecutive column indices after Id, with a caption from the second column. Example:
        /// Payer, Payer\Name, Payer\Code, Check, Check\Amount gives Name→1, Code→2, Amount→3, plus
        /// group headers (Payer, 2) and (Check, 1).
        /// </summary>
        private void ClaimPaymentHeader(DynamicArray item)
        {
            // An empty or missing list returns before any map or header list is rebuilt, so this
            // call builds none of the other five layouts either.
            if (PaymentNodesFields == null || PaymentNodesFields.Count() == 0)
            {
                return;
            }
            // Next free column index; index 0 is taken by Id.
            int colFieldNum = 1;
            // Column at which the current group began. It is used to count that group's fields
            // when the group closes.
            int clmStart = 1;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            // A fresh map on every call. Dictionary.Add below throws ArgumentException if a field
            // name repeats in the list or is "Id".
            _dictPaymentNodes = new System.Collections.Generic.Dictionary<string, int>();
            _dictPaymentNodes.Add("Id", 0);


            _PaymentNodesGroupHeaderheaderValues = new System.Collections.Generic.List<RowValue>();
            _PaymentNodesGroupHeaderheaderValues.Add(new RowValue("Id", 0));
            _PaymentNodesSubheaderValues = new System.Collections.Generic.List<RowValue>();
            _PaymentNodesSubheaderValues.Add(new RowValue("Id", 1));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= PaymentNodesFields.Count(); idx++)
            {
                string alias = PaymentNodesFields.Value(idx, 1).StringValue;
                // Splits at the first backslash only and drops empty parts. "A\B\C" gives A and
                // "B\C". "\Name" gives only Name and is handled as a group. An empty alias gives
                // no parts, so its entry is skipped.
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictPaymentNodes.Add(header1Array[1], colFieldNum);
                    // A non-empty caption in the second column wins; an empty caption falls back
                    // to the field name.
                    string colHeader = PaymentNodesFields.Value(idx, 2).StringValue != "" ? PaymentNodesFields.Value(idx, 2).StringValue : header1Array[1];
                    _PaymentNodesSubheaderValues.Add(new RowValue(colHeader, 1));
                    colFieldNum++;
                }
                else if (header1Array.Length == 1)
                {
                    // A new group closes the previous one, which is added with the number of
                    // fields since clmStart. Nothing is added at the first group, because header1
                    // is still empty then.
                    if (header1 != "")
                    {
                        _PaymentNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
                    }
                    header1 = PaymentNodesFields.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;

                    // A non-empty second column replaces the group name as the caption shown in
                    // the header.
                    if (PaymentNodesFields.Value(idx, 2).StringValue != "")
                        lastLookedGroup = PaymentNodesFields.Value(idx, 2).StringValue;

                    // The new group's fields start at the current column; groups take no column of
                    // their own in this layout.
                    clmStart = colFieldNum;
                }
            }

            // Closes the last group, since no later group entry will close it.
            if (header1 != "")
            {
                _PaymentNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
            }

            // The other sections are built here in this fixed order, each time the payment layout
            // is built.
            ClaimHeader(item);
            ClaimLineHeader(item);
            ClaimLevelAdjustmentHeader(item);
            ProviderLevelAdjustmentHeader(item);
            LineLevelAdjustmentHeader(item);
        }

        /// <summary>
        /// Saves the pending group row, then the caption row. It allocates the payment buffer to
        /// the caption count and drops both lists. Because the lists become null, later calls from
        /// WriteLine's tag-change loop do nothing until ClaimPaymentHeader rebuilds them.
        /// </summary>
        private void WritePaymentHeader(bool isMultipleSheet)
        {
            if (_PaymentNodesGroupHeaderheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_PaymentNodesGroupHeaderheaderValues.Count];
                if (headerValues != null)
                {
                    _PaymentNodesGroupHeaderheaderValues.CopyTo(headerValues);
                    // The second argument is true for the group row and false for the caption row.
                    // Of the six flags after isMultipleSheet, only the first is set, as in every
                    // payment-section save.
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, true, false, false, false, false, false);

                    _PaymentNodesGroupHeaderheaderValues.Clear();
                    _PaymentNodesGroupHeaderheaderValues = null;
                }
            }
            if (_PaymentNodesSubheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_PaymentNodesSubheaderValues.Count];
                if (headerValues != null)
                {
                    _PaymentNodesSubheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, false, CellFormat.Subheader, isMultipleSheet, true, false, false, false, false, false);
                    // One slot per caption, Id included, which matches the index range of
                    // _dictPaymentNodes: Id at 0 and fields at 1..n.
                    _rowPaymentNodesValues = new RowValue[_PaymentNodesSubheaderValues.Count];

                    _PaymentNodesSubheaderValues.Clear();
                    _PaymentNodesSubheaderValues = null;
                }
            }
        }

        /// <summary>
        /// Fills the buffer from _items with the inherited WriteInPaymentRow and saves it. The
        /// buffer is the one WritePaymentHeader allocated, so the headers must be written first.
        /// </summary>
        private void WritePaymentRowValue()
        {
            WriteInPaymentRow(_items);
            _odsWriter.SaveRow(_rowPaymentNodesValues, false, CellFormat.Subheader, IsMultiSheet, true, false, false, false, false, false);
        }

        /// <summary>
        /// Uses the payment section's layout scheme with two leading columns, Id at 0 and PaymentId
        /// at 1, so fields start at index 2. Example: Claim, Claim\Status, Claim\Charge gives
        /// Status→2, Charge→3 and the group header (Claim, 2).
        /// </summary>
        private void ClaimHeader(DynamicArray item)
        {
            int clmFieldStart = 2;
            int clmStart = 2;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            _dictClaimNodes = new System.Collections.Generic.Dictionary<string, int>();
            _dictClaimNodes.Add("Id", 0);
            _dictClaimNodes.Add("PaymentId", 1);

            _ClaimsNodesGroupHeaderheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimsNodesGroupHeaderheaderValues.Add(new RowValue("Id", 0));
            _ClaimsNodesGroupHeaderheaderValues.Add(new RowValue("PaymentId", 1));
            _ClaimsNodesSubheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimsNodesSubheaderValues.Add(new RowValue("Id", 1));
            // Both fixed columns get a caption of their own, so each caption's position lines up
            // with its map index.
            _ClaimsNodesSubheaderValues.Add(new RowValue("PaymentId", 1));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= ClaimNodesFields.Count(); idx++)
            {
                string alias = ClaimNodesFields.Value(idx, 1).StringValue;
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictClaimNodes.Add(header1Array[1], clmFieldStart);
                    
                    string colHeader = ClaimNodesFields.Value(idx, 2).StringValue != "" ? ClaimNodesFields.Value(idx, 2).StringValue : header1Array[1];

                    _ClaimsNodesSubheaderValues.Add(new RowValue(colHeader, 1));
                    clmFieldStart++;
                }
                else if (header1Array.Length == 1)
                {
                    if (header1 != "")
                    {
                        // The count is the number of fields since the group began. In the example,
                        // 4 - 2 = 2.
                        _ClaimsNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, clmFieldStart - clmStart));
                    }
                    header1 = ClaimNodesFields.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;
                    if (ClaimNodesFields.Value(idx, 2).StringValue != "")
                        lastLookedGroup = ClaimNodesFields.Value(idx, 2).StringValue;
                    clmStart = clmFieldStart;
                }
            }

            if (header1 != "")
            {
                _ClaimsNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, clmFieldStart - clmStart));
            }
        }

        /// <summary>
        /// Uses WritePaymentHeader's pattern for the claims section, with the second of the six
        /// section flags set.
        /// </summary>
        private void WriteClaimHeader(bool isMultipleSheet)
        {
            if (_ClaimsNodesGroupHeaderheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ClaimsNodesGroupHeaderheaderValues.Count];
                if (headerValues != null)
                {
                    _ClaimsNodesGroupHeaderheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, false, true, false, false, false, false);
                    _ClaimsNodesGroupHeaderheaderValues.Clear();
                    _ClaimsNodesGroupHeaderheaderValues = null;
                }
            }
            if (_ClaimsNodesSubheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ClaimsNodesSubheaderValues.Count];
                if (headerValues != null)
                {
                    _ClaimsNodesSubheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, false, CellFormat.Subheader, isMultipleSheet, false, true, false, false, false, false);
                    // The caption count is the field count plus two, which matches the claim map's
                    // indices 0..n+1.
                    _rowClaimsNodesValues = new RowValue[_ClaimsNodesSubheaderValues.Count];
                    _ClaimsNodesSubheaderValues.Clear();
                    _ClaimsNodesSubheaderValues = null;
                }
            }
        }

        /// <summary>
        /// Fills the claim buffer from _items with WriteInClaimRow and saves it. WriteLine calls
        /// this once per record, not once per tag run.
        /// </summary>
        private void WriteClaimRowValue()
        {
            WriteInClaimRow(_items);
            _odsWriter.SaveRow(_rowClaimsNodesValues, false, CellFormat.Subheader, IsMultiSheet, false, true, false, false, false, false);
        }


        /// <summary>
        /// Uses the claims section's scheme, with Id at 0 and ClaimID at 1; fields start at index
        /// 2.
        /// </summary>
        private void ClaimLineHeader(DynamicArray item)
        {
            int clmFieldStart = 2;
            int clmStart = 2;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            _dictClaimLineNodes = new System.Collections.Generic.Dictionary<string, int>();
            _dictClaimLineNodes.Add("Id", 0);
            _dictClaimLineNodes.Add("ClaimID", 1);

            _ClaimLineNodesGroupHeaderheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimLineNodesGroupHeaderheaderValues.Add(new RowValue("Id", 0));
            _ClaimLineNodesGroupHeaderheaderValues.Add(new RowValue("ClaimID", 1));
            _ClaimLineNodesSubheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimLineNodesSubheaderValues.Add(new RowValue("Id", 1));
            _ClaimLineNodesSubheaderValues.Add(new RowValue("ClaimID", 1));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= ClaimLinesNodesFields.Count(); idx++)
            {
                string alias = ClaimLinesNodesFields.Value(idx, 1).StringValue;
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictClaimLineNodes.Add(header1Array[1], clmFieldStart);
                    
                    string colHeader = ClaimLinesNodesFields.Value(idx, 2).StringValue != "" ? ClaimLinesNodesFields.Value(idx, 2).StringValue : header1Array[1];

                    _ClaimLineNodesSubheaderValues.Add(new RowValue(colHeader, 1));
                    clmFieldStart++;
                }
                else if (header1Array.Length == 1)
                {
                    if (header1 != "")
                    {
                        _ClaimLineNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, clmFieldStart - clmStart));
                    }
                    header1 = ClaimLinesNodesFields.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;
                    if (ClaimLinesNodesFields.Value(idx, 2).StringValue != "")
                        lastLookedGroup = ClaimLinesNodesFields.Value(idx, 2).StringValue;
                    clmStart = clmFieldStart;
                }
            }

            if (header1 != "")
            {
                _ClaimLineNodesGroupHeaderheaderValues.Add(new RowValue(lastLookedGroup, clmFieldStart - clmStart));
            }
        }

        /// <summary>
        /// Writes the claim-line group row and caption row with the third section flag set,
        /// allocates the buffer, and drops the lists so later calls do nothing.
        /// </summary>
        private void WriteClaimLineHeader(bool isMultipleSheet)
        {
            if (_ClaimLineNodesGroupHeaderheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ClaimLineNodesGroupHeaderheaderValues.Count];
                if (headerValues != null)
                {
                    _ClaimLineNodesGroupHeaderheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, false, false, true, false, false, false);
                    _ClaimLineNodesGroupHeaderheaderValues.Clear();
                    _ClaimLineNodesGroupHeaderheaderValues = null;
                }
            }
            if (_ClaimLineNodesSubheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ClaimLineNodesSubheaderValues.Count];
                if (headerValues != null)
                {
                    _ClaimLineNodesSubheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, false, CellFormat.Subheader, isMultipleSheet, false, false, true, false, false, false);
                    _rowClaimLineNodesValues = new RowValue[_ClaimLineNodesSubheaderValues.Count];
                    _ClaimLineNodesSubheaderValues.Clear();
                    _ClaimLineNodesSubheaderValues = null;
                }
            }
        }

        /// <summary>
        /// row is passed on to WriteInClaimLineRow. WriteLine passes each value position 1..count
        /// of field 70 in turn, so each call writes one service line.
        /// </summary>
        private void WriteClaimLineRowValue(int row)
        {
            WriteInClaimLineRow(_items,row);
            _odsWriter.SaveRow(_rowClaimLineNodesValues, false, CellFormat.Subheader, IsMultiSheet, false, false, true, false, false, false);
        }

        /// <summary>
        /// Here each group name also takes a column of its own, just before its fields, and the
        /// group's header count includes that column. Example: Adj, Adj\Reason, Adj\Amount gives
        /// Adj→1, Reason→2, Amount→3, the header (Adj, 3) and a four-entry map with Id.
        /// </summary>
        private void ClaimLevelAdjustmentHeader(DynamicArray item)
        {
            int colFieldNum = 1;
            int clmStart = 1;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            _dictClaimLevelAdjustment = new System.Collections.Generic.Dictionary<string, int>();
            _dictClaimLevelAdjustment.Add("Id", 0);
            _ClaimLevelAdjustmentheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimLevelAdjustmentheaderValues.Add(new RowValue("Id", 0));
            _ClaimLevelAdjustmentSubheaderValues = new System.Collections.Generic.List<RowValue>();
            _ClaimLevelAdjustmentSubheaderValues.Add(new RowValue("Id", 1));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= ClaimLevelAdjustment.Count(); idx++)
            {
                string alias = ClaimLevelAdjustment.Value(idx, 1).StringValue;
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictClaimLevelAdjustment.Add(header1Array[1], colFieldNum);

                    string colHeader = ClaimLevelAdjustment.Value(idx, 2).StringValue != "" ? ClaimLevelAdjustment.Value(idx, 2).StringValue : header1Array[1];

                    _ClaimLevelAdjustmentSubheaderValues.Add(new RowValue(colHeader, 1));
                    colFieldNum++;
                }
                else if (header1Array.Length == 1)
                {
                    if (header1 != "")
                    {
                        _ClaimLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
                    }
                    header1 = ClaimLevelAdjustment.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;

                    if (ClaimLevelAdjustment.Value(idx, 2).StringValue != "")
                        lastLookedGroup = ClaimLevelAdjustment.Value(idx, 2).StringValue;

                    clmStart = colFieldNum;
                    // The group name itself goes into the map. A group that repeats, or shares its
                    // name with a field, makes Add throw.
                    _dictClaimLevelAdjustment.Add(header1Array[0], colFieldNum);
                    colFieldNum++;
                }
            }
            if (header1 != "")
            {
                _ClaimLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
            }
        }

        /// <summary>
        /// Uses the claim-level scheme, group columns included, but collects no caption row. This
        /// section therefore gets only its group header row.
        /// </summary>
        private void ProviderLevelAdjustmentHeader(DynamicArray item)
        {
            int colFieldNum = 1;
            int clmStart = 1;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            _dictProviderLevelAdjustment = new System.Collections.Generic.Dictionary<string, int>();
            _dictProviderLevelAdjustment.Add("Id", 0);
            _ProviderLevelAdjustmentheaderValues = new System.Collections.Generic.List<RowValue>();
            _ProviderLevelAdjustmentheaderValues.Add(new RowValue("Id", 0));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= ProviderLevelAdjustment.Count(); idx++)
            {
                string alias = ProviderLevelAdjustment.Value(idx, 1).StringValue;
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictProviderLevelAdjustment.Add(header1Array[1], colFieldNum);

                    string colHeader = ProviderLevelAdjustment.Value(idx, 2).StringValue != "" ? ProviderLevelAdjustment.Value(idx, 2).StringValue : header1Array[1];

                    colFieldNum++;
                }
                else if (header1Array.Length == 1)
                {
                    if (header1 != "")
                    {
                        _ProviderLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
                    }
                    header1 = ProviderLevelAdjustment.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;

                    if (ProviderLevelAdjustment.Value(idx, 2).StringValue != "")
                        lastLookedGroup = ProviderLevelAdjustment.Value(idx, 2).StringValue;

                    clmStart = colFieldNum;
                    // The group column is mapped by its raw name from the first column, not by the
                    // caption from the second.
                    _dictProviderLevelAdjustment.Add(header1Array[0], colFieldNum);
                    colFieldNum++;
                }
            }
            if (header1 != "")
            {
                _ProviderLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
            }
        }

        /// <summary>
        /// Uses the provider-level scheme. The map feeds WriteInLineLevelAdjustmentCell, so names
        /// such as LineID or AdjustmentAmount are filled only when they appear in
        /// LineLevelAdjustment.
        /// </summary>
        private void LineLevelAdjustmentHeader(DynamicArray item)
        {
            int colFieldNum = 1;
            int clmStart = 1;
            float defaultWidth = (float).08;
            System.Collections.Generic.Dictionary<string, float> widthCol = ColumnWidth(defaultWidth);
            _dictLineLevelAdjustment = new System.Collections.Generic.Dictionary<string, int>();
            _dictLineLevelAdjustment.Add("Id", 0);
            _LineLevelAdjustmentheaderValues = new System.Collections.Generic.List<RowValue>();
            _LineLevelAdjustmentheaderValues.Add(new RowValue("Id", 0));
            string header1 = "";
            string lastLookedGroup = "";
            for (int idx = 1; idx <= LineLevelAdjustment.Count(); idx++)
            {
                string alias = LineLevelAdjustment.Value(idx, 1).StringValue;
                string[] header1Array = alias.Split(new string[] { "\\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (header1Array.Length > 1)
                {
                    _dictLineLevelAdjustment.Add(header1Array[1], colFieldNum);

                    string colHeader = LineLevelAdjustment.Value(idx, 2).StringValue != "" ? LineLevelAdjustment.Value(idx, 2).StringValue : header1Array[1];

                    colFieldNum++;
                }
                else if (header1Array.Length == 1)
                {
                    if (header1 != "")
                    {
                        _LineLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
                    }
                    header1 = LineLevelAdjustment.Value(idx, 1).StringValue;
                    lastLookedGroup = header1;

                    if (LineLevelAdjustment.Value(idx, 2).StringValue != "")
                        lastLookedGroup = LineLevelAdjustment.Value(idx, 2).StringValue;

                    clmStart = colFieldNum;
                    _dictLineLevelAdjustment.Add(header1Array[0], colFieldNum);
                    colFieldNum++;
                }
            }
            if (header1 != "")
            {
                _LineLevelAdjustmentheaderValues.Add(new RowValue(lastLookedGroup, colFieldNum - clmStart));
            }
        }

        /// <summary>
        /// Writes only the group row, since this section has no caption row, then allocates the
        /// buffer and drops the list.
        /// </summary>
        private void WriteProviderLevelAdjustmentHeader(bool isMultipleSheet)
        {
            if (_ProviderLevelAdjustmentheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ProviderLevelAdjustmentheaderValues.Count];
                if (headerValues != null)
                {
                    _ProviderLevelAdjustmentheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, false, false, false, false, true, false);
                    // The row buffer is sized to the column map count, which holds one entry per
                    // column: Id, each group and each field.
                    _rowProviderLevelAdjustmentNodesValues = new RowValue[_dictProviderLevelAdjustment.Count];

                    _ProviderLevelAdjustmentheaderValues.Clear();
                    _ProviderLevelAdjustmentheaderValues = null;
                }
            }
        }

        /// <summary>
        /// Writes one row per adjustment reason in _items. Field 90 holds one value per provider
        /// entry. Fields 91 to 93 hold the matching date, reasons and amounts at the same value
        /// position. Within one value, reasons and amounts are subvalues paired by position.
        /// Example: two values whose field-92 entries hold 2 and 1 subvalues give three rows.
        /// </summary>
        private void WriteProviderLevelAdjustmentRowValue()
        {
            // With no provider entries in field 90, this record writes no rows.
            if (_items.Field(90).StringValue == "")
                return;
            // The loop runs over field 90's value count. The check below skips any position that
            // one of the four split arrays lacks.
            int vmCount = _items.Field(90).count;
            string[] prvIds = _items.Field(90).StringValue.Split(Unidata.VM[0]);
            string[] prvFD = _items.Field(91).StringValue.Split(Unidata.VM[0]);

            string[] pr01 = _items.Field(92).StringValue.Split(Unidata.VM[0]);
            string[] pr03 = _items.Field(93).StringValue.Split(Unidata.VM[0]);
            for (int i = 0; i < vmCount; i++)
            {
                if (prvIds.Length > i && prvFD.Length > i && pr01.Length > i && pr03.Length > i)
                {
                    string exceptionUniqueId = prvIds[i];
                    string fiscalPeriodDate = StringFunc.DateFormat(prvFD[i], "D8");
                    // Reasons and amounts both split on the subvalue mark, so reason j is paired
                    // with amount j.
                    string[] ocReasons = pr01[i].Split(Unidata.SVM[0]);
                    string[] lqAmts = pr03[i].Split(Unidata.SVM[0]);
                    for (int j = 0, limit2 = ocReasons.Length; j < limit2; j++)
                    {
                        // Id and PaymentID come from ClaimNo and PaymentIdentificationId, which
                        // WriteLine advances once per record before calling here.
                        WriteInProviderLevelAdjustmentCell("Id", "Claim - " + Convert.ToString(ClaimNo));
                        WriteInProviderLevelAdjustmentCell("PaymentID", Convert.ToString(PaymentIdentificationId));
                        WriteInProviderLevelAdjustmentCell("ProviderID", exceptionUniqueId);
                        WriteInProviderLevelAdjustmentCell("FiscalPeriodDate", fiscalPeriodDate);
                        // Each reason splits on the text mark. The first part is the code, shown
                        // with its description from Dictionaries835.AdjustmentReason; a second
                        // part, when present, is the identifier.
                        string[] ocReasonFields = ocReasons[j].Split(Unidata.TM[0]);
                        if (ocReasonFields.Length > 0)
                            WriteInProviderLevelAdjustmentCell("AdjustmentReason", ocReasonFields[0] + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, ocReasonFields[0]));
                        // Without a second part, the AdjustmentIdentifier slot is not written for
                        // this row and keeps whatever the buffer last held.
                        if (ocReasonFields.Length > 1)
                            WriteInProviderLevelAdjustmentCell("AdjustmentIdentifier", ocReasonFields[1]);

                        // MR2 descales the stored integer by two decimal places, so 12345 becomes
                        // 123.45.
                        WriteInProviderLevelAdjustmentCell("AdjustmentAmount", DynamicArray.OconvStr(lqAmts[j], "MR2"));

                        // One save per reason, each from the same reused buffer.
                        _odsWriter.SaveRow(_rowProviderLevelAdjustmentNodesValues, false, CellFormat.Subheader, IsMultiSheet, false, false, false, false, true, false);

                    }
                }
            }
        }

        /// <summary>
        /// Writes one row per value of field 35 in _items, passing each 1-based position to
        /// WriteInClaimLevelAdjustmentRow. An empty field 35 writes nothing.
        /// </summary>
        private void WriteClaimLevelAdjustmentRowValue()
        {
            if (_items.Field(35).StringValue == "")
                return;
            for (int j = 1, limit = _items.Field(35).count; j <= limit; j++)
            {
                // Advanced before each row. WriteLine resets it only before this section, so it
                // keeps counting across records.
                ClaimLevelAdjustmentId++;
                WriteInClaimLevelAdjustmentRow(_items, j);
                _odsWriter.SaveRow(_rowClaimLevelAdjustmentNodesValues, false, CellFormat.Subheader, IsMultiSheet, false, false, false, true, false, false);
            }
        }



        /// <summary>
        /// Writes only the group row for claim-level adjustments, with the fourth section flag set.
        /// </summary>
        private void WriteClaimLevelAdjustmentHeader(bool isMultipleSheet)
        {
            if (_ClaimLevelAdjustmentheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_ClaimLevelAdjustmentheaderValues.Count];
                if (headerValues != null)
                {
                    _ClaimLevelAdjustmentheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, false, false, false, true, false, false);
                    // Sized from the map rather than a caption list, because group names take
                    // columns too.
                    _rowClaimLevelAdjustmentNodesValues = new RowValue[_dictClaimLevelAdjustment.Count];

                    _ClaimLevelAdjustmentheaderValues.Clear();
                    _ClaimLevelAdjustmentheaderValues = null;
                }
            }
        }
        /// <summary>
        /// Writes only the group row for line-level adjustments, with the last section flag set,
        /// and allocates the buffer from the map.
        /// </summary>
        private void WriteLineLevelAdjustmentHeader(bool isMultipleSheet)
        {
            if (_LineLevelAdjustmentheaderValues != null)
            {
                RowValue[] headerValues = new RowValue[_LineLevelAdjustmentheaderValues.Count];
                if (headerValues != null)
                {
                    _LineLevelAdjustmentheaderValues.CopyTo(headerValues);
                    _odsWriter.SaveRow(headerValues, true, CellFormat.Header, isMultipleSheet, false, false, false, false, false, true);
                    _rowLineLevelAdjustmentNodesValues = new RowValue[_dictLineLevelAdjustment.Count];

                    _LineLevelAdjustmentheaderValues.Clear();
                    _LineLevelAdjustmentheaderValues = null;
                }
            }
        }

        /// <summary>
        /// Field 70's value count gives the number of service lines in _items. For line j, value j
        /// of field 73 lists its adjustment groups as subvalues, and fields 74 to 76 give the
        /// reason, amount and quantity at the same subvalue position k. Each subvalue becomes one
        /// row.
        /// </summary>
        private void WriteLineLevelAdjustmentRowValue()
        {
            for (int j = 1, limit = _items.Field(70).count; j <= limit; j++)
            {
                // Advanced for every line, including lines skipped below, so it stays in step with
                // ClaimLineId. The claim-line pass also advances that once per value of field 70,
                // in the same record order.
                LineId++;
                // A line with no adjustment groups adds no rows.
                if (_items.Value(73, j).StringValue == "")
                    continue;

                for (int k = 1, limit2 = _items.Value(73, j).count; k <= limit2; k++)
                {
                    // Numbers rows across all records; WriteLine resets it to 0 only before this
                    // section.
                    LineLevelId++;
                    WriteInLineLevelAdjustmentCell("Id", Convert.ToString(LineLevelId));
                    WriteInLineLevelAdjustmentCell("LineID", Convert.ToString(LineId));
                    // The group is shown only as its Dictionaries835.AdjustmentReasonGroup entry,
                    // while the reason below is shown as code, dash and description.
                    WriteInLineLevelAdjustmentCell("AdjustmentGroup", DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, _items.SubValue(73, j, k).StringValue));
                    WriteInLineLevelAdjustmentCell("AdjustmentReason", _items.SubValue(74, j, k).StringValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, _items.SubValue(74, j, k).StringValue));
                    // Same MR2 conversion as elsewhere, applied to field 75, value j, subvalue k
                    // of the record.
                    WriteInLineLevelAdjustmentCell("AdjustmentAmount", _items.Oconv("MR2", 75, j, k));
                    WriteInLineLevelAdjustmentCell("AdjustmentQty", _items.SubValue(76, j, k).StringValue);
                    _odsWriter.SaveRow(_rowLineLevelAdjustmentNodesValues, false, CellFormat.Subheader, IsMultiSheet, false, false, false, false, false, true);
                }
            }
        }

        /// <summary>
        /// Does nothing; the ODS content reaches disk only through Save.
        /// </summary>
        public override void Close()
        {
        }

        /// <summary>
        /// When the RecordsOnlyInLog registry setting is true, the file is started without asking.
        /// Otherwise it starts only if the user answers Yes.
        /// </summary>
        public override void Open(string excelFileName)
        {
            if(!Registry835.GetRegistryWrapper().BooleanValue("RecordsOnlyInLog"))
            {
                if (
                    HIPAAMessageBox.ShowConfirmation(
                        "Do you want to see the Excel Spread sheet now?", "Excel file",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }
            Process.Start(excelFileName);
        }

        /// <summary>
        /// Stores the short name with a record count of "1" in the writer, then writes the file.
        /// Any failure except a thread abort is logged and reported as false.
        /// </summary>
        public override bool Save(string shortFileName, string excelFileName)
        {
            _odsWriter.SaveFileNameAndRecordCount(shortFileName, "1");
            try
            {
                _odsWriter.SaveOdsFile(excelFileName);
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception)
            {
                Log835.GetLog().ErrorMessage("Error: Can not save the ODS File.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the whole workbook from lstitem in many passes. Each section gets a title, header
        /// rows written once, data rows and two blank rows. Consecutive records sharing value 2 of
        /// field 3 form one payment. Passes guarded by lastTag act only on each run's first record,
        /// while claim, line and adjustment rows come from every record. Only the previous record
        /// is compared, so a tag that returns after another tag starts a new run.
        /// </summary>
        public override void WriteLine(System.Collections.Generic.List<DynamicArray> lstitem)
        {
            // Counts runs or records within a pass and is reset to 0 before each pass.
            RowNumer = 0;
            string lastTag = string.Empty;
            string lastName = string.Empty;

            // A one-cell row reused as every section title; its Value is replaced before each
            // title save.
            RowValue[] rows = new RowValue[1];
            rows[0].Value = "Claim Payment";

            // Two leading blank rows with every flag clear.
            _odsWriter.AddBlankRow(false, false, false, false, false, false, false);
            _odsWriter.AddBlankRow(false, false, false, false, false, false, false);
            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    // Runs on every tag change and rebuilds all six layouts and header lists each
                    // time.
                    ClaimPaymentHeader(item);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            // The payment title is saved after the layouts exist and before the payment header
            // rows.
            _odsWriter.SaveRow(rows, true, CellFormat.Header, IsMultiSheet, true, false, false, false, false, false);

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WritePaymentHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }

            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    // One payment row per run of records sharing the tag, built from the run's
                    // first record.
                    WritePaymentRowValue();
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
                
            }

            // Blank rows ahead of the Paid Claims title. The set flag sits one slot past the
            // payment slot, in the order the six section flags follow elsewhere.
            _odsWriter.AddBlankRow(IsMultiSheet, false, true, false, false, false, false);
            _odsWriter.AddBlankRow(IsMultiSheet, false, true, false, false, false, false);
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            rows[0].Value = "Paid Claims";
            _odsWriter.SaveRow(rows, true, CellFormat.Header, IsMultiSheet, false, true, false, false, false, false);
            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WriteClaimHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }

            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            // Reset here, then advanced once per record rather than once per tag run. ClaimNo is
            // not reset before this pass, so it continues from its value on entry.
            PaymentIdentificationId = 0;

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                }
                PaymentIdentificationId = PaymentIdentificationId + 1;
                ClaimNo = ClaimNo + 1;
                _items = item;
                // Every record writes one claim row, unlike the payment pass.
                WriteClaimRowValue();

                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;

            }

            _odsWriter.AddBlankRow(IsMultiSheet, false, false, true, false, false, false);
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, true, false, false, false);

            //claim Line
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            rows[0].Value = "Claim Line";
            _odsWriter.SaveRow(rows, false, CellFormat.Header, IsMultiSheet, false, false, true, false, false, false);

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WriteClaimLineHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;

            ClaimNo = 0;
            // Both restart at 0, so claim-line numbering begins at 1. ClaimLineId then advances
            // once per value of field 70 across all records.
            ClaimLineId = 0;

            foreach (DynamicArray item in lstitem)
            {
                RowNumer = RowNumer + 1;
                ClaimNo = ClaimNo + 1;
                // Field 70's value count is this record's number of service lines; a record with
                // none writes no claim-line rows.
                for (int count = 1; count <= item.Field(70).count; count++)
                {
                    ClaimLineId = ClaimLineId + 1;
                    _items = item;

                    WriteClaimLineRowValue(count);
                }

                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }


            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, true, false, false);
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, true, false, false);


            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            rows[0].Value = "Claim Level Adjustment";
            _odsWriter.SaveRow(rows, false, CellFormat.Header, IsMultiSheet, false, false, false, true, false, false);

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WriteClaimLevelAdjustmentHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            ClaimNo = 0;
            // ClaimNo and ClaimLevelAdjustmentId restart before this section's rows and are
            // advanced per record and per row respectively.
            ClaimLevelAdjustmentId = 0;
            foreach (DynamicArray item in lstitem)
            {
                RowNumer = RowNumer + 1;
                ClaimNo = ClaimNo + 1;
                _items = item;

                WriteClaimLevelAdjustmentRowValue();

                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }

            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, true, false);
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, true, false);
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            rows[0].Value = "Provider Level Adjustment";
            _odsWriter.SaveRow(rows, false, CellFormat.Header, IsMultiSheet, false, false, false, false, true, false);

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WriteProviderLevelAdjustmentHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            ClaimNo = 0;
            // Both restart, then advance once per record, feeding the Id and PaymentID cells of
            // the provider-level rows.
            PaymentIdentificationId = 0;

            foreach (DynamicArray item in lstitem)
            {
                RowNumer = RowNumer + 1;
                ClaimNo = ClaimNo + 1;
                PaymentIdentificationId = PaymentIdentificationId + 1;
                _items = item;

                WriteProviderLevelAdjustmentRowValue();

                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }


            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, false, true);
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, false, true);
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            rows[0].Value = "Line Level Adjustment";
            _odsWriter.SaveRow(rows, false, CellFormat.Header, IsMultiSheet, false, false, false, false, false, true);

            foreach (DynamicArray item in lstitem)
            {
                if (lastTag != item.Value(3, 2).StringValue)
                {
                    RowNumer = RowNumer + 1;
                    _items = item;
                    WriteLineLevelAdjustmentHeader(IsMultiSheet);
                }
                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            lastTag = string.Empty;
            lastName = string.Empty;
            RowNumer = 0;
            ClaimNo = 0;
            LineLevelId = 0;
            // LineId restarts here to match ClaimLineId's numbering from the claim-line pass,
            // since both advance per value of field 70 in the same order.
            LineId = 0;
            foreach (DynamicArray item in lstitem)
            {
                RowNumer = RowNumer + 1;
                ClaimNo = ClaimNo + 1;
                _items = item;

                WriteLineLevelAdjustmentRowValue();

                lastTag = item.Value(3, 2).StringValue;
                lastName = item.Value(5, 2).StringValue;
            }
            // Two closing blank rows with every section flag clear.
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, false, false);
            _odsWriter.AddBlankRow(IsMultiSheet, false, false, false, false, false, false);
        }

        /// <summary>
        /// Names missing from the payment map are ignored, so callers can offer cells for columns
        /// the configured field list leaves out. The map gives the buffer index.
        /// </summary>
        protected override void WriteInPaymentCell(string columnName, string value)
        {
            if (!_dictPaymentNodes.ContainsKey(columnName)) return;
            _rowPaymentNodesValues[_dictPaymentNodes[columnName]].Value = value;
        }

        /// <summary>
        /// Same lookup for the claims buffer. Id and PaymentId are always mapped, at 0 and 1.
        /// </summary>
        protected override void WriteInClaimCell(string columnName, string value)
        {
            if (!_dictClaimNodes.ContainsKey(columnName)) return;
            _rowClaimsNodesValues[_dictClaimNodes[columnName]].Value = value;
        }

        /// <summary>
        /// Same lookup for the claim-line buffer. Id and ClaimID are always mapped, at 0 and 1.
        /// </summary>
        protected override void WriteInClaimLineCell(string columnName, string value)
        {
            if (!_dictClaimLineNodes.ContainsKey(columnName)) return;
            _rowClaimLineNodesValues[_dictClaimLineNodes[columnName]].Value = value;
        }

        /// <summary>
        /// Same lookup for the claim-level buffer, where group names are valid column names too.
        /// </summary>
        protected override void WriteInClaimLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictClaimLevelAdjustment.ContainsKey(columnName)) return;
            _rowClaimLevelAdjustmentNodesValues[_dictClaimLevelAdjustment[columnName]].Value = value;
        }
        /// <summary>
        /// Same lookup for the provider-level buffer. Only "Id" is mapped in every case; other
        /// names such as PaymentID must come from the configured list.
        /// </summary>
        protected override void WriteInProviderLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictProviderLevelAdjustment.ContainsKey(columnName)) return;
            _rowProviderLevelAdjustmentNodesValues[_dictProviderLevelAdjustment[columnName]].Value = value;
        }
        /// <summary>
        /// Same lookup for the line-level buffer. An unmapped name leaves the row unchanged rather
        /// than failing.
        /// </summary>
        protected override void WriteInLineLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictLineLevelAdjustment.ContainsKey(columnName)) return;
            _rowLineLevelAdjustmentNodesValues[_dictLineLevelAdjustment[columnName]].Value = value;
        }
    }
}
