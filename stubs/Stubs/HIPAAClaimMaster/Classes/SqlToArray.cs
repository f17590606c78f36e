// Stand-in for the 837 program's HIPAAClaimMaster.Classes.SqlToArray: its claims read from the claims tables, as lists and as 837 claim records.
using System;
using System.Data;
using System.Globalization;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace HIPAAClaimMaster.Classes
{
    public class SqlToArray
    {
        /// <summary>The claim columns and the attribute (value) of the 837 claim record that each fills.</summary>
        private static readonly (string Column, int Attribute, int Value)[] HeaderColumns =
        {
            ("Version", 2, 4), ("PayerResponsibility", 9, 1), ("BillProvLast", 18, 1), ("BillProvFirst", 19, 1),
            ("BillProvMiddle", 20, 1), ("BillProvSuffix", 21, 1), ("BillProvNPI", 23, 1), ("PayerName", 80, 1),
            ("PayerID", 82, 1), ("ClaimNo", 110, 1), ("ClaimType", 130, 1)
        };

        /// <summary>The line columns and the attribute (subvalue, 0 for the whole value) that each fills.</summary>
        private static readonly (string Column, int Attribute, int SubValue)[] LineColumns =
        {
            ("RevenueCode", 297, 0), ("ProcedureQual", 298, 1), ("ProcedureCode", 298, 2), ("Modifier1", 298, 3),
            ("Modifier2", 298, 4), ("Modifier3", 298, 5), ("Modifier4", 298, 6), ("ProcedureDescription", 298, 7),
            ("UnitType", 300, 0), ("Units", 301, 0)
        };

        private readonly DatabaseWrapper _db;

        public SqlToArray(DatabaseWrapper db)
        {
            _db = db;
        }

        /// <summary>The rows that the query selects from the claims table.</summary>
        public DataTable ClaimList(string tableName, string query) => Fill(tableName, query);

        /// <summary>The rows that the query selects from the service lines table.</summary>
        public DataTable DetailList(string tableName, string query) => Fill(tableName, query);

        /// <summary>
        /// The claim of this ID as an 837 claim record (ItemID = the ID): CLM01 in 110, the charge
        /// in 111 (hundredths), the type (P, I, D) in 130, the billing provider in 18-23, the payer
        /// in 80 and 82, the SBR responsibility in 9, the version in 2.4; withLines adds the service
        /// lines in the order of their IDs: the line number in 290, revenue code 297, procedure
        /// composite 298 (qualifier, code, four modifiers, description), charge 299, unit type 300,
        /// units 301, the line item control number as REF 6R in 309/310, and their count in 131.
        /// Null when there is no such claim (logged when logMissing).
        /// </summary>
        public DynamicArray ItemFromSQL(string claimId, bool logMissing, bool withLines)
        {
            DataTable header = Fill(_db.HeaderTable, "SELECT * FROM " + _db.HeaderTable + " WHERE ID = " + _db.ParameterMarker(), claimId);
            if (header.Rows.Count == 0)
            {
                if (logMissing) LogUtil.Current.ErrorMessage("Claim " + claimId + " is not found in " + _db.HeaderTable + ".");
                return null;
            }
            var claim = new DynamicArray { ItemID = claimId };
            DataRow row = header.Rows[0];
            foreach (var (column, attribute, value) in HeaderColumns)
                claim.Value(attribute, value).StringValue = Text(row, column);
            claim.Iconv(Text(row, "Amount"), "MR2", 111);
            if (!withLines) return claim;

            DataTable lines = Fill(_db.DetailTable, "SELECT * FROM " + _db.DetailTable + " WHERE ClaimID = " + _db.ParameterMarker() + " ORDER BY ID", claimId);
            for (int line = 1; line <= lines.Rows.Count; line++)
            {
                row = lines.Rows[line - 1];
                claim.Value(290, line).StringValue = line.ToString();
                foreach (var (column, attribute, subValue) in LineColumns)
                {
                    string text = Text(row, column);
                    if (text == "") continue;
                    if (subValue == 0) claim.Value(attribute, line).StringValue = text;
                    else claim.SubValue(attribute, line, subValue).StringValue = text;
                }
                claim.Iconv(Text(row, "Charge"), "MR2", 299, line);
                string control = Text(row, "LineControlNo");
                if (control == "") continue;
                claim.SubValue(309, line, 1).StringValue = "6R";
                claim.SubValue(310, line, 1).StringValue = control;
            }
            claim.Field(131).StringValue = lines.Rows.Count.ToString();
            return claim;
        }

        /// <summary>The column's text, "" when the table lacks it; a number without trailing zeros.</summary>
        private static string Text(DataRow row, string column) =>
            !row.Table.Columns.Contains(column) ? ""
            : row[column] is decimal number ? number.ToString("0.####", CultureInfo.InvariantCulture)
            : Convert.ToString(row[column], CultureInfo.InvariantCulture).Trim();

        private DataTable Fill(string tableName, string query, params object[] values)
        {
            DataTable table = _db.Select(query, false, values);
            table.TableName = tableName;
            return table;
        }
    }
}
