using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using lib.data;
using lib.info;
using lib.upload;

namespace lib.util
{
    /// <summary>
    /// Called after an upload's stored procedure has run.
    /// </summary>
    public delegate void PostUploadStoredProc(DataRow a_row);

    /// <summary>
    /// The scheduler's statements on the server's database (a "?" takes the next value, a
    /// "DB#C:" statement runs as it is), its schedule and status tables, and its log.
    /// </summary>
    public partial class FileInterfaceScheduler
    {
        private const string ImportID = "ImportID";
        private const string RECORDSUCCESS = "RecordSuccess";
        private const string RECORDSUPDATESUCCESS = "RecordsUpdateSuccess";
        private const string RECORDERROR = "RecordError";
        private const string RECORDTOTAL = "RecordTotal";

        /// <summary>
        /// Column names of the read rows and the names the scheduler reads them under.
        /// </summary>
        private IDictionary MapTable = new Hashtable();

        /// <summary>
        /// The entity tables whose columns a file interface's references name as "table.column":
        /// the table, then its columns.
        /// </summary>
        private string[][] fileInterfaceQueryTable = new string[][]
        {
            new string[] { "DOB_M_RunningFileInterfaceExport", "Seq", "FileLastModifiedTime" }
        };

        internal static DataTable QueryDBNoAlias(string a_sql, object a_conn = null, params string[] a_values)
        {
            Hashtable _params = new Hashtable();
            int _next = 0;
            string _sql = Regex.Replace(a_sql, @"\?", m => ":p" + _next++);
            for (int i = 0; a_values != null && i < a_values.Length; i++)
                _params["p" + i] = a_values[i];
            return Dao.query(_sql, _params);
        }

        private DataTable QueryDB(string a_sql, object a_conn, IDictionary a_map)
        {
            DataTable _table = QueryDBNoAlias(a_sql, a_conn);
            foreach (DictionaryEntry _alias in a_map)
            {
                if (_table.Columns.Contains((string)_alias.Key))
                    _table.Columns[(string)_alias.Key].ColumnName = (string)_alias.Value;
            }
            return _table;
        }

        private DataTable QueryDB(string a_sql, object a_conn, params string[] a_values)
        {
            return QueryDBNoAlias(a_sql, a_conn, a_values);
        }

        /// <summary>
        /// As QueryDB, with the values named; they are taken in order.
        /// </summary>
        private DataTable QueryDB(string a_sql, object a_conn, string[] a_names, string[] a_values)
        {
            return QueryDBNoAlias(a_sql, a_conn, a_values);
        }

        private string updateDB(string a_sql)
        {
            Dao.update(a_sql.StartsWith("DB#C:") ? a_sql.Substring(5) : a_sql, new Hashtable());
            return "";
        }

        /// <summary>
        /// The rows the entity tables add to the statement's rows, matched by their Seq.
        /// </summary>
        private DataTable JoinForFileInterfaceEntity(string a_sql, object a_conn, string[][] a_entities, params string[] a_values)
        {
            DataTable _rows = QueryDBNoAlias(a_sql, a_conn, a_values);
            foreach (string[] _entity in a_entities)
            {
                foreach (DataRow _row in _rows.Rows)
                {
                    DataTable _entity_rows = QueryDBNoAlias("select " + String.Join(", ", _entity, 1, _entity.Length - 1) + " from " + _entity[0] + " where Seq = ?", a_conn, _row["Seq"].ToString());
                    foreach (DataColumn _column in _entity_rows.Columns)
                    {
                        if (!_rows.Columns.Contains(_column.ColumnName))
                            _rows.Columns.Add(_column.ColumnName, _column.DataType);
                        if (_entity_rows.Rows.Count > 0 && _row.IsNull(_column.ColumnName))
                            _row[_column.ColumnName] = _entity_rows.Rows[0][_column.ColumnName];
                    }
                }
            }
            return _rows;
        }

        private ReportParam getReportParameterBySeq(string a_seq)
        {
            DataTable _reports = QueryDBNoAlias("select * from DOB_M_FileInterfaceReport where Seq = ?", null, a_seq);
            if (_reports.Rows.Count == 0)
                return null;
            ReportParam _param = new ReportParam();
            _param.reportClass = _reports.Rows[0]["ReportClass"].ToString();
            _param.reportName = _reports.Rows[0]["ReportName"].ToString();
            _param.reportPageUrl = _reports.Rows[0]["ReportPageUrl"].ToString();
            return _param;
        }

        private DataTable getActiveFileInterfaceStoreProcedures(string a_seq)
        {
            return QueryDBNoAlias("select * from DOB_M_FileInterfaceStoredProcedure where File_Seq = ? and Status = 'Y' order by OrderInSeq", null, a_seq);
        }

        private void deleteGeneratedReport(string a_file)
        {
            RptGenerator.release(a_file);
        }

        /// <summary>
        /// With a row, starts the schedule of its import and empty status tables; returns the
        /// schedule table, or with a_status the upload status table.
        /// </summary>
        private DataTable tableSchedule(DataRow a_row, bool a_status)
        {
            if (a_row != null || l_tableSchedule == null)
            {
                l_tableSchedule = a_row == null ? new DataTable() : ImportScheduler.getDefaultField(a_row);
                l_downloadStatus = new DataTable();
                foreach (string _column in new string[] { ImportID, "ImportTime", "Status", "Description", RECORDSUCCESS, RECORDSUPDATESUCCESS, RECORDERROR, RECORDTOTAL })
                {
                    if (!l_tableSchedule.Columns.Contains(_column))
                        l_tableSchedule.Columns.Add(_column);
                    l_downloadStatus.Columns.Add(_column);
                }
                l_uploadStatus = l_downloadStatus.Clone();
            }
            return a_status ? l_uploadStatus : l_tableSchedule;
        }

        private void logDetail(int a_level, string a_name, string a_path, DataTable a_schedule, DataTable a_status)
        {
            Util.log("File interface " + a_name + " [" + a_path + "]: " + a_schedule.Rows.Count + " scheduled, " + a_status.Rows.Count + " status rows", a_level > 1 ? LogLevel.Info : LogLevel.Debug);
        }

        private void logDetail(string a_id, string a_msg)
        {
            Util.log("File interface " + a_id + ": " + a_msg, LogLevel.Error);
        }
    }
}
