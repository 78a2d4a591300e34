using System;
using System.Data;

namespace lib.util
{
    public class DataRowLib
    {
        /// <summary>
        /// The column's value as text; a_default when the row has no such column or it is null.
        /// </summary>
        public static string getOptValue(DataRow a_row, string a_column, string a_default)
        {
            if (!a_row.Table.Columns.Contains(a_column) || a_row.IsNull(a_column))
                return a_default;
            return Convert.ToString(a_row[a_column]);
        }
    }
}
