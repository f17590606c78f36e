// Stand-in for the maker's HIPAAUtilities.Database.Helpers.SqlWrapper and Mapper: table rows loaded as entity objects.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace HIPAAUtilities.Database.Helpers
{
    /// <summary>
    /// Loads rows of one table on the open connection of db and makes each an entity through
    /// ParseEntity. schema, when not empty, qualifies the table name.
    /// </summary>
    public abstract class SqlWrapper
    {
        private readonly DatabaseUtil _db;
        private readonly string _table;
        private readonly LogUtil _log;

        protected SqlWrapper(DatabaseUtil db, string tableName, string schema, LogUtil log)
        {
            _db = db;
            _table = schema == "" ? tableName : schema + "." + tableName;
            _log = log;
        }

        public abstract ISqlWrapperObject ParseEntity(DataRow row);

        /// <summary>The entities of the rows that the query (a whole SELECT) returns.</summary>
        public IEnumerable<ISqlWrapperObject> LoadEntities(string query) => Load(query);

        /// <summary>The entities whose ID is one of ids, in the table's order.</summary>
        public IEnumerable<ISqlWrapperObject> LoadEntities(List<long> ids)
        {
            List<long> distinct = ids.Distinct().ToList();
            if (distinct.Count == 0) return new List<ISqlWrapperObject>();
            string list = string.Join(", ", distinct.Select((id, i) => _db.ParameterMarker(i)));
            return Load("SELECT * FROM " + _table + " WHERE ID IN (" + list + ")", distinct.Cast<object>().ToArray());
        }

        private List<ISqlWrapperObject> Load(string query, params object[] ids)
        {
            DataTable table = _db.Select(query, false, ids);
            _log.LogEvent("Rows read from " + _table + ": " + table.Rows.Count);
            return table.Rows.Cast<DataRow>().Select(ParseEntity).ToList();
        }
    }

    /// <summary>Maps table rows onto entity objects.</summary>
    public static class Mapper
    {
        /// <summary>
        /// A new T whose properties take the row's columns of the same name (any case): a property
        /// of one of the given types gets the value converted to its type (NULL leaves it unset), a
        /// string property the value as text ("" for NULL). Other properties stay unset.
        /// </summary>
        public static T ExplicitMap<T>(DataRow row, List<Type> types) where T : new()
        {
            var entity = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && row.Table.Columns.Contains(p.Name)))
            {
                object value = row[property.Name];
                if (types.Contains(property.PropertyType) && value != DBNull.Value)
                    property.SetValue(entity, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                else if (property.PropertyType == typeof(string))
                    property.SetValue(entity, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return entity;
        }
    }
}
