/*
 * Runs database work for the server. Transaction objects are dispatched by runtime type to execute
 * overloads that write SQL statements, data tables, data sets and control tables. Queries are
 * resolved by key from T_SQL and read through data adapters. Each execute overload opens its own
 * connection through openConn when no transaction is passed, and closes it only if openConn
 * reports that it opened one. Lookup queries take their SQL and parameter definitions from T_SQL
 * and T_SQL_PARAM, and results are cached under keys built by getDataCacheKey. Control-table
 * writes also build audit-trail rows from the table's added rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using lib.util;

namespace lib.data {
  public partial class ServerDBEngine : IServerDBEngine, lib.service.IService {
    /// <summary>
    /// Holds the system and site connection details. Connection-info queries and DB type checks in
    /// this class go through it.
    /// </summary>
    private ConnectionManager connMgr;
    /// <summary>
    /// Holds only the system site. getAllSiteId builds a separate array with the same single entry
    /// rather than returning this one.
    /// </summary>
    private string[] allSites;
    // for system audit logging
    private Dictionary<string, AuditTrailLogger> siteAuditLog = new Dictionary<string, AuditTrailLogger>();
    private DataTable EmptyTable = new DataTable();
    public const String IdxSqlSite = "idx_site";
    public const String IdxSqlSiteSql = "idx_site_sql";
    public const String IdxSqlSiteParam = "idx_site_param";
    /// <summary>
    /// A String.Format template: {1} is placed in front of the IDX_FILE table name and {0} in front
    /// of the filId parameter name.
    /// </summary>
    private String IdxSqlSchemaSql = "select IDX_FLD_ID, IDX_NAME, IDX_COLS, IDX_TYPE, IDX_STATUS from {1}IDX_FILE where FIL_ID = {0}filId ORDER BY IDX_NAME, IDX_FLD_ID ";
    private WaitCallback funcExecuteTransactionAsync;
    /// <summary>
    /// Holds SQL statistics per control key. getControlInfo stores a fresh SqlStatInfo under each
    /// key it reads, and showStatistics reports the count and average duration of every stored
    /// entry.
    /// </summary>
    private KeyObjectFactory<String, SqlStatInfo> sqlStat = new KeyObjectFactory<string, SqlStatInfo>();
    private TimerProcess showStatTimer;
    /// <summary>
    /// Chooses the write path used when no data adapter is requested: true sends data tables to
    /// executeDataTable, false sends them to executeBulkCopy.
    /// </summary>
    private bool isAllSqlDbRowCommittedSnapshotEnabled = true;

    public ServerDBEngine() {
      connMgr = new ConnectionManager();
      allSites = new String[] { Util.CO_SYSTEM_SITE };
      showStatTimer = new TimerProcess(new ShowStatTimer(this));
      // The statistics timer starts as soon as an engine is built, before any connection info is
      // set.
      showStatTimer.start();
    }
    
    public void connectServerService() {
    }

    /// <summary>
    /// Each call returns a new one-element array, so a caller that changes it cannot alter the
    /// engine's site list.
    /// </summary>
    public string[] getAllSiteId() {
      return new string[] { Util.CO_SYSTEM_SITE };
    }

    public void setSystemConnectionInfo(DbConnectionInfo a_info) {
      connMgr.setSystemConnectionInfo(a_info);
      // The backup connection info is updated right after the system connection changes, in that
      // order on every call.
      connMgr.updateBackupConnectionInfo();
    }
    
    public void resetSiteConnectionInfo() {
      connMgr.resetSiteConnectionInfo();
    }

    private String translateSql(string a_site, String a_sql, SqlParameterRow a_replace_row) {
      return a_sql;
    }
    /**
     * return the number of affect row.
     * if the sql is a INSERT, UPDATE, then the number is the affect row number. 
     * if there is multiple rows affected, should the number be simply sum of all?
     * and the return value will of no use if the sql is a statement with multiple command. 
     * such commands maybe an "insert all", an "update + insert", and so on.
     * Finally, I should note that some database drivers return "-1" whenever an insert or update statement is.
     * executed.
     * 
     */
    private int execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, SqlStatementTransactionObject a_tran_obj) {
      int result = 0;
      bool closeConn = false;
      // Outside a transaction, a connection is opened and closeConn reports whether it must be
      // closed here. Inside one, the caller's connection is used and left open, because closing it
      // would end the caller's transaction.
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;
      try {
        IDbCommand comm = convertStatement(a_conn, a_tran_obj.statement);

        // Within a transaction, the command is enlisted and prepared before it runs; without one,
        // it runs directly.
        if (a_tran == null) {
          result = comm.ExecuteNonQuery();
        } else {
          comm.Transaction = a_tran;
          comm.Prepare();
          result = comm.ExecuteNonQuery();
        }
      } finally {
        if (closeConn && a_conn != null) {
          a_conn.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Same open, enlist, prepare and close flow as the IDbTransaction overload, but for a
    /// SqlTransaction.
    /// </summary>
    private int execute(string a_site, IDbConnection a_conn, SqlTransaction a_tran, SqlStatementTransactionObject a_tran_obj, Boolean isTVP) {
      int result = 0;
      bool closeConn = false;
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;
      try {
        IDbCommand comm = convertStatement(a_conn, a_tran_obj.statement);

        if (a_tran == null) {
          result = comm.ExecuteNonQuery();
        } else {
          comm.Transaction = a_tran;
          comm.Prepare();
          result = comm.ExecuteNonQuery();
        }
      } finally {
        if (closeConn && a_conn != null) {
          a_conn.Close();
        }
      }
      return result;
    }

    private Boolean isTableUpdatable(String[] a_update_fields) {
      // True only for a non-null, non-empty array whose first entry is not the empty string.
      // {"NAME"} and {"NAME", ""} pass; {""} and an empty array fail.
      return a_update_fields != null && a_update_fields.Length > 0 && a_update_fields[0] != "";
    }

    /// <summary>
    /// Writes each changed row of a_table with its own generated statement, choosing insert, delete
    /// or update by row state. Unchanged rows produce no statement.
    /// </summary>
    private int executeTableSql(IDbConnection a_conn, IDbTransaction a_tran, String a_table_name, String[] a_pk_fields, String[] a_update_fields, DataTable a_table) {
      int result = 0;
      IDbCommand comm = null;
      // The check runs before the first row, so a table without update fields fails without
      // writing anything.
      if (!isTableUpdatable(a_update_fields)) {
        throw new Exception("Table " + a_table_name + " doesn't specify update_fields, cannot insert, update or delete on individual fields.");
      }
      try {
        foreach (DataRow row in a_table.Rows) {
          if (row == null) continue;
          String sql = null;
          switch (row.RowState) {
            // For table T with key {ID} and update fields {NAME, AGE}, this builds insert into T
            // ("ID", "NAME", "AGE") values ({0}ID, {0}NAME, {0}AGE). The key loop always adds a
            // trailing comma, which relies on isTableUpdatable having guaranteed at least one
            // update field.
            case DataRowState.Added:
              sql = "insert into " + a_table_name + " (";
              foreach (string field in a_pk_fields) {
                sql += "\"" + field + "\", ";
              }
              for (int i = 0; i < a_update_fields.Length; i++) {
                sql += (i == a_update_fields.Length - 1) ? "\"" + a_update_fields[i] + "\"" : "\"" + a_update_fields[i] + "\", ";
              }
              sql += ") values (";

              foreach (String pk in a_pk_fields) {
                sql += "{0}" + pk + ", ";
              }
              for (int i = 0; i < a_update_fields.Length; i++) {
                sql += (i == a_update_fields.Length - 1) ? "{0}" + a_update_fields[i] : "{0}" + a_update_fields[i] + ", ";
              }
              sql += ")";

              // convertStatement turns each {0}-marked name into a command parameter. The
              // statement is rebuilt and converted again for every row.
              comm = convertStatement(a_conn, new SqlStatement(sql, "{0}"));
              if (a_tran != null) {
                comm.Transaction = a_tran;
              }


              // The first character of each parameter name is dropped to get the column name, and
              // that column's current value is bound.
              foreach (IDataParameter p in comm.Parameters) {
                String fld_name = p.ParameterName.Substring(1);
                p.Value = row[fld_name];
              }
              comm.ExecuteNonQuery();
              break;
            // Deleted rows carry no current version, so key values are read from the Original row
            // version. For keys {ID, SEQ} the text is delete from T where ID = {0}ID and SEQ =
            // {0}SEQ.
            case DataRowState.Deleted: {
                sql = "delete from " + a_table_name + " where ";
                for (int i = 0; i < a_pk_fields.Length; i++) {
                  String key = a_pk_fields[i];
                  sql += (i == 0) ? key + " = {0}" + key + " " : "and " + key + " = {0}" + key + " ";
                }
                comm = convertStatement(a_conn, new SqlStatement(sql, "{0}"));
                if (a_tran != null) {
                  comm.Transaction = a_tran;
                }
                foreach (IDataParameter p in comm.Parameters) {
                  String fld_name = p.ParameterName.Substring(1);
                  p.Value = row[fld_name, DataRowVersion.Original];
                }
                comm.ExecuteNonQuery();
                break;
              }
            // Parameters whose name starts with "o" get the Original row version of the column;
            // all others get the Current version.
            case DataRowState.Modified: {
                sql = "update " + a_table_name + " set ";
                for (int i = 0; i < a_update_fields.Length; i++) {
                  String field = a_update_fields[i];
                  sql += (i == a_update_fields.Length - 1) ? "\"" +field + "\" = {0}" + field + " " : "\"" + field + "\" = {0}" + field + ", "; 
                }
                sql += "where ";
                for (int i = 0; i < a_pk_fields.Length; i++) {
                  String key = a_pk_fields[i];
                  sql += (i == 0) ? "\""+ key + "\" = {o}" + key + " " : "and " + "\"" + key + "\" = {o}" + key + " ";
                }
                comm = convertStatement(a_conn, new SqlStatement(sql, "{0}"));

                if (a_tran != null) {
                  comm.Transaction = a_tran;
                }
                foreach (IDataParameter p in comm.Parameters) {
                  if (p.ParameterName.StartsWith("o")) {
                    String fld_name = p.ParameterName.Substring(1);
                    p.Value = row[fld_name, DataRowVersion.Original];
                  }
                  else {
                    String fld_name = p.ParameterName.Substring(1);
                    p.Value = row[fld_name, DataRowVersion.Current];
                  }
                }
                comm.ExecuteNonQuery();
                break;
              }
          }
        }
      } finally {
      }
      return result;
    }

    /// <summary>
    /// Binds each listed field to the parameter named symbol plus field, skipping fields that have
    /// no such parameter. A null array binds nothing, and a null value is bound as DBNull.
    /// </summary>
    private void setDbCommandParameterValue(IDbCommand a_command, String a_symbol, String[] a_fields, DataRow a_row, DataRowVersion a_version) {
      if (a_fields == null) {
        return;
      }
      foreach (string field in a_fields) {
        IDbDataParameter param = (IDbDataParameter)a_command.Parameters[a_symbol + field];
        if (param == null) {
          continue;
        }
        if (a_row[field, a_version] == null) {
          param.Value = DBNull.Value;
        } else {
          param.Value = a_row[field, a_version];
        }
      }
    }
      
    private int execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, DataSetTransactionObject a_tran_obj) {
      int result = 0;
      // Only the first table of the data set is used, both by the paths without an adapter and for
      // the error count.
      DataTable table = a_tran_obj.dataset.Tables[0];
      bool closeConn = false;
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;
      try {
        // With a data adapter, the result is the number of rows left with errors after Update, not
        // the number of rows written. Otherwise it is the count returned by the chosen write path.
        if (a_tran_obj.use_data_adapter) {
          using (System.Data.Common.DbDataAdapter da = createWritableDataAdapter(a_conn, a_tran, a_tran_obj.table_name, a_tran_obj.pk_fields, a_tran_obj.update_fields)) {
            da.Update(a_tran_obj.dataset);
            result = table.GetErrors().Length;
          }
        } else {
          if (this.isAllSqlDbRowCommittedSnapshotEnabled) {
            result = executeDataTable(a_conn, a_tran, table);
          } else {
            result = executeBulkCopy(a_conn, a_tran, table);
          }
        }
      }
      finally {
        if (closeConn && a_conn != null) {
          a_conn.Close();
        }
      }
      return result;
    }
      
    /// <summary>
    /// Same as the data-set overload, but for a single table held directly by the transaction
    /// object.
    /// </summary>
    private int execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, DataTableTransactionObject a_tran_obj) {
      int result = 0;
      bool closeConn = false;
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;
      try {
        if (a_tran_obj.use_data_adapter) {
          using (System.Data.Common.DbDataAdapter da = createWritableDataAdapter(a_conn, a_tran, a_tran_obj.table_name, a_tran_obj.pk_fields, a_tran_obj.update_fields)) {
            da.Update(a_tran_obj.table);
            result = a_tran_obj.table.GetErrors().Length;
          }
        } else {
          if (this.isAllSqlDbRowCommittedSnapshotEnabled) {
            result = executeDataTable(a_conn, a_tran, a_tran_obj.table);
          } else {
            result = executeBulkCopy(a_conn, a_tran, a_tran_obj.table);
          }
        }
      } finally {
        if (closeConn && a_conn != null) {
          a_conn.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// Writes the changed rows of a data table through the row-level writer, using the table's own
    /// name and field lists. Outside a transaction, it handles an exclusive error by checking for
    /// conflicts and retrying.
    /// </summary>
    private int executeDataTable(IDbConnection a_conn, IDbTransaction a_tran, DataTable a_table) {
      int result = 0;
      // Table name, key fields and update fields come from the table's extended properties; a
      // missing table name makes ToString throw NullReferenceException.
      String table_name = a_table.ExtendedProperties[Util.CO_TableName].ToString();
      String[] pk_fields = (String[])a_table.ExtendedProperties[Util.CO_PrimaryKey];
      String[] update_fields = (String[])a_table.ExtendedProperties[Util.CO_UpdateField];

      // Outside a transaction, a table with no pending changes returns 0 at once, without touching
      // the database. Inside a transaction the write runs anyway.
      if (a_tran == null && a_table.GetChanges() == null) {
        return result;
      }

      try {
        DataRow[] rows;
        // The clone has the table's structure but no rows; it is passed to the row writer
        // alongside the selected rows.
        DataTable serverLogTable = a_table.Clone();
        lib.util.UserInfo userInfo = serverLogTable.ExtendedProperties[Util.CO_UserInfo] != null ?
        serverLogTable.ExtendedProperties[Util.CO_UserInfo] as lib.util.UserInfo:null;
        
        // The loop repeats only after an exclusive error whose re-read rows match the table; a
        // mismatch throws and ends it.
        bool retry = true;
        while (retry) {
          retry = false;
          if (a_tran == null) {

            // For MySQL, only added, modified and deleted rows are written. For other types,
            // Select() returns the current rows, which include unchanged rows and leave out
            // deleted ones.
            if (getSiteConnectionDBType(Util.CO_SYSTEM_SITE) == DbConnectionInfo.DBType.MySQL) {
              rows = a_table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted );
            } else {
              rows = a_table.Select();
            }
            result = executeDataTable(a_conn, a_tran, serverLogTable, pk_fields, update_fields, rows, new DataRowVersion[] { DataRowVersion.Default, DataRowVersion.Original });
            // A zero count together with an exclusive error starts the conflict check. The table's
            // cache is cleared, rows are re-read by the optimistic-check fields with a limit of
            // 100, and any column that differs from the downloaded table throws with resource
            // message msg346.
            if (result == 0 && Util.isDbExclusiveError(out string errMsg)) {
              DownloadSingleDataTable downloadTable;
              {
                clearTableCacheBySqlKey(Util.CO_SYSTEM_SITE, table_name);
                downloadTable = DownloadDataTableCommand.getDownloadTableByOptimisticCheckingFields(pk_fields, a_table);
                retrieveTable(Util.CO_SYSTEM_SITE, downloadTable.sqlKey, new lib.data.ParameterRow(), null, 100);
                DataTable conflictTable = retrieveTableCache(Util.CO_SYSTEM_SITE, downloadTable.sqlKey, null, null, 100);
                if (conflictTable != null && !Util.isEntireColumnIdentical(downloadTable.table, conflictTable)) {
                  throw new Exception(Util.getResManager().getString("msg346"));
                }
              }
              // When the rows still match, the error is written to the system audit trail and the
              // write is tried again.
              getSystemAuditTrailLogger().log(downloadTable.table.TableName, pk_fields, update_fields, "Exclusive Error", errMsg);
              retry = true;
            }
          } else {
            // Inside a transaction only changed rows are written, and no conflict check or retry
            // is done.
            rows = a_table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
            result = executeDataTable(a_conn, a_tran, serverLogTable, pk_fields, update_fields, rows, new DataRowVersion[] { DataRowVersion.Default, DataRowVersion.Original });
            // A positive count caches the written table under the key table_name twice: once with
            // the table name as the site and once under the system site.
            if (result > 0) {
              setTableCache(table_name, table_name, new lib.data.ParameterRow(), new lib.data.SqlParameterRow(), a_table, true);
              setTableCache(Util.CO_SYSTEM_SITE, table_name, new lib.data.ParameterRow(), new lib.data.SqlParameterRow(), a_table, true);
            }
          }
        }
      } catch (DataException e) {
        // Only the message of the caught exception is kept, prefixed with the table name.
        throw new DataException("table.name: " + table_name + ", error.msg: " + e.Message);
      }
      return result;
    }
      
    private int executeBulkCopy(IDbConnection a_conn, IDbTransaction a_tran, DataTable a_table) {
      int result = 0;
      return result;
    }
      
    /// <summary>
    /// Holds the key and update field lists for one control key, as read from T_CONTROL_INFO_DEF.
    /// </summary>
    public class ControlInfo {
      public String[] pk_fields;
      public String[] update_fields;
    };

    private ControlInfo getControlInfo(string a_control_key, DataTable a_table) {
      ControlInfo controlInfo = new ControlInfo();
      {
        // On every successful return, these values from the table's extended properties are
        // replaced by the ones read from T_CONTROL_INFO_DEF. A missing key or a missing row throws
        // instead.
        controlInfo.pk_fields = (String[])a_table.ExtendedProperties["CO.PrimaryKey"];
        controlInfo.update_fields = (String[])a_table.ExtendedProperties["CO.UpdateField"];
      }
      
      if (a_control_key == null || a_control_key.Length==0) {
        throw new Exception("Control.info Primary.key does not exist!");
      }

      this.sqlStat.put(a_control_key, new SqlStatInfo());

      // Single quotes in the key are doubled, so O'K is queried as 'O''K'.
      String sql = "select * from T_CONTROL_INFO_DEF where CNTL_PK_ID = '" + a_control_key.Replace("'", "''") + "'";
      DataTable dt = retrieveTableBySql(Util.CO_SYSTEM_SITE, sql, new lib.data.ParameterRow(), new lib.data.SqlParameterRow(), 1);

      if (dt.Rows.Count == 0) {
        throw new Exception("Control.info '" + a_control_key + "' does not exist!");
      }
      DataRow r = dt.Rows[0];
      // CNTL_PK and CNTL_TABLE_UPD_CHNG must hold strings; a DBNull value makes the cast throw
      // InvalidCastException.
      String pk = (String)r["CNTL_PK"];
      String update_f = (String)r["CNTL_TABLE_UPD_CHNG"];
      // Both lists are split on commas and trimmed, so "ID, SEQ" becomes {"ID", "SEQ"}.
      String[] pk_ary = pk.Split(new char[] { ','});
      String[] update_f_ary = update_f.Split(new char[] { ','});
      String[] pk_fld = new String[pk_ary.Length];
      String[] update_fld = new String[update_f_ary.Length];
      
      for (int i = 0; i < pk_ary.Length; i++) {
        pk_fld[i] = pk_ary[i].Trim();
      }

      for (int i = 0; i < update_f_ary.Length; i++) {
        update_fld[i] = update_f_ary[i].Trim();
      }
      controlInfo.pk_fields = pk_fld;
      controlInfo.update_fields = update_fld;

      return controlInfo;
    }

    private int execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, ControlDataTableTransactionObject a_tran_obj) {
      int result = 0;
      bool closeConn = false;
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;

      // The control key is checked here, before the write, and a missing key throws.
      ControlInfo controlInfo = getControlInfo(a_tran_obj.control_tbl_key, a_tran_obj.table);
      
      // Audit rows are built before the write because the adapter's Update accepts changes. That
      // turns added rows into unchanged ones, which logAuditTrail would no longer pick up.
      List<AuditLogParameter> siteAuditLogs = logAuditTrail(a_tran_obj.audit_row, a_tran_obj.control_tbl_key, a_tran_obj.table_name, a_tran_obj.update_fields,
                                        a_tran_obj.table, a_tran_obj.audit_level);
      try {
        if (a_tran_obj.use_data_adapter) {

          using (System.Data.Common.DbDataAdapter da = createWritableDataAdapter(a_conn, a_tran, a_tran_obj.table_name, a_tran_obj.pk_fields, a_tran_obj.update_fields)) {
            da.Update(a_tran_obj.table);
            result = a_tran_obj.table.GetErrors().Length;
          }
        } else {
          if (this.isAllSqlDbRowCommittedSnapshotEnabled) {
            result = executeDataTable(a_conn, a_tran, a_tran_obj.table);
          } else {
            result = executeBulkCopy(a_conn, a_tran, a_tran_obj.table);
          }
        }

        // The audit rows are written after the data, with the same connection and transaction.
        if (siteAuditLogs != null && siteAuditLogs.Count > 0) {
          execute(a_site, a_conn, a_tran, siteAuditLogs);
        }
      } finally {
        if (closeConn && a_conn != null) {
          a_conn.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// With a table mapping, writes a control data set through its MAINTENANCE and CHECKING
    /// sub-transactions; without one, writes the control table directly. With maker-checker on,
    /// only the checking sub-transaction runs and 0 is returned. Otherwise this method then writes
    /// the checking table itself, using the control info of the suffixed keys. Its audit rows are
    /// appended to a_site_audit_logs for the caller.
    /// </summary>
    private int execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, ControlDataSetTransactionObject a_tran_obj, string a_audit_id,
                        List<AuditLogParameter> a_site_audit_logs, bool a_maker_checker_enabled) {
      int result = 0;
      bool closeConn = false;
      String tableName;
      a_conn = a_tran == null ? openConn(a_site, null, out closeConn) : a_conn;
      // Only checks that the audit key exists in T_CONTROL_INFO_DEF; the control info is read
      // again below.
      getControlInfo(a_audit_id, a_tran_obj.control_table);
      AuditLogParameter row = a_tran_obj.audit_row;
      // AC_ID is filled from a_audit_id only when the audit row has none.
      if (row["AC_ID"] == null) {
        row["AC_ID"] = a_audit_id;
      }

      DataTable maintenanceTable;
      DataTable checkingTable;
      if (a_tran_obj.table_mapping != null) {
        maintenanceTable = a_tran_obj.table_mapping["MAINTENANCE"].table;
        checkingTable = a_tran_obj.table_mapping["CHECKING"].table;

        if (!a_maker_checker_enabled) {
          // The maintenance audit row gets the shared audit values, an insert operation, and a
          // record key from the first added checking row. This requires at least one added row;
          // with none, rows[0] throws IndexOutOfRangeException.
          DataRow[] rows = checkingTable.Select("", "", DataViewRowState.Added);
          ((ControlDataTableTransactionObject)a_tran_obj.table_mapping["MAINTENANCE"]).audit_row.values.putAll(row);
          ((ControlDataTableTransactionObject)a_tran_obj.table_mapping["MAINTENANCE"]).audit_row["AC_OPERATION"] = Util.CO_INSERT_ACTION;
          ((ControlDataTableTransactionObject)a_tran_obj.table_mapping["MAINTENANCE"]).audit_row["AC_REC_KEY"] = Util.combinePkKey(rows[0], a_tran_obj.control_table);
          a_tran_obj.table_mapping["MAINTENANCE"].execute();
        }

        // The checking sub-transaction runs in both modes. With maker-checker on, the method stops
        // right after it, closing only a connection it opened itself.
        a_tran_obj.table_mapping["CHECKING"].execute(); //Checking table
        if (a_maker_checker_enabled) {
          if (closeConn && a_conn != null) {
            a_conn.Close();
          }
          return result;
        }
        tableName = checkingTable.TableName;
      } else {
        maintenanceTable = null;
        checkingTable = a_tran_obj.control_table;
        tableName = checkingTable.TableName;
      }

      ControlInfo maintenance_info;
      ControlInfo checking_info;

      // Without a mapping, both infos come from the audit key. With one, each comes from the audit
      // key plus its maintenance or check suffix.
      if (maintenanceTable == null) {
        maintenance_info = getControlInfo(a_audit_id, a_tran_obj.control_table);
        checking_info = maintenance_info;
      } else {
        maintenance_info = getControlInfo(a_audit_id + Util.CO_MAINTENANCE_SUFF, maintenanceTable);
        checking_info = getControlInfo(a_audit_id + Util.CO_CHECK_SUFF, checkingTable);
      }

      List<AuditLogParameter>  siteAuditLogs = logAuditTrail(a_tran_obj.audit_row, a_audit_id, tableName, maintenance_info.update_fields,
                                        checkingTable, a_tran_obj.audit_level);
      a_site_audit_logs.AddRange(siteAuditLogs);
      // When checking and maintenance share the same key and update fields, the adapter path is
      // used; otherwise executeTableSql writes each row.
      bool isCheckingInfoSameAsMaintenanceInfo = Util.isArrayEqual(checking_info.pk_fields, maintenance_info.pk_fields) &&
                                                 Util.isArrayEqual(checking_info.update_fields, maintenance_info.update_fields);
      if (a_tran_obj.use_data_adapter) {
        if (isCheckingInfoSameAsMaintenanceInfo) {
          using (System.Data.Common.DbDataAdapter da = createWritableDataAdapter(a_conn, a_tran, tableName, checking_info.pk_fields, checking_info.update_fields)) {
            da.Update(checkingTable);
            result = checkingTable.GetErrors().Length;
          }
        } else {
          result = executeTableSql(a_conn, a_tran, tableName, checking_info.pk_fields, checking_info.update_fields, checkingTable);
        }
      } else {
        if (this.isAllSqlDbRowCommittedSnapshotEnabled) {
          result = executeDataTable(a_conn, a_tran, checkingTable);
        } else {
          result = executeBulkCopy(a_conn, a_tran, checkingTable);
        }
      }
      if (closeConn && a_conn != null) {
        a_conn.Close();
      }
      return result;
    }

    public void logSiteAuditTrail(String a_site, Exception a_exception,params AuditLogParameter[] a_params) {
      // Wraps the parameters in a list for the list-based overload; a call with no parameters
      // passes an empty list.
      List<AuditLogParameter> siteAuditLogs = new List<AuditLogParameter>(a_params);
      logSiteAuditTrail(a_site, siteAuditLogs, a_exception);
    }

    private AuditTrailLogger getSiteAuditTrailLogger(String a_site) {
      // MySQL sites use their own logger from siteAuditLog, which gives null if none is
      // registered. All other sites share the system logger.
      bool isDbSqlSite = getSiteConnectionDBType(a_site) == DbConnectionInfo.DBType.MySQL;
      AuditTrailLogger logger = null;
      if (isDbSqlSite) {
        siteAuditLog.TryGetValue(a_site, out logger);
      } else {
        logger = getSystemAuditTrailLogger();
      }
      return logger;
    }

    private List<AuditLogParameter> logAuditTrail(AuditLogParameter a_audit_row, string a_control_key_fields, string a_table_key_fields, string[] a_table_update_fields,
                                                  DataTable a_table, string a_audit_level) {
      // A table counts as a maintenance table only when both status extended properties hold
      // strings.
      string m_status_1 = a_table.ExtendedProperties[Util.CO_Status1] as string;
      string m_status_2 = a_table.ExtendedProperties[Util.CO_Status2] as string;

      bool isMaintenanceTable = m_status_1 != null && m_status_2 != null;
      // row and log_param are the caller's object, so the header fields set below remain on
      // a_audit_row after the method returns.
      AuditLogParameter row = a_audit_row;
      
      AuditLogParameter log_param = row;

      row["AC_AUDIT_DEFAULT"] = null;
      row["AC_TBL_NAME"] = a_table_key_fields;
      row["AC_STATUS_1"] = m_status_1;
      row["AC_STATUS_2"] = m_status_2;
      row["AC_OPERATION"] = Util.CO_INSERT;

      DataTable resultLogTable = a_table.Clone();

      DataTable logTable = null;
      string[] primaryKeyFields = null;
      // When the log table is enabled, rows come from the table stored under CO_CheckStatus, or
      // from a_table itself if there is none. Otherwise logTable stays null and no rows are
      // copied.
      if (logManager.isLogTableEnabled()) {
        logTable = a_table.ExtendedProperties[Util.CO_CheckStatus] as DataTable;
        if (logTable == null) {
          logTable = a_table;
        }
        primaryKeyFields = (string[])logTable.ExtendedProperties[Util.CO_PrimaryKey];
      }

      if (logTable != null) {
        // Select() returns an array, so removing a row from logTable below does not disturb this
        // loop.
        DataRow[] rows = logTable.Select();
        for (int i = 0; i < rows.Length; i++) {
          DataRow r = rows[i];
          if (r.RowState != DataRowState.Added) {
            continue;
          }
          if (isMaintenanceTable) {
            // In a maintenance table whose key fields equal the update fields, an added row is
            // removed from the log table while other added rows remain. It is still copied into
            // the result below. The count is taken again each time, so with three added rows the
            // first two are removed and the last stays.
            if (Util.isArrayEqual(primaryKeyFields, a_table_update_fields)) {
              DataRow[] otherRows = logTable.Select("", "", DataViewRowState.Added);
              if (otherRows != null && otherRows.Length > 1) {
                logTable.Rows.Remove(r);
              }
            }
          }

          DataRow row_copy = resultLogTable.NewRow();
          lib.info.DataRowFacade f_log = new lib.info.DataRowFacade(row_copy);

          // The record key uses the control key fields and the row key uses the table key fields,
          // each joined with commas by combinePkKey.
          string rec_key_1 = Util.combinePkKey(r, a_control_key_fields, ',');
          string rec_key_2 = Util.combinePkKey(r, a_table_key_fields, ',');

          f_log.set("AC_REC_KEY", rec_key_1);
          f_log.set("AC_TBL_ROW_KEY", rec_key_2);

          copyRowDataToRow(r, row_copy);
          resultLogTable.Rows.Add(row_copy);
        }
      }

      List<AuditLogParameter> ret_siteAuditLogs = new List<AuditLogParameter>();
      // writeRecordTableLog fills the returned list through its ref argument.
      logManager.writeRecordTableLog(logTable, resultLogTable, log_param, a_audit_level, ref ret_siteAuditLogs);
      return ret_siteAuditLogs;
    }
    
    /// <summary>
    /// Groups the insert, update and delete commands for one table.
    /// </summary>
    public class DbCommands {
      public IDbCommand insert;
      public IDbCommand update;
      public IDbCommand delete;
    }

    /// <summary>
    /// Holds running totals per key; showStatistics reports totalDuration divided by count as the
    /// average.
    /// </summary>
    public class SqlStatInfo {
      public int count;
      public double totalDuration;
    }
    
    public void executeTransactionAsync(string a_site, Transaction a_tran) {

    }

    private void executeTransactionAsyncFunc(object state) {

    }
    
    /// <summary>
    /// Accepts only SQL statement, control data table and control data set objects; any other type
    /// throws. Control data sets run under the system audit key with maker-checker off and a new
    /// audit list.
    /// </summary>
    public int executeAdminTransaction(string a_site, Transaction a_tran) {
      int result = 0;
      Stopwatch s = new Stopwatch();
      s.Start();

      String errmsg;

      try {
        if (a_tran is SqlStatementTransactionObject) {
          SqlStatementTransactionObject tran_obj = (SqlStatementTransactionObject)a_tran;
          result = execute(a_site, null, null, tran_obj);
          debugOut("executeAdminTransaction elapsed {0}", s.Elapsed.ToString(@"m\:ss\.ffff"));
        } else if (a_tran is ControlDataTableTransactionObject) {
          ControlDataTableTransactionObject tran_obj = (ControlDataTableTransactionObject)a_tran;
          result = execute(a_site, null, null, tran_obj);
        } else if (a_tran is ControlDataSetTransactionObject) {
          ControlDataSetTransactionObject tran_obj = (ControlDataSetTransactionObject)a_tran;
          List<AuditLogParameter> siteAuditLogs = new List<AuditLogParameter>();
          result = execute(a_site, null, null, tran_obj, Util.CO_SYSTEM, siteAuditLogs, false);
        } else {
          throw new Exception("Invalid transaction object type " + a_tran.GetType().Name + "       !");
        }
        debugOut("executeAdminTransaction elapsed {0}", s.Elapsed.ToString(@"m\:ss\.ffff"));
      } catch (Exception e) {
        // Every failure, including a rejected type, is logged to the system audit trail and to the
        // log before being thrown again to the caller.
        getSystemAuditTrailLogger().logException(e);
        errmsg = Util.printStackTrace(Util.findExceptionCause(e));
        Util.log(errmsg + Environment.NewLine + "Ignore Error and continue.");

        throw e;
      }
      return result;
    }
      
    private void sendAlertEmail(string a_site, string a_content) {
    }
    
    private void executeSqlStatementTransactionObjectList(string a_site, List<SqlStatementTransactionObject> a_site_audit_logs) {
      var tasks = new List<Task>();
      foreach (var log in a_site_audit_logs) {
        // Each statement runs on the thread pool with no transaction, so each opens its own
        // connection and they finish in no fixed order. WaitAll throws an AggregateException if
        // any of them failed.
        tasks.Add(Task.Run(() => { execute(a_site, null, null, log); }));
      }
      Task.WaitAll(tasks.ToArray());
    }

    private void checkRemoteSiteValid(string a_site) {
    }
      
    public int executeRemoteTransaction(string a_remote_site, Transaction a_tran) {
      int result = 0;
      Stopwatch s = new Stopwatch();
      s.Start();
      try {
        checkRemoteSiteValid(a_remote_site);
        // Only ExternalTransaction objects are run, by passing this engine to their own
        // executeTransaction. The stack trace kept on the transaction is logged first.
        if (a_tran is ExternalTransaction) {
          Util.log("Executing External    Transaction:" + Util.printStackTrace(Util.findExceptionCause(a_tran.stackTrace)));
          result = ((ExternalTransaction)a_tran).executeTransaction(a_remote_site, this);
        } else {
          throw new Exception("Invalid transaction object type " + a_tran.GetType().Name);
        }

        debugOut("executeRemoteTransaction elapsed {0}", s.Elapsed.ToString(@"m\:ss\.ffff"));
      } catch (Exception e) {
        getSystemAuditTrailLogger().logException(e);
        String errmsg = Util.printStackTrace(Util.findExceptionCause(e));
        Util.log(errmsg + Environment.NewLine + "Error, Transaction - Stop.");

        throw e;
      }
      return result;
    }
      
    public int executeTransaction(string a_site, Transaction a_tran) {
      // Delegates with isTVP set to false.
      return executeTransaction(a_site, a_tran, false);
    }

    public int executeTransaction(string a_site, Transaction a_tran, bool isTVP) {
      int result = 0;
      Stopwatch s = new Stopwatch();
      s.Start();
      try {
        // Dispatches by runtime type. Unlike executeAdminTransaction, a transaction of any other
        // type falls through and returns 0 without an error.
        if (a_tran is ExternalTransaction) {
          result = ((ExternalTransaction)a_tran).executeTransaction(a_site, this);
          debugOut("executeTransaction elapsed {0}", s.Elapsed.ToString(@"m\:ss\.ffff"));
        } else if (a_tran is SqlStatementTransactionObject) {
          result = execute(a_site, null, null, (SqlStatementTransactionObject)a_tran);
        } else if (a_tran is DataTableTransactionObject) {
          result = execute(a_site, null, null, (DataTableTransactionObject)a_tran);
        } else if (a_tran is DataSetTransactionObject) {
          result = execute(a_site, null, null, (DataSetTransactionObject)a_tran);
        }
      } catch (Exception e) {
        getSystemAuditTrailLogger().logException(e);
        String errmsg = Util.printStackTrace(Util.findExceptionCause(e));
        Util.log(errmsg + Environment.NewLine + "Error, Transaction - Stop.");
        
        throw e;
      }
      return result;
    }

    /// <summary>
    /// The key is the SQL key followed by *name:value for each parameter of a_row, in the row's own
    /// key order. a_sql_row is not part of the key, so calls that differ only there share one key.
    /// For example, key LK1 with SITE="A" and int N=5 gives LK1*SITE:A*N:5.
    /// </summary>
    public static String getDataCacheKey(String a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_row) {
      StringBuilder sb = new StringBuilder();
      int row_cnt = a_row == null ? 0 : a_row.size();



      StringBuilder key_b = new StringBuilder();

      if (a_sql_key != null) {
        key_b.Append(a_sql_key);
      }

      sb.Append(key_b.ToString());

      if (row_cnt > 0) {
        IEnumerator iter = a_row.getKeyMappingSet().GetEnumerator();
        while (iter.MoveNext()) {
          String key = (String)iter.Current;
          String value;
          switch(a_row.getObjFieldType(key)) {
            case ObjectFieldType.Int:
              value = a_row.getInt(key).ToString();
              break;
            // Decimal and date values are formatted with the current culture, so the same value
            // can give different keys under different cultures.
            case ObjectFieldType.Decimal:
              value = a_row.getDecimal(key).ToString();
              break;
            case ObjectFieldType.DateTime:
              value = a_row.getDateTime(key).ToString();
              break;
            default:
              value = a_row.getObj(key, "").ToString();
              break;
          }
          sb.Append("*");
          sb.Append(key);
          sb.Append(":");
          sb.Append(value);
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns the SQL_STATEMENT1 text for a lookup key. The T_SQL row is taken from the lookup
    /// cache under "T_SQL#" plus the key, or queried and cached on a miss. A key with no row
    /// throws.
    /// </summary>
    private String getLookupSql(String a_site, String a_lookup_key) {
      Boolean debug = Util.isDebugEnabled();

      String result = null;

      string lookupsqlkey = a_lookup_key;
      String sql = null;
      DataTable dt = findLookupCache(a_site, "T_SQL#" + lookupsqlkey, null, null);
      if (dt == null) {
        String select_sql = "select * from T_SQL where SQL_PK_ID = '" + (lookupsqlkey ?? "").Replace("'", "''") + "'";

        dt = retrieveTableBySql(Util.CO_SYSTEM_SITE, select_sql, null, null);
        if (dt.Rows.Count > 0) {
          sql = (String)dt.Rows[0]["SQL_STATEMENT1"];
          if (debug)
            Util.debug(lookupsqlkey + ": " + sql);
          setLookupCache(Util.CO_SYSTEM_SITE, "T_SQL#" + lookupsqlkey, null, null, dt);
        } else {
          throw new Exception("T_SQL SQL_PK_ID '" + lookupsqlkey + "' does not exist!");
        }
      } else {
        sql = (String)dt.Rows[0]["SQL_STATEMENT1"];
        if (debug)
          Util.debug(lookupsqlkey + ": " + sql);
      }

      result = sql;

      return result;
    }

    /// <summary>
    /// Builds the SQL parameter row for a lookup from its T_SQL_PARAM definitions. The definition
    /// rows are cached, but values are resolved on every call, so column values always follow the
    /// current a_param_row. When a_sql_row is given, it is filled in place and returned.
    /// </summary>
    private SqlParameterRow getLookupSqlParameterRow(string a_lookup_key, ParameterRow a_param_row, SqlParameterRow a_sql_row) {
      SqlParameterRow sql_row = a_sql_row == null ? new SqlParameterRow() : a_sql_row;

      string lookupsqlkey = a_lookup_key;
      DataTable dt = findLookupCache(Util.CO_SYSTEM_SITE, "T_SQL_PARAM#" + lookupsqlkey, a_param_row, a_sql_row);
      if (dt == null) {
        String select_sql = "select SQLP_NAME, SQLP_VALUE, SQLP_TYPE_CTGRY from T_SQL_PARAM where SQL_PK_ID = '" + (lookupsqlkey ?? "").Replace("'", "''") + "'";
        dt = retrieveTableBySql(Util.CO_SYSTEM_SITE, select_sql, null, null);
        foreach (DataRow r in dt.Rows) {
          String name = (String)r["SQLP_NAME"];
          String value;
          if (r["SQLP_VALUE"] == DBNull.Value) {
            value = null;
          } else {
            value = (String)r["SQLP_VALUE"];
          }
          String ctgry = (String)r["SQLP_TYPE_CTGRY"];

          // Only the first letter of the category counts, compared in upper case. A fixed category
          // puts the stored value as it is, a column category reads the named field of
          // a_param_row, and any other letter throws. An empty category makes ctgry[0] throw.
          if (Char.ToUpper(ctgry[0]) == Util.CO_FIX_PARAM) {
            sql_row.put(name, value);
          } else if (Char.ToUpper(ctgry[0]) == Util.CO_COLUMN_PARAM) {
            if (a_param_row == null) {
              throw new Exception("Row is null - No Field Assigned");
            }
            // A value starting with # reads the named entry from sql_row itself, so that entry
            // must have been put there by an earlier definition row.
            if (value.StartsWith("#")) {
              sql_row.put(name, sql_row.getString(value.Substring(1), "T_SQL#" + lookupsqlkey + "#" + name));
            } else {
              sql_row.put(name, a_param_row.getString(value, null));
              if (Util.isDebugEnabled())
                Util.debug("row " + name + "=" + value);
            }
          } else {
            throw new Exception("Unknown SQL type '" + ctgry + "'");
          }
        }
        setLookupCache(Util.CO_SYSTEM_SITE, "T_SQL_PARAM#" + lookupsqlkey, a_param_row, a_sql_row, dt);
      } else {
        // Same resolution as the cache-miss branch above, applied to the cached definitions; the
        // two loops must be kept in step.
        foreach (DataRow r in dt.Rows) {
          String name = (String)r["SQLP_NAME"];
          String value;
          if (r["SQLP_VALUE"] == DBNull.Value) {
            value = null;
          } else {
            value = (String)r["SQLP_VALUE"];
          }
          String ctgry = (String)r["SQLP_TYPE_CTGRY"];

          if (Char.ToUpper(ctgry[0]) == Util.CO_FIX_PARAM) {
            sql_row.put(name, value);
          } else if (Char.ToUpper(ctgry[0]) == Util.CO_COLUMN_PARAM) {
            if (a_param_row == null) {
              throw new Exception("Row is null - No Field Assigned");
            }
            if (value.StartsWith("#")) {
              sql_row.put(name, sql_row.getString(value.Substring(1), "T_SQL#" + lookupsqlkey + "#" + name));
            } else {
              sql_row.put(name, a_param_row.getString(value, null));
              if (Util.isDebugEnabled())
                Util.debug("row " + name + "=" + value);
            }
          } else {
            throw new Exception("Unknown SQL type '" + ctgry + "'");
          }
        }
      }

      return sql_row;
    }

    /// <summary>
    /// Returns a new ListDictionary that maps each key of a_list to its lookup table, using each
    /// value of a_list as that lookup's ParameterRow.
    /// </summary>
    public IDictionary retrieveLookupTables(string a_site, IDictionary a_list) {
      ListDictionary lTables = new ListDictionary();
      String[] keys = new String[a_list.Keys.Count];
      a_list.Keys.CopyTo(keys, 0);

      foreach ( string lookupKey in keys) {
        lTables.Add(lookupKey, retrieveLookupTable(a_site, lookupKey,  (ParameterRow)a_list[lookupKey],null));
      }
      return lTables;
    }

    /// <summary>
    /// On a cache miss, the SQL and then its parameter row are resolved before querying, and the
    /// result is cached under the bare lookup key.
    /// </summary>
    public DataTable retrieveLookupTable(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
      string lookupsqlkey = a_lookup_key;
      String sql;
      DataTable dt = findLookupCache(a_site, lookupsqlkey, a_row, a_sql_param);
      if (dt == null) {
        sql = getLookupSql(a_site, lookupsqlkey);
        SqlParameterRow p_row = getLookupSqlParameterRow(lookupsqlkey, a_row, a_sql_param);
        dt = retrieveTableBySql(a_site, sql, (ParameterRow)a_row, p_row);
        setLookupCache(a_site, lookupsqlkey, a_row, a_sql_param, dt);
      }
      return dt;
    }

    public  DataTable retrieveLookupTableSchema(string a_site, string a_lookup_key, SqlParameterRow a_sql_param) {
      return retrieveTableSchema(a_site, a_lookup_key, a_sql_param);
    }

    /// <summary>
    /// Keys are copied first because assigning into a_list while enumerating its Keys would
    /// invalidate the enumerator. The values are replaced in place and the same dictionary is
    /// returned.
    /// </summary>
    public IDictionary retrieveTables(string a_site, IDictionary a_list) {

      String[] keys = new String[a_list.Keys.Count];
      a_list.Keys.CopyTo(keys, 0);

      foreach (string k in keys) {
        a_list[k] = retrieveTable(a_site, k, null, null);
      }
      return a_list;
    }

    public DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      return null;
    }
    public DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row) {
      return retrieveTable(a_site, a_sql_key, a_row, null);
    }
      
    private DbConnectionInfo.DBType getSiteConnectionDBType(string a_site) {
      return getSiteConnectionInfo(a_site).dbType;
    }

    public DbConnectionInfo getSiteConnectionInfo(string a_site) {
      return connMgr.getSiteConnectionInfo(a_site);
    }

    public DbConnectionInfo findSiteConnectionInfo(string a_site) {
      return connMgr.findSiteConnectionInfo(a_site);
    }

    private String getSql(string a_site, string a_key) {
      String sql=null;
      String select_sql = "select SQL_STATEMENT1 from T_SQL where SQL_PK_ID = '" + (a_key ?? "").Replace("'", "''") + "'";
      DataTable dt = retrieveTableBySql(a_site, select_sql, null, null);
      if (dt.Rows.Count > 0) {
        sql = (String)dt.Rows[0]["SQL_STATEMENT1"];
      } else {
        // A missing key logs a warning and returns null instead of throwing, so callers pass a
        // null SQL on.
        Util.log("Warning! Sql key : " + a_key + " not found.", LogLevel.Warning);
        return null;
      }
      return sql;
    }

    public DataTable retrieveTable(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row) {
      String sql = getSql(a_site, a_sql_key);
      // -1 means no record limit.
      return retrieveTable(a_site, a_sql_key, sql, a_row, a_replace_row, -1);
    }

    public void loadTable(DataSet a_dataset, String a_table_name, string a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      String sql = getSql(a_site, a_sql_key);
      loadTableBySql(a_dataset, a_table_name, a_site, sql, a_row, a_replace_row, a_max_record);
    }
      
    public DataTable findLookupCache(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_replace_row) {
      return findTableSecondaryCache(a_site, a_lookup_key, a_row, a_replace_row,  -1);
    }
      
    /// <summary>
    /// With a_max_record 100, a cached table of exactly 100 rows also counts as a miss and null is
    /// returned; -1 accepts a cached table of any size.
    /// </summary>
    public DataTable findTableCache(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      String key = getDataCacheKey(a_sql_key, a_row, a_replace_row);
      DataTable dt = null;
      dt = retrieveTableCache(a_site, a_sql_key, a_row, a_replace_row, a_max_record);
      if (dt == null)
        return null;

      // bypass caching if the table is greater than pre-set size.
      if (a_max_record != -1 && dt.Rows.Count >= a_max_record) {
        Util.debug("bypass 2rd level caching, record size=" + dt.Rows.Count + " max_record=" + a_max_record);
        return null;
      }
      return dt;
    }
      
    public DataTable findTableSecondaryCache(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      // The key includes the parameter row; a_max_record plays no part here.
      String key = getDataCacheKey(a_sql_key, a_row, a_replace_row);
      DataTable dt = null;
      // retrieve from primary cache
      if (dt == null) {
        dt = retrieveTableCache(a_site, key);
        if (dt == null)
          return null;
      }
      return dt;
    }

    public string getAllParameterInSql(string a_site, string a_sql_key, SqlParameterRow a_sql_param) {
      String sql = getSql(a_site, a_sql_key);
      // Names marked with @ are collected first. The SQL text sits in that dictionary under the
      // integer key equal to the number of names, which oldDict.Count - 1 reads back so the same
      // SQL can be scanned for : names.
      IDictionary oldDict = getAllParameterInSql("@", sql);
      IDictionary newDict = getAllParameterInSql(":", (String)oldDict[oldDict.Count - 1]);
      if (newDict.Count > 0) {
        foreach (object k in newDict.Keys) {
          if (k is string) {
            // Add throws ArgumentException when the same name appears with both @ and :.
            oldDict.Add(k, newDict[k]);
          }
        }
      }

      if (oldDict == null || oldDict.Count == 0) {
        return null;
      }
      log_analysis("");
      log_analysis("throw exception analysis, get all parameters in sql");
      log_analysis("EXCEPTION CHECKING, get all parameters in sql key=" + a_sql_key + ", sql=" + Util.replaceHtmlSpecialChar(sql));

      int cnt = 0;
      if (a_sql_param != null)
        cnt = a_sql_param.size();

      String strparam = "";

      // Only keys of a_sql_param that also appear in the SQL are listed. They are joined with
      // commas in the parameter row's key order, each in its marker form.
      if (cnt > 0) {
        IEnumerator iter = a_sql_param.getKeyMappingSet().GetEnumerator();
        while (iter.MoveNext()) {
          String key = (String)iter.Current;
          String str = (String)oldDict[key];
          if (str != null && str != "") {
            if (strparam != "") {
              strparam = strparam + ",";
            }
            strparam += str;
            log_analysis(key + "- " + str);
          }
        }
      }
      return strparam;      
    }
      
    public DataSet retrieveTables(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row) {
      DataSet dataset = new DataSet();
      // All result sets of the keyed SQL go into the new data set, one table each.
      loadTablesBySql(dataset, a_site, getSql(a_site, a_sql_key), a_row, a_replace_row);
      return dataset;
    }

    public DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      String sql = getSql(a_site, a_sql_key);
      return retrieveTable(a_site, a_sql_key, sql, a_row, a_replace_row, a_max_record);
    }

    public void setTableCache(String a_site, string a_sql_key, ParameterRow a_row, DataTable a_data, Boolean a_ignore_if_exist) {

      setTableCache(a_site, a_sql_key, a_row, null, a_data, a_ignore_if_exist);
      return;
    }
    
    public void clearTableCacheBySqlKey(string a_site, string a_sql_key) {

    }

    private void setTableCache(String a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_row, DataTable a_data, Boolean a_ignore_if_exist) {
      String key = getDataCacheKey(a_sql_key, a_row, a_sql_row);
      putDataTableCache(a_site, key, a_data);
      return;
    }

    /* primary lookup table cache - Whole table is cached with no parameter assigned */
    public void setLookupCache(String a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_row, DataTable a_data) {
      // Lookups are stored under the bare lookup key, ignoring a_row and a_sql_row. An entry
      // already present is kept, so the first stored table stays until it is cleared.
      String key = getDataCacheKey(a_lookup_key, null, null);

      if (retrieveTableCache(a_site, key, null, null) != null)
        return;

      setTableCache(a_site, a_lookup_key, null, a_data, true);
    }

    /*
     * retrive table by raw sql statement. the sql will be preprocessed for sql
     * quirk (Oracle, MSSql, Postgre etc.)
     */
    private DataTable retrieveTableBySql(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row) {
      // The result is merged into a fresh table with CaseSensitive off, so later Select filters on
      // it compare strings without regard to case. -1 asks for all rows.
      DataTable result = new DataTable();
      result.CaseSensitive = false;
      result.Merge(retrieveTableBySql(a_site, a_sql, a_row, a_replace_row, -1));
      return result;
    }

    private String getReadUncommittedSql(string a_site, String a_sql) {

      String result;
      DbConnectionInfo info = getSiteConnectionInfo(a_site);
      // Both branches return the SQL unchanged.
      switch (info.dbType) {
        case DbConnectionInfo.DBType.MySQL:
          result = a_sql;
          break;
        default:
          result = a_sql;
          break;
      }
      return result;
    }
    
    private void loadTableBySql(DataSet a_dataset, String a_table_name, string a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      DataAdapter dataAdapter = createDataAdapter(a_site, getReadUncommittedSql(a_site, a_sql), a_row, a_replace_row);
      try {
        // With a record limit, the schema is filled first and then at most a_max_record rows from
        // row 0; without a limit, all rows are filled.
        if (a_max_record > 0) {
          dataAdapter.adapter.FillSchema(a_dataset, SchemaType.Source);
        }
        // Results fetched under the source name Table1 land in a_table_name, and a result column
        // named COUNT becomes RESULT_SET_COUNT.
        System.Data.Common.DataTableMapping m = new System.Data.Common.DataTableMapping("Table1", a_table_name);
        m.ColumnMappings.Add("COUNT", "RESULT_SET_COUNT");
        
        if (a_max_record > 0) {
          dataAdapter.adapter.TableMappings.Add(m);
          
          dataAdapter.adapter.Fill(a_dataset, 0, a_max_record, "Table1");
        } else {
          dataAdapter.adapter.TableMappings.Add(m);
          dataAdapter.adapter.Fill(a_dataset, "Table1");
        }
      } catch (Exception e) {
        Util.log("SQL Error:" + Environment.NewLine + "  sql=[" + Util.replaceHtmlSpecialChar(a_sql) + "]" + Environment.NewLine + "  error_message:" + e.Message);
        
        String newline = Environment.NewLine;
        // The SQL is HTML-escaped in both the log and the rethrown message, and the caught
        // exception is kept as the inner exception. The adapter is torn down either way.
        throw new Exception("SQL Error:" + newline + "  sql=[" + Util.replaceHtmlSpecialChar(a_sql) + "]" + newline + "  error_message:" + e.Message, e);
      } finally {
        dataAdapter.teardown();
      }
      // READ auditing applies only to limited queries that returned rows, keyed by the table name
      // before any colon, so T_USER:1 is audited as T_USER.
      if (a_max_record > 0 && a_dataset.Tables.Count > 0 && a_dataset.Tables[0].Rows.Count>0) {
        setSoureTableAuditLevel(a_dataset.Tables[0], a_site, a_table_name.Split(':')[0], AuditTrailLogger.AUDIT_LEVEL_READ);
      }
      // Tables[0] must exist; retrieveTableBySql ensures this by adding _temp_ before the fill.
      addUserInfo(a_dataset.Tables[0], a_row);
    }

    private void loadTablesBySql(DataSet a_dataset, String a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_replace_row) {

      DataAdapter dataAdapter;
      if (lib.util.Util.getRpcHost() != null) {
        // For RPC Server, it need get the sysdate from remote each time.
        dataAdapter = createReadOnlyDataAdapter(a_site, a_sql, a_row, a_replace_row ,false);
      } else {
        dataAdapter = createReadOnlyDataAdapter(a_site, a_sql, a_row, a_replace_row);
      }
      try {
        if (a_replace_row != null) {
          // The timeout is CO_QUERY_TIMEOUT minutes, or 2 when absent, truncated to whole minutes,
          // so 2.5 gives 2.
          dataAdapter.setCommandTimeoutPerQuery(TimeSpan.FromMinutes((int)a_replace_row.getDecimal("CO_QUERY_TIMEOUT", 2m)));
        }
        dataAdapter.adapter.FillSchema(a_dataset, SchemaType.Source);
        dataAdapter.adapter.Fill(a_dataset);
      } catch (Exception e) {
        Util.log("SQL Error:" + Environment.NewLine + "  sql=[" + Util.replaceHtmlSpecialChar(a_sql) + "]" + Environment.NewLine + "  error_message:" + e.Message);

        String newline = Environment.NewLine;
        throw new Exception("SQL Error:" + newline + "  sql=[" + Util.replaceHtmlSpecialChar(a_sql) + "]" + newline + "  error_message:" + e.Message, e);
      } finally {
        dataAdapter.teardown();
      }
      // Every non-empty result table gets READ auditing under the part of its name before any
      // colon, but user info is added only to the first table.
      for (int i = 0;i < a_dataset.Tables.Count;i++) {
        if (a_dataset.Tables[i].Rows.Count > 0) {
          setSoureTableAuditLevel(a_dataset.Tables[i], a_site, a_dataset.Tables[i].TableName.Split(':')[0], AuditTrailLogger.AUDIT_LEVEL_READ);
        }
      }
      addUserInfo(a_dataset.Tables[0], a_row);
    }

    public DataSet retrieveTablesBySql(string a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_replace_row) {
      DataSet dataset = new DataSet();
      loadTablesBySql(dataset, a_site, a_sql, a_row, a_replace_row);
      return dataset;
    }
      
    public DataTable retrieveTableBySql(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      DataSet dataset = new DataSet();

      DataTable ret;
      // The table is added before filling so that the table mapping in loadTableBySql fills this
      // very object. It is then returned with the SQL text in its extended properties.
      ret = dataset.Tables.Add("_temp_");
      this.loadTableBySql(dataset, "_temp_", a_site, a_sql, a_row, a_replace_row, a_max_record);
      ret.TableName = "_temp_";
      ret.ExtendedProperties[Util.CO_SqlStatement] = a_sql;
      return ret;
    }

    /// <summary>
    /// Execute SQL and scan all of the resultant records.
    /// </summary>
    public void retrieveAndScanBySql(string a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, ServerDBEngineScanDataReader a_scan_func) {
      // The scan function may adjust the replace row before the adapter is built. Rows are
      // streamed to it through a data reader rather than filled into a table.
      DataAdapter dataAdapter = createReadOnlyDataAdapter(a_site, getReadUncommittedSql(a_site, a_sql), a_row, a_scan_func.prepareScanSqlParameter(a_replace_row));

      try {
        IDbCommand dbCommand = dataAdapter.adapter.SelectCommand;
        // A command already enlisted in a transaction is rejected before any reading.
        if (dbCommand.Transaction != null) {
          throw new Exception("Invalid state! Transaction not allowed here.");
        }
        dbCommand.CommandTimeout = Util.getCommandTimeout();
        // The reader is disposed before teardown runs in finally, even when the scan throws.
        using (IDataReader reader = dbCommand.ExecuteReader()) {
          a_scan_func.doScanDataReader(reader);
        }
      } catch (Exception e) {
        throw e;
      } finally {
        dataAdapter.teardown();
      }
    }

    public DataTable retrieveTableSchema(string a_site, string a_sql_key, SqlParameterRow a_sql_param) {
      String sql = getSql(a_site, a_sql_key);
      return retrieveTableSchemaBySql(a_site, sql, a_sql_param);
    }

    public DataTable retrieveTableSchemaBySql(string a_site, String a_sql, SqlParameterRow a_sql_param) {
      DataTable tableSchema = null;
      try {
        DataAdapter dataAdapter = createReadOnlyDataAdapter(a_site, a_sql, null, a_sql_param);
	try {
          // KeyInfo with SchemaOnly returns column metadata, including key information, without
          // fetching rows. GetSchemaTable gives one row per result column.
          var reader = dataAdapter.adapter.SelectCommand.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly);
          tableSchema = reader.GetSchemaTable();
        } finally {
          dataAdapter.teardown();
        }
      } catch (Exception e) {
        throw e;
      } finally {
      }
      return tableSchema;
    }
    
    public DateTime getSysDateTime() {
      String r = Util.CO_DATETIME;
      DataTable dt;
      DateTime ret;
      String sql;
      SqlParameterRow replace_row;

      replace_row = new SqlParameterRow();
      // SQL Server's CONVERT style 120 gives yyyy-mm-dd hh:mi:ss. Keeping the first 16 characters
      // drops the seconds to match the yyyy-MM-dd HH:mm parse format.
      sql = "select SUBSTRING(CONVERT(VARCHAR, getdate(), 120), 1, 16) as CO_DATETIME";
      // The local time is only a starting value. It is replaced by the server time, and an empty
      // result throws rather than falling back to it.
      ret = Util.getSysDatetime();
      dt = retrieveTableBySql(Util.CO_SYSTEM_SITE, sql, new lib.data.ParameterRow(), replace_row);
      if (dt.Rows.Count > 0) {
        ret = Util.createDateFromString(dt.Rows[0][r].ToString(), "yyyy-MM-dd HH:mm");
      } else {
        throw new Exception("cant find system charater in sql statement.[char=" + r + "][sql=" + sql + "]");
      }
      return ret;
    }

    /// <summary>
    /// Same query and parsing as getSysDateTime, so the result keeps hours and minutes rather than
    /// only the date.
    /// </summary>
    public DateTime getSysDate() {
      String r = Util.CO_DATETIME;
      DataTable dt;
      DateTime ret;
      String sql;
      SqlParameterRow replace_row;

      replace_row = new SqlParameterRow();
      sql = "select SUBSTRING(CONVERT(VARCHAR, getdate(), 120), 1, 16) as CO_DATETIME";
      ret = Util.getSysDatetime();
      dt = retrieveTableBySql(Util.CO_SYSTEM_SITE, sql, new lib.data.ParameterRow(), replace_row);
      if (dt.Rows.Count > 0) {
        ret = Util.createDateFromString(dt.Rows[0][r].ToString(), "yyyy-MM-dd HH:mm");
      } else {
        throw new Exception("cant find system charater in sql statement.[char=" + r + "][sql=" + sql + "]");
      }
      return ret;
    }

    
    /*
     * possible param symbol: @, $, :
     */
    private IDictionary getAllParameterInSql(string a_param_symbol, String a_sql) {
      // Maps each name found after a_param_symbol to CO_PARAM + name + CO_PARAM, then stores the
      // SQL itself under the integer key equal to the number of distinct names. Callers tell the
      // two apart by key type.
      HybridDictionary returnDictionary = new HybridDictionary();

      if (a_sql != null) {
        int idx = 0;
        while (idx >= 0) {
          idx = a_sql.IndexOf(a_param_symbol, idx);
          if (idx >= 0) {
            int end_char = -1;
            // A name ends at the nearest character from CO_WHITESPACES, or at the end of the SQL.
            // Other punctuation stays part of the name, so (:A) yields A) unless ) is in that
            // list.
            for (int i = 0; i < lib.util.Util.CO_WHITESPACES.Length; i++) {
              int tmp_char = a_sql.IndexOf(lib.util.Util.CO_WHITESPACES[i], idx);
              if (end_char < 0) {
                end_char = tmp_char;
              } else if (tmp_char >= 0) {
                end_char = (tmp_char < end_char) ? tmp_char : end_char;
              }
            }
            if (end_char < 0)
              end_char = a_sql.Length;
            int length = end_char - idx;
            // Substring(idx + 1, ...) assumes a one-character symbol. For example, where A = :A
            // and B = :B with symbol : gives the names A and B, then the SQL under key 2.
            String key = a_sql.Substring(idx + 1, length - 1);
            returnDictionary[key] = lib.data.SqlParameterRow.CO_PARAM + key + lib.data.SqlParameterRow.CO_PARAM;
            // The search resumes just after the symbol, not after the name.
            idx += a_param_symbol.Length;
          }
        }
      }
      returnDictionary[returnDictionary.Count] = a_sql;
      return returnDictionary;
    }

    private ParameterRow getNullValueParameterRow(string a_param_symbol, String a_sql) {
      ParameterRow result = new ParameterRow();
      IDictionary dict = getAllParameterInSql(a_param_symbol, a_sql);
      // Only string keys are names, so the integer key holding the SQL is skipped; each name is
      // set to the empty string.
      foreach (object k in dict.Keys) {
        if (k is string) {
          result.setString((string)k, "");
        }
      }
      return result;
    }

    private IList convertParameterRow(IDbConnection a_conn, String a_sql, ParameterRow a_row) {
      ArrayList result = new ArrayList();
      // A null or empty row yields an empty list without scanning the SQL.
      if (a_row == null || a_row.size() == 0) {
        return result;
      }

      IDictionary dict = getAllParameterInSql(":", a_sql);
      IList matched_list = new ArrayList(dict.Keys.Count + 1);

      foreach (object s in dict.Keys) {
        if (s is string) {
          matched_list.Add(s);
        }
      }

      IList key_list = new ArrayList(a_row.getKeyMappingSet().Keys.Count + 1);

      foreach (string s in a_row.getKeyMappingSet().Keys) {
        key_list.Add(s);
      }

      foreach (string key in key_list) {
        String str_key;
        // A row key may carry a leading colon. It is matched without the colon, but the parameter
        // keeps the key as written, so :ID matches :ID in the SQL and becomes a parameter named
        // :ID.
        if (key[0] == ':') {
          str_key = key.Substring(1);
        } else {
          str_key = key;
        }
        if (matched_list.Contains(str_key)) {
          // A null connection gives an OracleParameter; any connection gives a SqlParameter.
          IDataParameter param = a_conn == null ? (IDataParameter)new OracleParameter() : new SqlParameter();
          param.ParameterName = key;
          // Null values are bound as empty strings, DateTime values as DateTime, and everything
          // else as its string form.
          if (a_row.getValue(key) == null) {
            param.DbType = DbType.String;
            param.Value = "";
          } else if (a_row.getValue(key) is DateTime) {
            param.DbType = DbType.DateTime;
            param.Value = a_row.getDateTime(key);
          } else if (a_row.getValue(key) is DateTime?) {
            DateTime? foo = a_row.getDateTimeS(key);
          
            if (foo.HasValue) {
              param.DbType = DbType.DateTime;
              param.Value = foo.Value;
            } else {
              param.DbType = DbType.String;
              param.Value = "";
            }
          } else {
            param.DbType = DbType.String;
            param.Value = a_row.getData(key) == null ? "" : a_row.getString(key);
          }
          result.Add(param);
        }
      }
      return result;
    }

    private IDbCommand getSelectSqlCommand(IDbConnection a_conn, String a_sql, ParameterRow a_row) {
      IList param_list;
      IDbCommand result;

      // Parameters are matched against the SQL before convertStatement rewrites it for the :
      // symbol, and are then added to the converted command.
      param_list = convertParameterRow(a_conn, a_sql, a_row);
      result = convertStatement(a_conn, new SqlStatement(a_sql, ":"));
      foreach (IDataParameter param in param_list) {
        result.Parameters.Add(param);
      }
      return result;
    }

    private System.Data.Common.DbDataAdapter createReadOnlyDataAdapter(IDbConnection a_conn, String a_sql, ParameterRow a_row) {
      IDbDataAdapter adapter = createAdapter(a_conn, null);
      adapter.SelectCommand = getSelectSqlCommand(a_conn, a_sql, a_row);
      return (System.Data.Common.DbDataAdapter)adapter;
    }

    /// <summary>
    /// Builds insert, update and delete SQL with #name# placeholders, update fields first and then
    /// key fields. For table T, update fields {NAME, AGE} and key {ID}, this gives insert into T
    /// (NAME,AGE,ID) values (#NAME#,#AGE#,#ID#), then update T set NAME = #NAME#,AGE = #AGE# where
    /// ID = #ID#, then delete from T where ID = #ID#.
    /// </summary>
    private void constructDataTableSqlStatement(IDbConnection a_conn, string a_table_name, string[] a_pk_fields, string[] a_update_fields,
      out String a_insert_sql, out String a_update_sql, out string a_delete_sql) {
      IList primaryKeyFields = new List<String>();

      if (a_pk_fields != null) {
        foreach (String each in a_pk_fields) {
          primaryKeyFields.Add(each);
        }
      }

      String insertSql = "insert into " + a_table_name + " (";
      String valueSql = "values (";

      String updateSql = "update " + a_table_name + " set ";
      String whereClause = "";
      bool addColumnValue = false;//有值（不为空值），说明有字段需要更新
      int times = 0;//计数（表示语句为多少列所拼装）
      for (times = 0; times < a_update_fields.Length; times++) {

        String columnName = a_update_fields[times];
        if (columnName != "") {
          addColumnValue = true;
          insertSql = insertSql + columnName;
          valueSql = valueSql + "#" + columnName + "#";

          updateSql = updateSql + columnName;
          updateSql = updateSql + " = ";
          updateSql = updateSql + "#" + columnName + "#";

          if (times != a_update_fields.Length - 1) {
            insertSql = insertSql + ",";
            valueSql = valueSql + ",";

            updateSql = updateSql + ",";
          }
        }
        
      }

      for (int i = 0; i < primaryKeyFields.Count; i++) {
        // Key field names are trimmed; update field names are used as given.
        String foo = ((String)primaryKeyFields[i]).Trim();
        // A comma goes before each key field only when some update field was written, so with no
        // update fields the column list starts directly with the keys.
        if (addColumnValue) {
          insertSql = insertSql + ",";
          valueSql = valueSql + ",";
        }

        insertSql = insertSql + foo;
        valueSql = valueSql + "#" + foo + "#";

        whereClause = whereClause + foo;
        whereClause = whereClause + " = ";
        whereClause = whereClause + "#" + foo + "#";

        if (i + 1 < primaryKeyFields.Count) {
          whereClause = whereClause + " and ";
        }

      }

      insertSql = insertSql + ") ";
      valueSql = valueSql + ") ";

      insertSql = insertSql + valueSql;
      updateSql = updateSql + " where " + whereClause;

      // construct delete sql
      String deleteSql = "delete from " + a_table_name + " where " + whereClause;

      a_insert_sql = insertSql;
      a_update_sql = updateSql;
      a_delete_sql = deleteSql;
    }
      
    private System.Data.Common.DbDataAdapter createWritableDataAdapter(IDbConnection a_conn, IDbTransaction a_tran, string a_table_name, String[] a_pk_fields, String[] a_update_fields) {

      String insertSql;
      String updateSql;
      String deleteSql;
      constructDataTableSqlStatement(a_conn, a_table_name, a_pk_fields, a_update_fields, out insertSql, out updateSql, out deleteSql);

      IDbCommand insertCommand = a_conn == null ? (IDbCommand)new OracleCommand(insertSql) : new SqlCommand(insertSql);
      {
        if (a_tran != null) {
          insertCommand.Transaction = a_tran;
        }
        // Each command checks that the connection exists and is open before Prepare, so a closed
        // connection fails here, before any adapter is built.
        IDbConnection conn = a_conn;
        if (conn == null)
          throw new Exception("Internal Error - Connection is null!");
        if (conn.State != ConnectionState.Open) {
          throw new Exception("Must open before using !");
        }

        {
          insertCommand.Prepare();
        }
      }

      IDbCommand updateCommand = a_conn == null ? (IDbCommand)new OracleCommand(updateSql) : new SqlCommand(updateSql);
      {
        if (a_tran != null) {
          updateCommand.Transaction = a_tran;
        }
        IDbConnection conn = a_conn;
        if (conn == null)
          throw new Exception("Internal Error - Connection is null!");
        if (conn.State != ConnectionState.Open) {
          throw new Exception("Must open before using !");
        }

        {
          updateCommand.Prepare();
        }
      }

      IDbCommand deleteCommand = a_conn == null ? (IDbCommand)new OracleCommand(deleteSql) : new SqlCommand(deleteSql);
      {
        if (a_tran != null) {
          deleteCommand.Transaction = a_tran;
        }
        IDbConnection conn = a_conn;
        if (conn == null)
          throw new Exception("Internal Error - Connection is null!");
        if (conn.State != ConnectionState.Open) {
          throw new Exception("Must open before using !");
        }

        {
          deleteCommand.Prepare();
        }
      }
      // The prepared commands go through convertDataParameter, and the adapter uses the converted
      // commands.
      IDbCommand insertCommandC = convertDataParameter(insertCommand);
      IDbCommand updateCommandC = convertDataParameter(updateCommand);
      IDbCommand deleteCommandC = convertDataParameter(deleteCommand);

      if (a_conn == null) {
        throw new Exception("Unsupport Writable Connection");
      } else {
        IDbDataAdapter oAdapter = createAdapter(a_conn, a_tran);
        oAdapter.InsertCommand = insertCommandC;
        oAdapter.UpdateCommand = updateCommandC;
        oAdapter.DeleteCommand = deleteCommandC;

        return (System.Data.Common.DbDataAdapter)oAdapter;
      }
    }

    public DataSet retrieveReport(string a_site, lib.info.ReportParam a_report) {
      return null;
    }
    /// <summary>
    /// Arguments are formatted only when present, so a message that contains braces but has no
    /// arguments is logged as it is rather than passed to String.Format.
    /// </summary>
    private void debugOut(Object a_msg, params Object[] a_param) {
      if (Util.isDebugEnabled()) {
        if (a_param == null || a_param.Length == 0) {
          Util.debug(a_msg);
        } else {
          Util.debug(String.Format((string)a_msg, a_param));
        }
      }
    }

    public void showStatistics() {
      // Keys are sorted so the log order is stable.
      String[] keys = sqlStat.keys();
      if (keys == null || keys.Length == 0)
        return;

      Array.Sort(keys);

      double subtotal = 0;
      int cnt = 0;

      foreach (String k in keys) {
        cnt++;
        SqlStatInfo info = sqlStat.get(k);
        String avg =  String.Format("{0:0.00}", (info.totalDuration/info.count));

        Util.log("@@@ stat - " + k + " ... count=" + info.count + " avg=" + avg + "ms", LogLevel.PerfLogging);
        // The closing figure is the plain mean of the per-key averages. For example, A with count
        // 2 and total 10 and B with count 1 and total 30 give 5.00, 30.00 and an overall 17.5.
        subtotal += info.totalDuration / info.count;
      }
      Util.log("@@@ stat - avg=" + subtotal/cnt, LogLevel.PerfLogging);
    }
      
    /// <summary>
    /// Adapts the engine to TimerProcess: each run logs the statistics, and getInterval reports
    /// 300000.
    /// </summary>
    public class ShowStatTimer : ITimerProcess {
      ServerDBEngine host;

      public ShowStatTimer(ServerDBEngine a_host) {
        host = a_host;
      }

      public void run() {
        host.showStatistics();
      }

      public int getInterval() {
        return 300000;
      }
    }
  }
}
