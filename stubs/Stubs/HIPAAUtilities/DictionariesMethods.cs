// Stand-in for the maker's HIPAAUtilities.DictionariesMethods: code-to-description lookups and code lists in combo boxes.
using System.Collections.Generic;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class DictionariesMethods
    {
        /// <summary>The description of the code, or the code itself when the dictionary does not hold it.</summary>
        public static string RefLookUpInDict(Dictionary<string, string> dictionary, string code)
        {
            if (code == null) return "";
            return dictionary != null && dictionary.TryGetValue(code, out string description) ? description : code;
        }

        /// <summary>The same lookup, cut to at most maxLength characters.</summary>
        public static string RefLookUpInDict(Dictionary<string, string> dictionary, string code, int maxLength)
        {
            string text = RefLookUpInDict(dictionary, code);
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>Fills the combo box with every code of the dictionary as "CODE - description".</summary>
        public static void FillComboBox(ComboBox comboBox, Dictionary<string, string> dictionary)
        {
            comboBox.Items.Clear();
            if (dictionary == null) return;
            foreach (var pair in dictionary)
                comboBox.Items.Add(pair.Key + " - " + pair.Value);
        }

        /// <summary>Fills the combo box with only the codes listed, space-separated, in that order.</summary>
        public static void FillComboBox(ComboBox comboBox, Dictionary<string, string> dictionary, string codes)
        {
            comboBox.Items.Clear();
            foreach (string code in (codes ?? "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
                comboBox.Items.Add(dictionary != null && dictionary.TryGetValue(code, out string description) ? code + " - " + description : code);
        }
    }
}
