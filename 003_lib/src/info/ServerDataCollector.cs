/*
 * Implements IDataCollector with a retrieveTable that returns null for any key and parameters.
 */
using System.Data;

using lib.data;
using lib.info;
using lib.interfaces;
using lib.util;

namespace lib.info
{
    public class ServerDataCollector : lib.margin.interfaces.IDataCollector
    {
        public DataTable retrieveTable(string a_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            return null;
        }
    }
}
