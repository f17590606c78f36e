// Stand-in for the maker's HIPAAUtilities.Unidata: the multi-value marks and the Pick FIELD function.
using DynamicArrayNamespace;

namespace HIPAAUtilities
{
    /// <summary>
    /// The marks of a DynamicArray below the attribute level, each as a one-character string.
    /// </summary>
    public static class Unidata
    {
        public static readonly string VM = DynamicArray.Marks[1].ToString();
        public static readonly string SVM = DynamicArray.Marks[2].ToString();
        public static readonly string TM = DynamicArray.Marks[3].ToString();

        /// <summary>
        /// Pick FIELD: the occurrence-th (1-based) part of s between delimiters, "" when absent.
        /// </summary>
        public static string Field(string s, string delimiter, int occurrence)
        {
            if (string.IsNullOrEmpty(s) || occurrence < 1) return "";
            string[] parts = s.Split(new[] { delimiter }, System.StringSplitOptions.None);
            return occurrence <= parts.Length ? parts[occurrence - 1] : "";
        }
    }
}
