// Stand-in for the maker's HIPAAUtilities.StringFunc: formatting of amounts, dates, phones and zips, and string helpers.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class StringFunc
    {
        /// <summary>The culture in which amounts are written to records (decimal point, no grouping).</summary>
        public static CultureInfo EngCulture { get; } = CultureInfo.GetCultureInfo("en-US");

        /// <summary>An amount as currency, "1234.5" to "$1,234.50". Text that is no number is returned as it is.</summary>
        public static string FormatC(this string amount) =>
            TryNumber(amount, out decimal d) ? d.ToString("$#,##0.00;-$#,##0.00", CultureInfo.InvariantCulture) : amount ?? "";

        /// <summary>A rate as percent, "0.8" to "80.00%". Text that is no number is returned as it is.</summary>
        public static string FormatP(this string rate) =>
            TryNumber(rate, out decimal d) ? d.ToString("0.00%", CultureInfo.InvariantCulture) : rate ?? "";

        /// <summary>An amount in the X12 form: invariant, no grouping, no trailing zeros ("125.50" to "125.5").</summary>
        public static string NumberFormat(string amount) =>
            TryNumber(amount, out decimal d) ? d.ToString("0.##########", CultureInfo.InvariantCulture) : amount;

        public static bool IsNumeric(string s) =>
            double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _);

        private static bool TryNumber(string s, out decimal d) =>
            decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d);

        /// <summary>
        /// An X12 date or time for display: "D8" reads CCYYMMDD and "D6" YYMMDD, both giving
        /// MM/dd/yyyy; "TM" reads HHMM[SS[DD]] and gives HH:mm or HH:mm:ss. Other text is returned
        /// as it is.
        /// </summary>
        public static string DateFormat(string value, string format)
        {
            value = value ?? "";
            if (format == "TM")
                return value.Length >= 4 && value.Length <= 8 && value.All(char.IsDigit)
                    ? value.Substring(0, 2) + ":" + value.Substring(2, 2) + (value.Length >= 6 ? ":" + value.Substring(4, 2) : "")
                    : value;
            string pattern = format == "D8" ? "yyyyMMdd" : format == "D6" ? "yyMMdd" : null;
            return pattern != null && System.DateTime.TryParseExact(value, pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) : value;
        }

        /// <summary>Ten digits as "(555) 123-4567"; anything else as it is.</summary>
        public static string Phone(string phone) =>
            phone != null && phone.Length == 10 && phone.All(char.IsDigit)
                ? $"({phone.Substring(0, 3)}) {phone.Substring(3, 3)}-{phone.Substring(6)}" : phone ?? "";

        /// <summary>Nine digits as "12345-6789"; anything else as it is.</summary>
        public static string Zip(string zip) =>
            zip != null && zip.Length == 9 && zip.All(char.IsDigit) ? zip.Substring(0, 5) + "-" + zip.Substring(5) : zip ?? "";

        /// <summary>1st, 2nd, 3rd, 4th, ..., 11th, 12th, 13th, 21st, ...</summary>
        public static string GetOrdinal(int number)
        {
            int tens = number % 100, units = number % 10;
            string suffix = tens >= 11 && tens <= 13 ? "th" : units == 1 ? "st" : units == 2 ? "nd" : units == 3 ? "rd" : "th";
            return number + suffix;
        }

        /// <summary>The file name with each character that a file name may not hold replaced by "_".</summary>
        public static string MakeValidFileName(string name) =>
            new string(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());

        /// <summary>Pick FIELD on a string: the occurrence-th part between delimiters.</summary>
        public static string Field(this string s, string delimiter, int occurrence) => Unidata.Field(s, delimiter, occurrence);

        /// <summary>The text cut into pieces of at most length characters, for wrapping.</summary>
        public static IEnumerable<string> Split(this string s, int length)
        {
            for (int i = 0; i < (s ?? "").Length; i += length)
                yield return s.Substring(i, System.Math.Min(length, s.Length - i));
        }

        /// <summary>
        /// Selects the item of the combo box whose first word is the code (items read "CODE - text")
        /// and returns its index, or -1 when there is none.
        /// </summary>
        public static int FindIndex(ComboBox comboBox, string code)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.GetItemText(comboBox.Items[i]).Field(" ", 1) != code) continue;
                comboBox.SelectedIndex = i;
                return i;
            }
            return -1;
        }

        /// <summary>FindIndex with the code first: the index of the code's item, -1 when there is none.</summary>
        public static int GetComboBoxIndex(this string code, ComboBox comboBox) => FindIndex(comboBox, code);
    }
}
