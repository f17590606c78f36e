// Stand-in for the maker's DynamicArrayNamespace.DynamicArray: a Pick/UniData multi-value record held as one marked string.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DynamicArrayNamespace
{
    /// <summary>
    /// A record of attributes, values, subvalues, text parts and sub-text parts, separated by the
    /// marks char 254, 253, 252, 251 and 250. Positions are 1-based; -1 as the last position means
    /// "append" on write and "the last one" on read. Reading a missing position gives "".
    /// </summary>
    public class DynamicArray : IDisposable
    {
        /// <summary>The mark of each level: attribute, value, subvalue, text, sub-text.</summary>
        internal static readonly char[] Marks = { '\u00FE', '\u00FD', '\u00FC', '\u00FB', '\u00FA' };

        private static readonly DateTime DayZero = new DateTime(1967, 12, 31);

        private string _value = "";

        public DynamicArray() { }

        public DynamicArray(string raw) { StringValue = raw; }

        /// <summary>The whole record with its marks.</summary>
        public string StringValue
        {
            get => _value;
            set => _value = value ?? "";
        }

        /// <summary>The record key.</summary>
        public string ItemID { get; set; }

        public DynamicArrayElement Field(int a) => new DynamicArrayElement(this, a);
        public DynamicArrayElement Value(int a, int v = -1) => new DynamicArrayElement(this, a, v);
        public DynamicArrayElement SubValue(int a, int v, int s) => new DynamicArrayElement(this, a, v, s);
        public DynamicArrayElement TextValue(int a, int v, int s, int t) => new DynamicArrayElement(this, a, v, s, t);
        public DynamicArrayElement SubTextValue(int a, int v, int s, int t, int u) => new DynamicArrayElement(this, a, v, s, t, u);

        /// <summary>Number of attributes (DCOUNT on the attribute mark); 0 for an empty record.</summary>
        public int Count() => Parts(_value, 0).Count;

        public int Length() => _value.Length;

        /// <summary>Converts the input and stores it at the position (-1 last appends).</summary>
        public void Iconv(string input, string conversion, params int[] position)
        {
            Replace(IconvStr(input, conversion), position);
        }

        /// <summary>Reads the value at the position and returns it converted.</summary>
        public string Oconv(string conversion, params int[] position) => OconvStr(Extract(position), conversion);

        /// <summary>
        /// Pick INS: inserts the value before the position and shifts the rest; 0 as the last
        /// position inserts before the first element.
        /// </summary>
        public void Insert(string value, params int[] position)
        {
            position = (int[])position.Clone();
            if (position[position.Length - 1] == 0) position[position.Length - 1] = 1;
            _value = Edit(_value, position, 0, true, (parts, i) =>
            {
                while (parts.Count < i - 1) parts.Add("");
                parts.Insert(i - 1, value ?? "");
            });
        }

        /// <summary>Pick DEL: removes the element at the position with its mark.</summary>
        public void Delete(params int[] position)
        {
            _value = Edit(_value, position, 0, false, (parts, i) =>
            {
                if (i <= parts.Count) parts.RemoveAt(i - 1);
            });
        }

        public void Dispose() { }

        /// <summary>Pick EXTRACT: the text at the position, "" when it is missing.</summary>
        internal string Extract(int[] position)
        {
            string s = _value;
            for (int level = 0; level < position.Length; level++)
            {
                List<string> parts = Parts(s, level);
                int i = position[level] == -1 ? parts.Count : position[level];
                if (i < 1 || i > parts.Count) return "";
                s = parts[i - 1];
            }
            return s;
        }

        /// <summary>Pick REPLACE: stores the text at the position, padding with marks as needed.</summary>
        internal void Replace(string value, int[] position)
        {
            _value = Edit(_value, position, 0, true, (parts, i) =>
            {
                while (parts.Count < i) parts.Add("");
                parts[i - 1] = value ?? "";
            });
        }

        /// <summary>The elements of a string at a level; an empty string has none.</summary>
        internal static List<string> Parts(string s, int level) =>
            s == "" ? new List<string>() : new List<string>(s.Split(Marks[level]));

        /// <summary>
        /// Walks down to the parent of the last position and lets the operation change the list of
        /// its elements. -1 as the last position means one past the end; without padding, a missing
        /// parent leaves the string unchanged.
        /// </summary>
        private static string Edit(string s, int[] position, int level, bool pad, Action<List<string>, int> operation)
        {
            List<string> parts = Parts(s, level);
            int i = position[level];
            if (level == position.Length - 1)
            {
                if (i == -1) i = parts.Count + 1;
                if (i < 1) return s;
                operation(parts, i);
            }
            else
            {
                if (i == -1) i = Math.Max(parts.Count, 1);
                if (i < 1 || (!pad && i > parts.Count)) return s;
                while (parts.Count < i) parts.Add("");
                parts[i - 1] = Edit(parts[i - 1], position, level + 1, pad, operation);
            }
            return string.Join(Marks[level].ToString(), parts);
        }

        /// <summary>
        /// Input conversions: MR2 (decimal text to hundredths) and D (date text to the Pick day
        /// number, days since 12/31/1967).
        /// </summary>
        private static string IconvStr(string input, string conversion)
        {
            input = (input ?? "").Trim();
            if (input == "") return "";
            switch (conversion)
            {
                case "MR2":
                    return decimal.TryParse(input, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amount)
                        ? Math.Round(amount * 100).ToString("0", CultureInfo.InvariantCulture) : "";
                case "D":
                    return TryParseDate(input, out DateTime date) ? (date.Date - DayZero).Days.ToString(CultureInfo.InvariantCulture) : "";
                default:
                    return input;
            }
        }

        private static bool TryParseDate(string input, out DateTime date) =>
            DateTime.TryParseExact(input, new[] { "MM/dd/yyyy", "M/d/yyyy", "yyyyMMdd", "yyyy-MM-dd" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            || DateTime.TryParse(input, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
            || DateTime.TryParse(input, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

        /// <summary>
        /// Output conversions: MR2 ("12345" to "123.45"), MR2-EDI (X12 form, "10000" to "100"),
        /// D4/ (day number to MM/dd/yyyy) and YYYYMMDD (day number to yyyyMMdd). A value that does
        /// not convert is returned as it is.
        /// </summary>
        public static string OconvStr(string value, string conversion)
        {
            value = value ?? "";
            if (value.Trim() == "") return "";
            switch (conversion)
            {
                case "MR2":
                case "MR2-EDI":
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amount)) return value;
                    return (amount / 100).ToString(conversion == "MR2" ? "0.00" : "0.##", CultureInfo.InvariantCulture);
                case "D4/":
                case "YYYYMMDD":
                    if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int day)) return value;
                    return DayZero.AddDays(day).ToString(conversion == "D4/" ? "MM/dd/yyyy" : "yyyyMMdd", CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
