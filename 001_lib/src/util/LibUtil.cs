using System.Data;

namespace lib.util
{
    public class LibUtil
    {
        /// <summary>
        /// The first row of the table; null for no table or no rows.
        /// </summary>
        public static DataRow getDataRoot(DataTable a_table)
        {
            return (a_table == null || a_table.Rows.Count == 0) ? null : a_table.Rows[0];
        }
    }
}
