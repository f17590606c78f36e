/*
 * Turns a list of 835 claim payment records, each a DynamicArray, into one CSV text with six
 * titled sections: claim payments, paid claims, claim lines, claim level adjustments, provider
 * level adjustments and line level adjustments. WriteLine builds every section in that order into
 * one shared StringBuilder, Save writes that text to disk, and Open can then launch the file once
 * the user confirms. Each section starts with a header row built from an inherited field table,
 * and each column goes into a name dictionary and into an ordered list of CsvMappingClass cells. A
 * data row is made by filling those cells through the WriteIn...Cell overrides and printing the
 * list in order, so the values line up with the header. Counters such as RowNumer, ClaimNo and the
 * various Id fields are shared state: several are reset before a section and advanced per record,
 * line or adjustment.
 */
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HIPAAClaimPaymentMaster.Classes
{
    /// <summary>
    /// One CSV cell of the row currently being built. A section keeps a list of these in header
    /// order, and each data row overwrites the values before the list is printed.
    /// </summary>
    public class CsvMappingClass
    {
        #region
        /// <summary>
        /// Column name taken from the header. The WriteIn...Cell methods find the cell by an exact,
        /// case-sensitive == comparison with this key.
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// Text printed for this column in the current row. Commas in it become spaces when it is
        /// printed.
        /// </summary>
        public string Value { get; set; }
        #endregion
    }

    /// <summary>
    /// Spreadsheet835 output that builds plain comma-separated text instead of a workbook. Its
    /// cells are kept as ordered lists of key/value pairs, one list per section.
    /// </summary>
    public class Csv835 : Spreadsheet835
    {
      
        #region Privates attributes

        /// <summary>
        /// Record currently being written. It is set before each row-writing call so that the
        /// WriteInProviderLevelAdjustmentRowValue and WriteInLineLevelAdjustmentRowValue helpers,
        /// which take no arguments, read the right record.
        /// </summary>
        private DynamicArray _items;
        /// <summary>
        /// Holds the whole CSV output across all sections until Save writes it to disk. If Save
        /// runs before WriteLine, the file holds only the two line breaks that Save adds.
        /// </summary>
        StringBuilder sb;
        /// <summary>
        /// Ordered cells per section. The order of entries is the column order of that section's
        /// header and rows, so header-building loops must add entries in the same order they print
        /// names.
        /// </summary>
        public List<CsvMappingClass> lstPaymentNode;
        public List<CsvMappingClass> lstClaimNode;
        public List<CsvMappingClass> lstClaimLineNode;
        public List<CsvMappingClass> lstClaimLevelAdjustment;
        public List<CsvMappingClass> lstProviderLevelAdjustment;
        public List<CsvMappingClass> lstLineLevelAdjustment;
        #endregion

        /// <summary>
        /// Initialize a new instance of the <see cref="T:HIPAAClaimPaymentMaster.Classes.Csv835"></see>
        /// class.
        /// </summary>
        public Csv835()
        {
            // All buffers start empty. Columns are added only while WriteLine builds the headers.
            sb = new StringBuilder();
            lstPaymentNode = new List<CsvMappingClass>();
            lstClaimNode = new List<CsvMappingClass>();
            lstClaimLineNode = new List<CsvMappingClass>();
            lstClaimLevelAdjustment = new List<CsvMappingClass>();
            lstProviderLevelAdjustment = new List<CsvMappingClass>();
            lstLineLevelAdjustment = new List<CsvMappingClass>();
        }

        /// <summary>
        /// Nothing to release: the text is held in memory until Save, which still calls Close from
        /// its finally block.
        /// </summary>
        public override void Close()
        {
           
        }

   

        /// <summary>
        /// Opens the specified file name.
        /// If the user wanted then display the excel
        /// </summary>
        /// <param name="excelFileName">Name of the excel file.</param>
        public override void Open(string excelFileName)
        {
           
                // The && means the question is asked only when the RecordsOnlyInLog registry flag
                // is false. A No answer then returns without opening anything, while a true flag
                // skips the prompt and opens the file directly.
                if (!Registry835.GetRegistryWrapper().BooleanValue("RecordsOnlyInLog") && HIPAAMessageBox.ShowConfirmation(@"Do you want to see the Excel Spread sheet now?", "Excel file", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                // The file name itself is given to Process.Start as the program to run, so what
                // opens it depends on the system's handling of that file type.
                var proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = excelFileName;
                proc.Start();
          
           
            
        }

        /// <summary>
        /// Writes the collected CSV text to the specified file, overwriting it if it exists.
        /// </summary>
        /// <param name="excelFileName">Name of the excel file.</param>
        /// <returns>True when the file was written, otherwise false.</returns>
        public override bool Save(string shortFileName, string excelFileName)
        {
            // Two line breaks are added to the buffer before writing, and File.WriteAllText
            // replaces any existing file with the full buffer.
            try
            {                
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                File.WriteAllText(excelFileName, sb.ToString());
            }
            catch(Exception ex)
            {
                // Any write failure, such as a bad path or a locked file, is reported only as
                // false; the exception is dropped.
                return false;
            }
            finally
            {
                Close();
            }
            return true;

        }
        /// <summary>
        /// Entry point for the whole export: every section is built from the same record list in
        /// one pass of ClaimPaymentHeader.
        /// </summary>
        public override void WriteLine(  List<DynamicArray> lstitem)
        {
            ClaimPaymentHeader(lstitem);

           

        }

        /// <summary>
        /// Builds all six sections in fixed order. For each section it writes a title line and then
        /// a header row from a field table, whose column 1 entries are split on a backslash to get
        /// the column name. It then writes one row per record, line or adjustment. The record field
        /// numbers used for grouping and counting (3, 5, 35, 70, 73, 90–93) are read directly from
        /// each DynamicArray.
        /// </summary>
        private void ClaimPaymentHeader( List<DynamicArray> lstitem)
        {
            // RowNumer counts distinct payments in this section. It starts from zero here and is
            // reset again before each later section.
            RowNumer = 0;
         
            var PatientMRN = string.Empty;
            var ClaimMatchId = string.Empty;
            // Without payment header fields nothing at all is added to the buffer, so no section
            // is written, not even the later ones.
            if(PaymentNodesFields == null || PaymentNodesFields.Count() == 0)
            {
                return;
            }
           //Payment

                sb.Append(Environment.NewLine);
                sb.Append("Claim Payment");
                sb.Append(Environment.NewLine);
                int iRow = 1;
            
                var dictonaryWidth = Spreadsheet835.ColumnWidth();
                _dictPaymentNodes = new Dictionary<string, int>();
                // Id is always column 0 of the payment header. A header field whose name part is
                // also "Id" would make Dictionary.Add throw, as would any repeated name.
                _dictPaymentNodes.Add("Id", 0);
            lstPaymentNode.Add(new CsvMappingClass { key = "Id", Value = string.Empty });
                sb.Append("Id,");
                for (int iCol = 1; iCol <= PaymentNodesFields.Count(); iCol++)
                {
                    // The split yields at most two parts and drops empty ones. For example "A\B"
                    // gives ["A","B"] and column "B"; "A\B\C" gives ["A","B\C"]; "X" and "\B" each
                    // give one part, so they add no payment column.
                    var itemHedder = PaymentNodesFields.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (itemHedder.Length > 1)
                    {
                        _dictPaymentNodes.Add(itemHedder[1], iRow);
                       
                        var width = 5;
                        if (dictonaryWidth.ContainsKey(itemHedder[1]))
                            width = (int)dictonaryWidth[itemHedder[1]];
                        var sText = PaymentNodesFields.Value(iCol, 2).StringValue == string.Empty
                            ? itemHedder[1]
                            : PaymentNodesFields.Value(iCol, 2).StringValue;
                       
                        // Only the part after the first backslash is printed as the header name,
                        // and it is not escaped, unlike row values.
                        sb.Append(itemHedder[1]).Append(",");
                      
                        // The cell is added in the same step that prints the header name, which
                        // keeps the row columns aligned with the header.
                        lstPaymentNode.Add(new CsvMappingClass { key=itemHedder[1], Value=string.Empty });

                        iRow++;
                    }
                    else
                    {
                        var len = itemHedder.Length;
                    }
                }
                sb.Append(Environment.NewLine);
                // Records are grouped by the second value of field 3. A payment row is written
                // only when that value differs from the previous record's. For example, values A,
                // A, B give two payment rows, with RowNumer 1 and 2.
                foreach (var item in lstitem)
                {
                    if (ClaimMatchId != item.Value(3, 2).StringValue)
                    {
                        RowNumer++;
                        _items = item;
                        WriteInPaymentRow(_items);
                        foreach (var payment in lstPaymentNode)
                        {
                            // Each value is followed by a comma, so every row ends with a trailing
                            // comma, as the header does. Commas inside values become spaces
                            // because the text is not quoted.
                            sb.Append(payment.Value.Replace(",", " ")).Append(",");                            
                        }
                        sb.Append(Environment.NewLine);

                    }
                    // Updated after the comparison, so the next record is compared with this one.
                    // PatientMRN is tracked here too.
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;
                }

            //claim
            sb.Append(Environment.NewLine);
                sb.Append("Paid Claim");
                sb.Append(Environment.NewLine);
                var iclaimRow = 1;
                _dictClaimNodes = new Dictionary<string, int>();
                _dictClaimNodes.Add("Id", 0);
                // PaymentId is fixed at index 1. The first header field also gets index 1 from
                // iclaimRow, but the WriteIn...Cell methods below look only at the keys, not the
                // stored numbers.
                _dictClaimNodes.Add("PaymentId", 1);

                sb.Append("Id,");
            sb.Append("PaymentId,");

            dictonaryWidth = Spreadsheet835.ColumnWidth();
            lstClaimNode.Add(new CsvMappingClass { key = "Id", Value = string.Empty });
            lstClaimNode.Add(new CsvMappingClass { key = "PaymentId", Value = string.Empty });
            // Same header rule as the payment section: only names with two parts become claim
            // columns.
            for (int iCol = 1; iCol <= ClaimNodesFields.Count(); iCol++)
                {
                    var itemHedder = ClaimNodesFields.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (itemHedder.Length > 1)
                {
                    _dictClaimNodes.Add(itemHedder[1], iclaimRow);
                   
                        var width = 5;
                        if (dictonaryWidth.ContainsKey(itemHedder[1]))
                            width = (int)dictonaryWidth[itemHedder[1]];
                        var sText = ClaimNodesFields.Value(iCol, 2).StringValue == string.Empty
                            ? itemHedder[1]
                            : ClaimNodesFields.Value(iCol, 2).StringValue;
                       
                        sb.Append(itemHedder[1]).Append(",");
                     
                        lstClaimNode.Add(new CsvMappingClass { key = itemHedder[1], Value = string.Empty });
                        iclaimRow++;
                    }
                    else
                    {
                        var len = itemHedder.Length;
                    }
                }
                sb.Append(Environment.NewLine);
                // ClaimMatchId is cleared so the first record of the claim section always counts
                // as a new payment.
                ClaimMatchId = string.Empty;
                PatientMRN = string.Empty;
                RowNumer = 0;
                PaymentIdentificationId = 0;
                foreach (var item in lstitem)
                {

                    // Unlike the payment section, every record gives a claim row. RowNumer changes
                    // only when the field 3 value changes, while PaymentIdentificationId rises on
                    // every record. For values A, A, B: RowNumer is 1, 1, 2 and
                    // PaymentIdentificationId is 1, 2, 3.
                    if (ClaimMatchId != item.Value(3, 2).StringValue)
                    {
                        RowNumer++;                       
                    }
                    ClaimNo++;
                    PaymentIdentificationId++;
                    _items = item;
                    // The cells are reused for every claim, so a value that this claim lacks must
                    // not stay from the claim before.
                    lstClaimNode.ForEach(node => node.Value = string.Empty);
                    // In this class, cell values in lstClaimNode are set only by WriteInClaimCell.
                    // A column name that is not in the header is ignored.
                    WriteInClaimRow(_items);
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;

                    foreach (var claim in lstClaimNode)
                    {
                        sb.Append(claim.Value.Replace(",", " ")).Append(",");
                    }
                    sb.Append(Environment.NewLine);
                  
                }

            //claim line
            sb.Append(Environment.NewLine);
                sb.Append("Claim Line");
                sb.Append(Environment.NewLine);
                // Header fields are numbered from 2 because Id and ClaimID take indexes 0 and 1.
                var iClaimLineRow = 2;
                _dictClaimLineNodes = new Dictionary<string, int>();
                dictonaryWidth = Spreadsheet835.ColumnWidth();

                sb.Append("Id,");
                sb.Append("ClaimID,");
            _dictClaimLineNodes.Add("Id", 0);
            _dictClaimLineNodes.Add("ClaimID", 1);
            lstClaimLineNode.Add(new CsvMappingClass { key = "Id", Value = string.Empty  });
            lstClaimLineNode.Add(new CsvMappingClass { key = "ClaimID", Value = string.Empty });
            for (int iCol = 1; iCol <= ClaimLinesNodesFields.Count(); iCol++)
            {
                var itemHedder = ClaimLinesNodesFields.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (itemHedder.Length > 1)
                {
                    _dictClaimLineNodes.Add(itemHedder[1], iClaimLineRow);

                    var width = 5;
                    if (dictonaryWidth.ContainsKey(itemHedder[1]))
                        width = (int)dictonaryWidth[itemHedder[1]];
                    var sText = ClaimLinesNodesFields.Value(iCol, 2).StringValue == string.Empty
                        ? itemHedder[1]
                        : ClaimLinesNodesFields.Value(iCol, 2).StringValue;
                   
                    sb.Append(itemHedder[1]).Append(",");
                   
                    lstClaimLineNode.Add(new CsvMappingClass { key = itemHedder[1], Value = string.Empty });
                    iClaimLineRow++;
                }
                else
                {
                    var len = itemHedder.Length;
                }
            }
            sb.Append(Environment.NewLine);
            ClaimMatchId = string.Empty;
                PatientMRN = string.Empty;
                RowNumer = 0;
                ClaimNo = 0;
                ClaimLineId = 0;
                foreach (var item in lstitem)
                {

                    RowNumer++;
                    ClaimNo++;
                    // Writes one row per value of field 70 in the record. A record whose field 70
                    // count is zero gives no claim line rows but still advances ClaimNo.
                    for (int lines = 1; lines <= item.Field(70).count; lines++)
                    {
                        // ClaimLineId runs across all records, not per claim. For example, records
                        // with 2 and 3 lines give ids 1–5.
                        ClaimLineId++;
                        _items = item;
                        lstClaimLineNode.ForEach(node => node.Value = string.Empty);
                        WriteInClaimLineRow(_items, lines);
                        foreach (var line in lstClaimLineNode)
                        {
                            sb.Append(line.Value.Replace(",", " ")).Append(",");
                        }
                        sb.Append(Environment.NewLine);
                    }
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;
                }

            //claim level adjustment
            sb.Append(Environment.NewLine);
                sb.Append("Claim Level Adjustment");
                sb.Append(Environment.NewLine);
                var iClaimLevelAdjustmentRow = 1;
                _dictClaimLevelAdjustment = new Dictionary<string, int>();
                dictonaryWidth = Spreadsheet835.ColumnWidth();
                sb.Append("Id,");
                _dictClaimLevelAdjustment.Add("Id", 0);
               lstClaimLevelAdjustment.Add(new CsvMappingClass { key = "Id", Value = string.Empty });
            // Unlike the earlier sections, a one-part header such as "X" also becomes a column
            // here, under its whole name.
            for (int iCol = 1; iCol <= ClaimLevelAdjustment.Count(); iCol++)
                {
                    var itemHedder = ClaimLevelAdjustment.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (itemHedder.Length > 1)
                    {
                        _dictClaimLevelAdjustment.Add(itemHedder[1], iClaimLevelAdjustmentRow);

                        var width = 5;
                        if (dictonaryWidth.ContainsKey(itemHedder[1]))
                            width = (int)dictonaryWidth[itemHedder[1]];
                        var sText = ClaimLevelAdjustment.Value(iCol, 2).StringValue == string.Empty
                            ? itemHedder[1]
                            : ClaimLevelAdjustment.Value(iCol, 2).StringValue;
                        
                        sb.Append(itemHedder[1]).Append(",");
                        lstClaimLevelAdjustment.Add(new CsvMappingClass { key = itemHedder[1], Value = string.Empty });
                        iClaimLevelAdjustmentRow++;
                    }
                    else if (itemHedder.Length == 1)
                    {
                        _dictClaimLevelAdjustment.Add(itemHedder[0], iClaimLevelAdjustmentRow);

                        sb.Append(itemHedder[0]).Append(",");
                        lstClaimLevelAdjustment.Add(new CsvMappingClass { key = itemHedder[0], Value = string.Empty});

                        iClaimLevelAdjustmentRow++;
                    }
                }
                sb.Append(Environment.NewLine);
                ClaimMatchId = string.Empty;
                PatientMRN = string.Empty;
                RowNumer = 0;
                ClaimNo = 0;
                ClaimLevelAdjustmentId = 0;
                foreach (var item in lstitem)
                {  

                    RowNumer++;
                    ClaimNo++;

                    _items = item;
                    // Records with an empty field 35 give no claim-level adjustment rows but still
                    // advance RowNumer and ClaimNo. Otherwise one row is written per value in
                    // field 35.
                    if (_items.Field(35).StringValue != string.Empty)
                    {
                        for (int iclaimAdj = 1; iclaimAdj <= _items.Field(35).count; iclaimAdj++)
                        {
                            // ClaimLevelAdjustmentId runs across all records, so the adjustment
                            // ids are unique in the section.
                            ClaimLevelAdjustmentId++;
                            WriteInClaimLevelAdjustmentRow(_items, iclaimAdj);
                            foreach (var itemClaimAdjustment in lstClaimLevelAdjustment)
                            {
                                sb.Append(itemClaimAdjustment.Value.Replace(",", " ")).Append(",");
                            }
                            sb.Append(Environment.NewLine);
                        }
                    }
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;
                }


            //ProviderLevelAdjustment
            sb.Append(Environment.NewLine);
            sb.Append("Provider Level Adjustment");
            sb.Append(Environment.NewLine);
            int iProviderLevelAdjustmentRow = 1;
                _dictProviderLevelAdjustment = new Dictionary<string, int>();
                dictonaryWidth = Spreadsheet835.ColumnWidth();

                sb.Append("Id,");
                _dictProviderLevelAdjustment.Add("Id", 0);
            lstProviderLevelAdjustment.Add(new CsvMappingClass { key = "Id", Value = string.Empty });
            // Here only one-part headers become columns. A two-part header only advances the index
            // counter, so it leaves a gap in the numbering.
            for (int iCol = 1; iCol <= ProviderLevelAdjustment.Count(); iCol++)
                {
                    var itemHedder = ProviderLevelAdjustment.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (itemHedder.Length > 1)
                    {
                        iProviderLevelAdjustmentRow++;

                    }
                    else if (itemHedder.Length == 1)
                    {
                        _dictProviderLevelAdjustment.Add(itemHedder[0], iProviderLevelAdjustmentRow);
                        sb.Append(itemHedder[0]).Append(",");

                        lstProviderLevelAdjustment.Add(new CsvMappingClass { key = itemHedder[0], Value = string.Empty });

                        iProviderLevelAdjustmentRow++;
                    }
                }
                sb.Append(Environment.NewLine);
                ClaimMatchId = string.Empty;
                PatientMRN = string.Empty;
                RowNumer = 0;
                ClaimNo = 0;

                // Provider rows show this counter as PaymentID. It advances once per record, so it
                // matches the record's position in the list.
                PaymentIdentificationId = 0;
                foreach (var item in lstitem)
                {

                    PaymentIdentificationId++;
                    RowNumer++;
                    ClaimNo++;
               
                    _items = item;
                    // Rows are printed inside the helper, because one record can give any number
                    // of provider adjustment rows, including none.
                    WriteProviderLevelAdjustmentRowValue();
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;
                 
                }


            //LineLevelAdjustment
            sb.Append(Environment.NewLine);
            sb.Append("Line Level Adjustment");
            sb.Append(Environment.NewLine);
            int iLineLevelAdjustmentRow = 1;
                _dictLineLevelAdjustment = new Dictionary<string, int>();
                dictonaryWidth = Spreadsheet835.ColumnWidth();
                sb.Append("Id,");
                _dictLineLevelAdjustment.Add("Id", 0);
            lstLineLevelAdjustment.Add(new CsvMappingClass { key = "Id", Value = string.Empty });
            // Same one-part rule as the provider section. The cell is added before the dictionary
            // entry, so a repeated name leaves an extra cell in the list before Add throws.
            for (int iCol = 1; iCol <= LineLevelAdjustment.Count(); iCol++)
                {
                    var itemHedder = LineLevelAdjustment.Value(iCol, 1).StringValue.Split(new string[] { @"\" }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (itemHedder.Length > 1)
                    {
                        iLineLevelAdjustmentRow++;

                    }
                    else if (itemHedder.Length == 1)
                    {
                        sb.Append(itemHedder[0]).Append(",");
                        lstLineLevelAdjustment.Add(new CsvMappingClass { key = itemHedder[0], Value = string.Empty });

                        _dictLineLevelAdjustment.Add(itemHedder[0], iLineLevelAdjustmentRow);
                        iLineLevelAdjustmentRow++;
                    }
                }
                sb.Append(Environment.NewLine);
                ClaimMatchId = string.Empty;
                PatientMRN = string.Empty;
                RowNumer = 0;
                ClaimNo = 0;
                // LineId must start from zero so that it follows ClaimLineId, which the Claim Line
                // section also counted from zero.
                LineLevelId = 0;
                LineId = 0;
                foreach (var item in lstitem)
                {

                    RowNumer++;
                    ClaimNo++;

                    _items = item;
                    // The helper reads the record from _items, so it has to be set first.
                    WriteLineLevelAdjustmentRowValue();
                    ClaimMatchId = item.Value(3, 2).StringValue;
                    PatientMRN = item.Value(5, 2).StringValue;
                    
                }

            // The section ends with two line breaks, and Save adds two more before writing.
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
        }

        #region WriteRows
        /// <summary>
        /// Writes the Line Level Adjustment rows for the current record: one row per subvalue of
        /// field 73 for each claim line in field 70. The group code, reason code, amount and
        /// quantity are read from fields 73, 74, 75 and 76 at the same line and subvalue position.
        /// </summary>
        private void WriteLineLevelAdjustmentRowValue()
        {
            for (int lines = 1; lines <= _items.Field(70).count; lines++)
            {
                // LineId counts claim lines, so it matches ClaimLineId in the Claim Line section; a
                // line with an empty field 73 has no adjustment rows but still uses up its LineId.
                LineId++;
                if (_items.Value(73, lines).StringValue == string.Empty)
                    continue;
                // For example, a line whose field 73 holds two subvalues writes two rows, with
                // consecutive LineLevelId values and the same LineID.
                for (int adjustments = 1; adjustments <= _items.Value(73, lines).count; adjustments++)
                {
                    LineLevelId++;
                    WriteInLineLevelAdjustmentCell("Id", Convert.ToString(LineLevelId));
                    WriteInLineLevelAdjustmentCell("LineID", Convert.ToString(LineId));
                    // The group code is replaced by its text from the AdjustmentReasonGroup
                    // dictionary, while the reason cell keeps the code and adds the looked-up text
                    // after " - ".
                    WriteInLineLevelAdjustmentCell("AdjustmentGroup", DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReasonGroup, _items.SubValue(73, lines, adjustments).StringValue));
                    WriteInLineLevelAdjustmentCell("AdjustmentReason", _items.SubValue(74, lines, adjustments).StringValue + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, _items.SubValue(74, lines, adjustments).StringValue));
                    // The amount comes from field 75 through the MR2 output conversion, not as the
                    // raw stored value.
                    WriteInLineLevelAdjustmentCell("AdjustmentAmount", _items.Oconv("MR2", 75, lines, adjustments));
                    WriteInLineLevelAdjustmentCell("AdjustmentQty", _items.SubValue(76, lines, adjustments).StringValue);
                    // Cells not set for this row, or set under a name missing from the header,
                    // keep whatever value the list already holds.
                    foreach (var line in lstLineLevelAdjustment)
                    {
                        sb.Append(line.Value.Replace(",", " ")).Append(",");
                    }

                    sb.Append(Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Writes the Provider Level Adjustment rows for the current record. Fields 90 to 93 are
        /// read as parallel value lists of provider id, date, reason codes and amounts. Each reason
        /// subvalue at position i gives one row, paired with the amount subvalue at the same place.
        /// </summary>
        private void WriteProviderLevelAdjustmentRowValue()
        {

            // A record with no provider ids gives no rows.
            if (_items.Field(90).StringValue == String.Empty)
                return;
            // The number of rows tried is the value count of field 90. The other three fields are
            // indexed by the same position i.
            int count = _items.Field(90).count;

            // Splitting on the value mark turns each multivalued field into an array whose
            // position i belongs to the i-th provider adjustment.
            string[] idCodes = _items.Field(90).StringValue.Split(Unidata.VM[0]);
            string[] dates1 = _items.Field(91).StringValue.Split(Unidata.VM[0]);
            string[] adjReasonCodes = _items.Field(92).StringValue.Split(Unidata.VM[0]);
            string[] valueAmounts = _items.Field(93).StringValue.Split(Unidata.VM[0]);
            for (var i = 0; i < count; i++)
            {
                // A position with no reason code value is skipped. For example, with three ids but
                // only two reason values, i = 2 is skipped.
                if (adjReasonCodes.Length <= i || valueAmounts.Length == 0)
                    continue;
                string idCode = idCodes[i];
                // The date is converted with the "D8" format of StringFunc.DateFormat before it is
                // written.
                string formatDate = StringFunc.DateFormat(dates1[i], "D8");
                // Reason codes and amounts at one position are further split on the subvalue mark.
                // For example "R1" SVM "R2" gives two rows for that provider.
                var adjReasonCode = adjReasonCodes[i].Split(Unidata.SVM[0]);
                var valueAmount = valueAmounts[i].Split(Unidata.SVM[0]);

                for (int j = 0, len = adjReasonCode.Length; j < len; j++)
                {
                    // The Id cell holds the text "Claim - " followed by the record's position, not
                    // a number that runs across rows.
                    WriteInProviderLevelAdjustmentCell("Id", "Claim - " + Convert.ToString(ClaimNo));
                    WriteInProviderLevelAdjustmentCell("PaymentID", Convert.ToString(PaymentIdentificationId));
                    WriteInProviderLevelAdjustmentCell("ProviderID", idCode);
                    WriteInProviderLevelAdjustmentCell("FiscalPeriodDate", formatDate);
                    // A reason entry may carry a second part after the text mark. The first part
                    // is the reason code and the second part, when present, is the adjustment
                    // identifier; without it the identifier cell is emptied.
                    var values = adjReasonCode[j].Split(Unidata.TM[0]);
                    if(values.Length > 0)
                        WriteInProviderLevelAdjustmentCell("AdjustmentReason", values[0] + " - " + DictionariesMethods.RefLookUpInDict(Dictionaries835.AdjustmentReason, values[0]));
                    WriteInProviderLevelAdjustmentCell("AdjustmentIdentifier", values.Length > 1 ? values[1] : string.Empty);
                    // The amount subvalue at the same index j as the reason is converted with MR2
                    // from its raw string.
                    WriteInProviderLevelAdjustmentCell("AdjustmentAmount", DynamicArray.OconvStr(valueAmount[j], "MR2"));                  
                    // The full ordered cell list is printed after each adjustment, so the columns
                    // follow the provider header order.
                    foreach (var line in lstProviderLevelAdjustment)
                    {
                        sb.Append(line.Value.Replace(",", " ")).Append(",");
                    }

                    sb.Append(Environment.NewLine);
                }
            }


        }
        #endregion

        #region Write Cell values
        /// <summary>
        /// Sets a claim cell for the current row. The dictionary check comes first, so names that
        /// are not header columns are ignored silently. The list search then updates the first cell
        /// whose key matches.
        /// </summary>
        protected override void WriteInClaimCell(string columnName, string value)
        {
            if (!_dictClaimNodes.ContainsKey(columnName)) return;
           var item =  lstClaimNode.FirstOrDefault(m => m.key == columnName);
           if(item != null)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Same lookup as WriteInClaimCell, applied to the claim-level adjustment cells. It writes
        /// nothing when the column is not in that section's header.
        /// </summary>
        protected override void WriteInClaimLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictClaimLevelAdjustment.ContainsKey(columnName) ) return;
            var item = lstClaimLevelAdjustment.FirstOrDefault(m => m.key == columnName);
            if (item != null)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Sets a claim line cell. The Claim Line section empties every cell before each line, so
        /// columns this line does not set stay empty.
        /// </summary>
        protected override void WriteInClaimLineCell(string columnName, string value)
        {
            if (!_dictClaimLineNodes.ContainsKey(columnName)) return;
            var item = lstClaimLineNode.FirstOrDefault(m => m.key == columnName);
            if (item != null)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Sets a line-level adjustment cell for the row that WriteLineLevelAdjustmentRowValue is
        /// building, ignoring column names that are not in that section's header.
        /// </summary>
        protected override void WriteInLineLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictLineLevelAdjustment.ContainsKey(columnName)) return;
            var item = lstLineLevelAdjustment.FirstOrDefault(m => m.key == columnName);
            if (item != null)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Sets a payment cell. Payment cells are not emptied between payment rows, so a column
        /// that a later payment does not set keeps the earlier text.
        /// </summary>
        protected override void WriteInPaymentCell(string columnName, string value)
        {
            if (!_dictPaymentNodes.ContainsKey(columnName)) return;
            var item = lstPaymentNode.FirstOrDefault(m => m.key == columnName);
            if(item != null)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Sets a provider adjustment cell. Names such as "AdjustmentIdentifier" take effect only
        /// if a one-part header of that exact name exists.
        /// </summary>
        protected override void WriteInProviderLevelAdjustmentCell(string columnName, string value)
        {
            if (!_dictProviderLevelAdjustment.ContainsKey(columnName)) return;
            var item = lstProviderLevelAdjustment.FirstOrDefault(m => m.key == columnName);
            if (item != null)
            {
                item.Value = value;
            }
        }
        #endregion
    }
}
