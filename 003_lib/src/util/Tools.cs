using System;
using System.Collections.Generic;

namespace lib.util
{
    public static class Tools
    {
        /// <summary>
        /// A database value as text; "" for null and DBNull.
        /// </summary>
        public static string dbToString(object a_value)
        {
            return (a_value == null || a_value == DBNull.Value) ? "" : Convert.ToString(a_value);
        }

        /// <summary>
        /// A database value as written in a rule: text in double quotes, null as "".
        /// </summary>
        public static string welvezoObject2DbObject(object a_value)
        {
            if (a_value == null || a_value == DBNull.Value)
                return "\"\"";
            return a_value is string ? "\"" + a_value + "\"" : Convert.ToString(a_value);
        }

        public static string join(this List<string> a_list, string a_separator)
        {
            return String.Join(a_separator, a_list);
        }

        /// <summary>
        /// The control id of a key written "id:part" or "id".
        /// </summary>
        public static string WelvezoControlIdOnly(this string a_control_key)
        {
            int _index = a_control_key.IndexOf(':');
            return _index < 0 ? a_control_key : a_control_key.Substring(0, _index);
        }
    }
}
