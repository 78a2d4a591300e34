using System.Data;
using lib.data;

namespace lib.margin.interfaces
{
    /// <summary>
    /// Where a margin calculation reads its data by SQL key.
    /// </summary>
    public interface IDataCollector
    {
        DataTable retrieveTable(string a_key, ParameterRow a_param, SqlParameterRow a_sql_param);
    }
}
