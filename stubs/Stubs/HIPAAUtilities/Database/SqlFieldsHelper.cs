// Stand-in for the maker's HIPAAUtilities.Database.SqlFieldsHelper: columns of a field map and the ID and sort order of a user's query.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace HIPAAUtilities.Database
{
    public static class SqlFieldsHelper
    {
        /// <summary>
        /// The columns of the fields that the map holds, in the order of fields; the ID field is
        /// taken as it is, since no map holds it.
        /// </summary>
        public static List<string> ExistingColumns(Dictionary<string, string> dict, string[] fields, string idField)
        {
            return fields.Where(f => f == idField || dict.ContainsKey(f)).Select(f => f == idField ? f : dict[f]).ToList();
        }

        /// <summary>
        /// Makes a user's SELECT return the ID column (put in front of a select list without it)
        /// and, without an ORDER BY, sorts it by the columns. Anything but a SELECT is logged and
        /// refused.
        /// </summary>
        public static bool AddIdAndOrderByToQuery(LogUtil log, List<string> columns, ref string query)
        {
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            Match select = Regex.Match(query ?? "", @"^\s*SELECT\s+(?:DISTINCT\s+)?(?:TOP\s+\d+\s+)?(.+?)\s+FROM\s", options);
            if (!select.Success)
            {
                log.ErrorMessage("The query must be a SELECT statement:" + Environment.NewLine + query);
                return false;
            }
            string list = select.Groups[1].Value;
            if (!Regex.IsMatch(list, @"(^|[\s,.])(\*|\[?ID\]?)\s*(,|$)", options))
                query = query.Insert(select.Groups[1].Index, "ID, ");
            if (!Regex.IsMatch(query, @"\sORDER\s+BY\s", options))
                query = query.TrimEnd(' ', ';', '\r', '\n') + " ORDER BY " + string.Join(", ", columns);
            return true;
        }
    }
}
