using System;
using System.Data;
using lib.data;
using lib.info;

namespace lib.util
{
    /// <summary>
    /// Runs SQL keys on the server's engine; the values are bound to the statement's :p0, :p1 …
    /// </summary>
    public class Dao
    {
        private static ParameterRow parameters(string[] a_values)
        {
            ParameterRow _row = new ParameterRow();
            for (int i = 0; i < a_values.Length; i++)
                _row.add("p" + i, a_values[i]);
            return _row;
        }

        /// <summary>
        /// Runs a statement whose ":name" parameters take the values of a_params by their keys;
        /// query returns the rows it reads.
        /// </summary>
        public static void update(string a_sql, System.Collections.IDictionary a_params)
        {
            query(a_sql, a_params);
        }

        public static DataTable query(string a_sql, System.Collections.IDictionary a_params)
        {
            ParameterRow _row = new ParameterRow();
            foreach (System.Collections.DictionaryEntry _param in a_params)
                _row.add((string)_param.Key, _param.Value);
            return ServerInfo.CurrentDBEngine.retrieveTableBySql(Util.CO_SYSTEM_SITE, a_sql, _row, null, -1);
        }

        public static void execute(string a_sql_key, string[] a_values)
        {
            ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, a_sql_key, parameters(a_values));
        }

        /// <summary>
        /// The first value of the first row; null when there is no row.
        /// </summary>
        public static string querySingleRowValue(string a_sql_key, string[] a_values)
        {
            DataTable _table = ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, a_sql_key, parameters(a_values));
            return _table.Rows.Count == 0 || _table.Rows[0].IsNull(0) ? null : Convert.ToString(_table.Rows[0][0]);
        }
    }
}
