/*
 * Stores named values in an OrderedDictionary, keeping the order they were added. Every writer
 * (add, addParameter, setString, the indexer, the four-argument Add) overwrites the entry of that
 * name, so a repeated name keeps its first position and its last value, while append joins text
 * instead. Readers return null for an absent name, and the typed getters turn that null into a
 * default, a converted zero, or a null DateTime.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace lib.data
{
    /// <summary>
    /// Named values handed with a SQL key: the engine binds each to the ":name" parameter of the
    /// statement. A condition added as { "where", field, operator, value } binds the value to the
    /// field's name.
    /// </summary>
    [Serializable]
    public class ParameterRow : IEnumerable
    {
        public enum CacheScope
        {
            All,
            IgnoreSysVar
        }

        /// <summary>
        /// Keys are the names, and enumeration and getCacheName follow the order they were added.
        /// </summary>
        private OrderedDictionary values = new OrderedDictionary();
        private string tableName;

        public int size()
        {
            return values.Count;
        }

        /// <summary>
        /// The names of the entries, in the order they were added.
        /// </summary>
        public KeyMappingSet getKeyMappingSet()
        {
            return new KeyMappingSet(values.Keys);
        }

        public class KeyMappingSet : IEnumerable
        {
            public readonly ICollection Keys;

            internal KeyMappingSet(ICollection a_keys)
            {
                Keys = a_keys;
            }

            public IEnumerator GetEnumerator()
            {
                return Keys.GetEnumerator();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return values.Keys.GetEnumerator();
        }

        public void add(string a_key, object a_value)
        {
            values[a_key] = a_value;
        }

        /// <summary>
        /// Adds to the entry: a second value of the same name is joined after the first.
        /// </summary>
        public void append(string a_key, object a_value)
        {
            object _value = values[a_key];
            // With "a" stored, append("k","b") stores "ab"; with nothing stored, the new value is
            // kept as is, not turned into text.
            add(a_key, _value == null ? a_value : Convert.ToString(_value) + Convert.ToString(a_value));
        }

        public void appendSql(string a_key, string a_sql)
        {
            append(a_key, a_sql);
        }

        /// <summary>
        /// Copies every entry into the other row.
        /// </summary>
        public void copyTo(ParameterRow a_row)
        {
            a_row.putAll(this);
        }

        public void addParameter(string a_key, object a_value)
        {
            add(a_key, a_value);
        }

        public void addNullParameter(string a_key)
        {
            add(a_key, null);
        }

        public void Add(string a_clause, string a_field, string a_operator, object a_value)
        {
            // a_clause and a_operator are not stored, so a second condition on the same field
            // replaces the first one's value.
            add(a_field, a_value);
        }

        public void setString(string a_key, string a_value)
        {
            add(a_key, a_value);
        }

        public void putAll(ParameterRow a_row)
        {
            // Same-named entries here take the other row's values in place; the other names are
            // added at the end.
            foreach (DictionaryEntry _entry in a_row.values)
                values[_entry.Key] = _entry.Value;
        }

        public object this[string a_key]
        {
            get { return values[a_key]; }
            set { values[a_key] = value; }
        }

        public object getValue(string a_key)
        {
            return values[a_key];
        }

        public object getData(string a_key)
        {
            return values[a_key];
        }

        public object getParameter(string a_key)
        {
            return values[a_key];
        }

        public string getTableName()
        {
            return tableName;
        }

        public object getObj(string a_key, object a_default)
        {
            // A stored null and a missing name both give a_default.
            return values[a_key] ?? a_default;
        }

        public string getString(string a_key)
        {
            return getString(a_key, null);
        }

        public string getString(string a_key, string a_default)
        {
            object _value = values[a_key];
            return _value == null ? a_default : Convert.ToString(_value);
        }

        public int getInt(string a_key)
        {
            // A missing entry converts to 0 and the text "12" to 12; text that is not a number
            // throws FormatException.
            return Convert.ToInt32(values[a_key]);
        }

        public decimal getDecimal(string a_key)
        {
            // A missing entry gives 0m rather than an error.
            return Convert.ToDecimal(values[a_key]);
        }

        public decimal getDecimal(string a_key, decimal a_default)
        {
            object _value = values[a_key];
            return _value == null ? a_default : Convert.ToDecimal(_value);
        }

        public DateTime getDateTime(string a_key)
        {
            // A missing entry gives DateTime.MinValue.
            return Convert.ToDateTime(values[a_key]);
        }

        public DateTime? getDateTimeS(string a_key)
        {
            object _value = values[a_key];
            // Unlike getDateTime, absence yields null, which callers can tell apart from MinValue.
            return _value == null ? (DateTime?)null : Convert.ToDateTime(_value);
        }

        /// <summary>
        /// The entries as "name=value;" text, the system variables (names starting with "CO_")
        /// left out when asked.
        /// </summary>
        public string getCacheName(CacheScope a_scope)
        {
            StringBuilder _name = new StringBuilder();
            foreach (DictionaryEntry _entry in values)
            {
                // Under IgnoreSysVar a name like "CO_USER" is skipped; the cast holds because
                // every writer takes string names.
                if (a_scope == CacheScope.IgnoreSysVar && ((string)_entry.Key).StartsWith("CO_"))
                    continue;
                // Entries a=1 and b=null give "a=1;b=;", since appending a null adds nothing.
                _name.Append(_entry.Key).Append('=').Append(_entry.Value).Append(';');
            }
            return _name.ToString();
        }

        public ObjectFieldType getObjFieldType(string a_key)
        {
            object _value = values[a_key];
            if (_value == null)
                return ObjectFieldType.Null;
            if (_value is string)
                return ObjectFieldType.String;
            // Only int, long and short count as Int; byte and other integer types fall through to
            // Object.
            if (_value is int || _value is long || _value is short)
                return ObjectFieldType.Int;
            // double and float are reported as Decimal as well.
            if (_value is decimal || _value is double || _value is float)
                return ObjectFieldType.Decimal;
            if (_value is DateTime)
                return ObjectFieldType.DateTime;
            return ObjectFieldType.Object;
        }
    }
}
