using System.Data;

namespace lib.data
{
    /// <summary>
    /// The rows a writer expected to find, and the SQL key that reads the table as it is now.
    /// </summary>
    public class DownloadSingleDataTable
    {
        public DataTable table;
        public string sqlKey;
    }

    public class DownloadDataTableCommand
    {
        /// <summary>
        /// The original values of the changed rows in the key and update fields; the table is
        /// read again through the SQL key named after the table.
        /// </summary>
        public static DownloadSingleDataTable getDownloadTableByOptimisticCheckingFields(string[] a_pk_fields, DataTable a_table)
        {
            DownloadSingleDataTable download = new DownloadSingleDataTable();
            download.sqlKey = (string)a_table.ExtendedProperties[lib.util.Util.CO_TableName];
            download.table = new DataTable(download.sqlKey);
            string[] update_fields = (string[])a_table.ExtendedProperties[lib.util.Util.CO_UpdateField];
            foreach (string field in a_pk_fields)
                download.table.Columns.Add(field, a_table.Columns[field].DataType);
            foreach (string field in update_fields)
                if (!download.table.Columns.Contains(field))
                    download.table.Columns.Add(field, a_table.Columns[field].DataType);
            foreach (DataRow row in a_table.Rows)
            {
                if (row.RowState != DataRowState.Modified && row.RowState != DataRowState.Deleted)
                    continue;
                DataRow original = download.table.NewRow();
                foreach (DataColumn col in download.table.Columns)
                    original[col.ColumnName] = row[col.ColumnName, DataRowVersion.Original];
                download.table.Rows.Add(original);
            }
            return download;
        }
    }
}
