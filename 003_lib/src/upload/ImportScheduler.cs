using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using lib.util;

namespace lib.upload
{
    /// <summary>
    /// The steps of importing a file: its upload procedure, the rows it loaded, moving the file and
    /// the status rows of the import (table DOB_M_FileInterfaceUploadStatus).
    /// </summary>
    public class ImportScheduler
    {
        public enum Order
        {
            Ascending,
            Descending
        }

        /// <summary>
        /// The rows each uploaded file loaded, as its upload procedure answered.
        /// </summary>
        private static Dictionary<string, int> uploadedRows = new Dictionary<string, int>();

        /// <summary>
        /// The fields of one import: a copy of its row in a table of its own.
        /// </summary>
        public static DataTable getDefaultField(DataRow a_row)
        {
            DataTable _table = a_row.Table.Clone();
            _table.ImportRow(a_row);
            return _table;
        }

        /// <summary>
        /// The name followed by each field's fixed value, in the fields' order.
        /// </summary>
        public static string getConcatString(string a_name, DataTable a_fields)
        {
            StringBuilder _name = new StringBuilder(a_name);
            foreach (DataRow _field in a_fields.Rows)
                _name.Append(_field["FixedValue"]);
            return _name.ToString();
        }

        /// <summary>
        /// The statement whose {0}, {1} … take the values.
        /// </summary>
        public static string getConcatString(string a_template, string[] a_values)
        {
            return String.Format(a_template, a_values);
        }

        public static string[] getSourceDir()
        {
            return new string[] { Path.Combine(lib.CommonConstant.user_path, "upload") };
        }

        /// <summary>
        /// The status columns of the rows, as a table of their own.
        /// </summary>
        public static DataTable getUploadStatus(IEnumerable<DataRow> a_rows, string[] a_columns)
        {
            DataTable _status = new DataTable();
            foreach (string _column in a_columns)
                _status.Columns.Add(_column);
            foreach (DataRow _row in a_rows)
            {
                DataRow _copy = _status.NewRow();
                foreach (string _column in a_columns)
                    _copy[_column] = _row.Table.Columns.Contains(_column) ? _row[_column] : DBNull.Value;
                _status.Rows.Add(_copy);
            }
            return _status;
        }

        /// <summary>
        /// Runs the upload procedure on the file; the procedure answers with the rows it loaded.
        /// </summary>
        public static void upload(string a_stored_procedure, string a_local_file, string a_file, bool a_keep_file, long a_file_size)
        {
            DataTable _result = Dao.query("call " + a_stored_procedure + "(:file_name, :file_size)", new Hashtable { { "file_name", a_local_file }, { "file_size", a_file_size } });
            lock (uploadedRows)
                uploadedRows[a_local_file] = _result.Rows.Count == 0 ? 0 : Convert.ToInt32(_result.Rows[0][0]);
        }

        /// <summary>
        /// Whether the upload of the file logged any rows.
        /// </summary>
        public static bool hasInErrorLog(string a_local_file)
        {
            int _rows;
            lock (uploadedRows)
                return uploadedRows.TryGetValue(a_local_file, out _rows) && _rows > 0;
        }

        /// <summary>
        /// Moves the file; null when it moved, else the reason.
        /// </summary>
        public static object MoveFile(string a_from, string a_to)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(a_to)));
                File.Move(a_from, a_to);
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static object MoveFile(string a_from, string a_to, string a_maximum_life)
        {
            return MoveFile(a_from, a_to);
        }

        public static void UpdateLastModifyDate(string a_host, int a_port, string a_file, string a_life, string a_date)
        {
            if (File.Exists(a_file))
                File.SetLastWriteTime(a_file, DateTime.Parse(a_date, System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void update(DataTable a_status)
        {
            foreach (DataRow _row in a_status.Rows)
            {
                Hashtable _values = new Hashtable();
                foreach (string _column in new string[] { "ImportID", "ImportTime", "Status", "Description" })
                    _values[_column] = a_status.Columns.Contains(_column) ? _row[_column] : DBNull.Value;
                Dao.update("insert into DOB_M_FileInterfaceUploadStatus (ImportID, ImportTime, Status, Description) values (:ImportID, :ImportTime, :Status, :Description)", _values);
            }
        }
    }
}
