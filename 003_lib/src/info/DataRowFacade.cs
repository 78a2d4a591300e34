using System.Data;

namespace lib.info
{
    /// <summary>
    /// Sets the fields of a row that has them.
    /// </summary>
    public class DataRowFacade
    {
        private DataRow row;

        public DataRowFacade(DataRow a_row)
        {
            row = a_row;
        }

        public void set(string a_field, object a_value)
        {
            if (row.Table.Columns.Contains(a_field))
                row[a_field] = a_value;
        }
    }
}
