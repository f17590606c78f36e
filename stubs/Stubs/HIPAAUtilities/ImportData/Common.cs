// Stand-in for the maker's HIPAAUtilities.ImportData.Common: the helpers of the spreadsheet import (cell text, the saved default values).
using System;
using System.Collections.Generic;
using System.Linq;
using DynamicArrayNamespace;

namespace HIPAAUtilities.ImportData
{
    /// <summary>
    /// Helpers shared by the import and its setup. The default values of the import columns are kept
    /// as one record: one attribute a column, its name in value 1 and its default in value 2.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The cell text without control characters (line breaks and tabs of a spreadsheet cell) and
        /// without the X12 separators ~ * ^, which the 835 files made from the imported rows use.
        /// </summary>
        public static object RemoveSpecialCharacter(string value)
        {
            return new string(value.Where(c => !char.IsControl(c) && c != '~' && c != '*' && c != '^').ToArray());
        }

        /// <summary>The saved defaults as a dictionary (names in any case); null when none is saved.</summary>
        public static Dictionary<string, string> ConvertElelemtToDict(string element)
        {
            if (string.IsNullOrEmpty(element))
                return null;
            var record = new DynamicArray(element);
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i <= record.Count(); i++)
            {
                string name = record.Value(i, 1).StringValue;
                if (name != "")
                    dict[name] = record.Value(i, 2).StringValue;
            }
            return dict;
        }

        /// <summary>The defaults as the record that ConvertElelemtToDict reads back.</summary>
        public static DynamicArray ConvertDictionaryToString(Dictionary<string, string> dict)
        {
            var record = new DynamicArray();
            int i = 1;
            foreach (KeyValuePair<string, string> pair in dict)
            {
                record.Value(i, 1).StringValue = pair.Key;
                record.Value(i++, 2).StringValue = pair.Value;
            }
            return record;
        }

        /// <summary>The default of the name, or "" when it has none.</summary>
        public static string GetValue(Dictionary<string, string> dict, string name)
        {
            return dict.TryGetValue(name, out string value) ? value : "";
        }
    }
}
