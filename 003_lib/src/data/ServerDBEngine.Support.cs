using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using lib.util;

namespace lib.data {
  /// <summary>
  /// Connections, commands, data adapters, the table cache and the row writer of the engine,
  /// made through ConnectionManager for the site's database.
  /// </summary>
  public partial class ServerDBEngine {
    private Dictionary<string, DataTable> tableCache = new Dictionary<string, DataTable>();
    private AuditTrailLogger systemAuditTrailLogger = new AuditTrailLogger();

    /// <summary>
    /// A data adapter over its own open connection; teardown closes both.
    /// </summary>
    private class DataAdapter {
      public DbDataAdapter adapter;
      private IDbConnection conn;

      public DataAdapter(DbDataAdapter a_adapter, IDbConnection a_conn) {
        adapter = a_adapter;
        conn = a_conn;
      }

      public void setCommandTimeoutPerQuery(TimeSpan a_timeout) {
        adapter.SelectCommand.CommandTimeout = (int)a_timeout.TotalSeconds;
      }

      public void teardown() {
        adapter.Dispose();
        conn.Close();
      }
    }

    /// <summary>
    /// The given connection, or a new open one on the site's database that the caller closes.
    /// </summary>
    private IDbConnection openConn(string a_site, IDbConnection a_conn, out bool a_close_conn) {
      a_close_conn = a_conn == null;
      return a_conn ?? connMgr.createConnection(a_site ?? Util.CO_SYSTEM_SITE);
    }

    /// <summary>
    /// A command for the statement: each parameter marked with the statement's symbol (and, for
    /// "{0}", each "{o}" original-value parameter) becomes a parameter of the connection's kind.
    /// </summary>
    private IDbCommand convertStatement(IDbConnection a_conn, SqlStatement a_statement) {
      IDbCommand comm = connMgr.createCommand(a_conn);
      string symbol = connMgr.getParameterSymbol(a_conn);
      List<string> names = new List<string>();
      string pattern = Regex.Escape(a_statement.paramSymbol) + (a_statement.paramSymbol == "{0}" ? "|\\{o\\}" : "");
      comm.CommandText = translateQuirks(a_conn, Regex.Replace(a_statement.sql, "(" + pattern + ")([A-Za-z_][A-Za-z0-9_]*)", m => {
        string name = (m.Groups[1].Value == "{o}" ? "o" : symbol) + m.Groups[2].Value;
        if (!names.Contains(name)) {
          names.Add(name);
          IDataParameter param = connMgr.createParameter(a_conn);
          param.ParameterName = name;
          comm.Parameters.Add(param);
        }
        return symbol + (m.Groups[1].Value == "{o}" ? "o" : "") + m.Groups[2].Value;
      }));
      return comm;
    }

    /// <summary>
    /// SQL Server syntax of the given statements that MySQL reads otherwise.
    /// </summary>
    private static string translateQuirks(IDbConnection a_conn, string a_sql) {
      if (!(a_conn is MySqlConnection))
        return a_sql;
      a_sql = Regex.Replace(a_sql, @"CONVERT\s*\(\s*VARCHAR\s*(\(\s*\d+\s*\))?\s*,\s*(.+?)\s*,\s*103\s*\)", "DATE_FORMAT($2, '%d/%m/%Y')", RegexOptions.IgnoreCase);
      // A database.schema.table name reads the table of the current database.
      a_sql = Regex.Replace(a_sql, @"\b\w+\.DBO\.(\w+)", "$1", RegexOptions.IgnoreCase);
      return Regex.Replace(a_sql, @"CONVERT\s*\(\s*VARCHAR\s*,\s*(.+?)\s*,\s*120\s*\)", "DATE_FORMAT($1, '%Y-%m-%d %H:%i:%s')", RegexOptions.IgnoreCase);
    }

    private IDbDataAdapter createAdapter(IDbConnection a_conn, IDbTransaction a_tran) {
      IDbCommand select = connMgr.createCommand(a_conn);
      select.Transaction = a_tran;
      return connMgr.createDataAdapter(a_conn, select, null, null, null);
    }

    private IDbCommand convertDataParameter(IDbCommand a_command) {
      return a_command;
    }

    /// <summary>
    /// A select command on a new connection: "#name#" markers take the replace row's values, and
    /// ":name" parameters the row's.
    /// </summary>
    private DataAdapter createDataAdapter(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row) {
      IDbConnection conn = connMgr.createConnection(a_site ?? Util.CO_SYSTEM_SITE);
      try {
        IDbCommand comm = convertStatement(conn, new SqlStatement(replaceSqlParameters(translateSql(a_site, a_sql, a_replace_row), a_replace_row), ":"));
        foreach (IDataParameter param in comm.Parameters) {
          string key = param.ParameterName.Substring(1);
          object value = a_row == null ? null : a_row.getValue(key) ?? a_row.getValue(":" + key);
          param.Value = value ?? (object)DBNull.Value;
        }
        return new DataAdapter(connMgr.createDataAdapter(conn, comm, null, null, null), conn);
      } catch {
        conn.Close();
        throw;
      }
    }

    private DataAdapter createReadOnlyDataAdapter(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row) {
      return createReadOnlyDataAdapter(a_site, a_sql, a_row, a_replace_row, true);
    }

    /// <summary>
    /// As createDataAdapter; with a_read_uncommitted the statement reads uncommitted rows where
    /// the database has a hint for it.
    /// </summary>
    private DataAdapter createReadOnlyDataAdapter(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, bool a_read_uncommitted) {
      return createDataAdapter(a_site, a_read_uncommitted ? getReadUncommittedSql(a_site ?? Util.CO_SYSTEM_SITE, a_sql) : a_sql, a_row, a_replace_row);
    }

    private static string replaceSqlParameters(string a_sql, SqlParameterRow a_replace_row) {
      if (a_replace_row == null)
        return a_sql;
      foreach (string key in a_replace_row.getKeyMappingSet())
        a_sql = a_sql.Replace(SqlParameterRow.CO_PARAM + key + SqlParameterRow.CO_PARAM, a_replace_row.getString(key, ""));
      return a_sql;
    }

    /// <summary>
    /// Runs the statement of a SQL key and keeps the result in the table cache.
    /// </summary>
    private DataTable retrieveTable(string a_site, string a_sql_key, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      if (a_sql == null)
        throw new Exception("Sql key '" + a_sql_key + "' does not exist!");
      DataTable dt = retrieveTableBySql(a_site, a_sql, a_row, a_replace_row, a_max_record);
      setTableCache(a_site, a_sql_key, a_row, a_replace_row, dt, false);
      return dt;
    }

    /// <summary>
    /// The secondary (file) cache by composite key; this build keeps no secondary cache, so
    /// lookups find nothing there and are read from the database.
    /// </summary>
    private DataTable retrieveTableCache(string a_site, string a_key) {
      return null;
    }

    private DataTable retrieveTableCache(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row) {
      lock (tableCache) {
        DataTable dt;
        tableCache.TryGetValue((a_site ?? Util.CO_SYSTEM_SITE) + "|" + getDataCacheKey(a_sql_key, a_row, a_replace_row), out dt);
        return dt;
      }
    }

    private DataTable retrieveTableCache(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
      return retrieveTableCache(a_site, a_sql_key, a_row, a_replace_row);
    }

    private void putDataTableCache(string a_site, string a_key, DataTable a_data) {
      lock (tableCache)
        tableCache[(a_site ?? Util.CO_SYSTEM_SITE) + "|" + a_key] = a_data;
    }

    /// <summary>
    /// Writes the given rows to table a_table_name by their state: inserts, updates keyed by the
    /// original primary key and update fields, deletes by the original key. An update or delete
    /// that finds no row is an exclusive error (another writer changed the row): the
    /// batch is rolled back, 0 is returned and Util.isDbExclusiveError tells of it. Without a given
    /// transaction the batch runs in one of its own.
    /// </summary>
    private int executeDataTable(IDbConnection a_conn, IDbTransaction a_tran, DataTable a_log_table, string[] a_pk_fields, string[] a_update_fields,
                                 DataRow[] a_rows, DataRowVersion[] a_versions) {
      string table_name = (string)a_log_table.ExtendedProperties[Util.CO_TableName];
      bool closeConn;
      IDbConnection conn = openConn(Util.CO_SYSTEM_SITE, a_conn, out closeConn);
      IDbTransaction tran = a_tran ?? conn.BeginTransaction();
      try {
        int result = 0;
        foreach (DataRow row in a_rows) {
          string sql;
          List<string> fields = new List<string>();
          List<string> originals = new List<string>();
          switch (row.RowState) {
            case DataRowState.Added:
              fields.AddRange(a_pk_fields);
              foreach (string f in a_update_fields)
                if (!fields.Contains(f))
                  fields.Add(f);
              sql = "insert into " + table_name + " (" + String.Join(", ", fields.ConvertAll(quote)) + ") values ({0}" + String.Join(", {0}", fields) + ")";
              break;
            case DataRowState.Modified:
              fields.AddRange(a_update_fields);
              originals.AddRange(a_pk_fields);
              foreach (string f in a_update_fields)
                if (!originals.Contains(f))
                  originals.Add(f);
              sql = "update " + table_name + " set " + String.Join(", ", fields.ConvertAll(f => quote(f) + " = {0}" + f)) + whereOriginal(originals);
              break;
            case DataRowState.Deleted:
              originals.AddRange(a_pk_fields);
              sql = "delete from " + table_name + whereOriginal(originals);
              break;
            default:
              continue;
          }
          IDbCommand comm = convertStatement(conn, new SqlStatement(sql, "{0}"));
          comm.Transaction = tran;
          string symbol = connMgr.getParameterSymbol(conn);
          foreach (IDataParameter param in comm.Parameters) {
            bool original = !param.ParameterName.StartsWith(symbol);
            param.Value = row[param.ParameterName.Substring(1), original ? a_versions[1] : a_versions[0]];
          }
          if (comm.ExecuteNonQuery() == 0) {
            if (a_tran == null)
              tran.Rollback();
            Util.setDbExclusiveError("No row of " + table_name + " matched the original values of " + String.Join(",", originals.ConvertAll(f => f + "=" + row[f, a_versions[1]])));
            return 0;
          }
          a_log_table.ImportRow(row);
          result++;
        }
        if (a_tran == null)
          tran.Commit();
        return result;
      } finally {
        if (a_tran == null)
          tran.Dispose();
        if (closeConn)
          conn.Close();
      }
    }

    private string whereOriginal(List<string> a_fields) {
      return " where " + String.Join(" and ", a_fields.ConvertAll(f => "(" + quote(f) + " = {o}" + f + " or (" + quote(f) + " is null and {o}" + f + " is null))"));
    }

    /// <summary>
    /// A column name as MariaDB reads it even when it is a reserved word (char, numeric).
    /// </summary>
    private string quote(string a_field) {
      return getSiteConnectionDBType(Util.CO_SYSTEM_SITE) == DbConnectionInfo.DBType.MySQL ? "`" + a_field + "`" : a_field;
    }

    /// <summary>
    /// Writes each audit trail record into T_AUDIT_TRAIL.
    /// </summary>
    private void execute(string a_site, IDbConnection a_conn, IDbTransaction a_tran, List<AuditLogParameter> a_logs) {
      foreach (AuditLogParameter log in a_logs) {
        List<string> fields = new List<string>();
        foreach (string key in log.getKeyMappingSet())
          fields.Add(key);
        IDbCommand comm = convertStatement(a_conn, new SqlStatement("insert into T_AUDIT_TRAIL (" + String.Join(", ", fields) + ") values ({0}" + String.Join(", {0}", fields) + ")", "{0}"));
        comm.Transaction = a_tran;
        foreach (IDataParameter param in comm.Parameters)
          param.Value = log[param.ParameterName.Substring(1)] ?? DBNull.Value;
        comm.ExecuteNonQuery();
      }
    }

    private void logSiteAuditTrail(string a_site, List<AuditLogParameter> a_logs, Exception a_exception) {
      AuditTrailLogger logger = getSiteAuditTrailLogger(a_site) ?? getSystemAuditTrailLogger();
      foreach (AuditLogParameter log in a_logs)
        logger.log(Convert.ToString(log["AC_TBL_NAME"]), null, null, Convert.ToString(log["AC_OPERATION"]), Convert.ToString(log["AC_REC_KEY"]));
      if (a_exception != null)
        logger.logException(a_exception);
    }

    private AuditTrailLogger getSystemAuditTrailLogger() {
      return systemAuditTrailLogger;
    }

    private void setSoureTableAuditLevel(DataTable a_table, string a_site, string a_table_name, string a_audit_level) {
      a_table.ExtendedProperties[Util.CO_AuditLevel] = a_audit_level;
    }

    private void addUserInfo(DataTable a_table, ParameterRow a_row) {
      UserInfo info = new UserInfo();
      info.userCode = lib.info.ServerInfo.CurrentLogonUser;
      a_table.ExtendedProperties[Util.CO_UserInfo] = info;
    }

    private static void copyRowDataToRow(DataRow a_from, DataRow a_to) {
      foreach (DataColumn col in a_to.Table.Columns)
        if (a_from.Table.Columns.Contains(col.ColumnName))
          a_to[col.ColumnName] = a_from[col.ColumnName];
    }

    /// <summary>
    /// The tables of a control: each statement a_get_control_sql names (sql_id, description) is
    /// run with the row's parameters into a table named by its sql_id, keyed by pk_fields.
    /// </summary>
    public DataSet retrieveControlDataSet(string a_site, string a_control_key, Func<string, string, IList> a_get_control_sql, ParameterRow a_row, bool a_has_primary_key) {
      DataTable statements = (DataTable)a_get_control_sql(a_site, a_control_key)[0];
      DataSet dataset = new DataSet(a_control_key);
      foreach (DataRow r in statements.Rows) {
        DataTable table = retrieveTableBySql(a_site, Convert.ToString(r["description"]), a_row, null, -1);
        table.TableName = Convert.ToString(r["sql_id"]);
        string pk = statements.Columns.Contains("pk_fields") ? Convert.ToString(r["pk_fields"]) : "";
        if (a_has_primary_key && pk.Length > 0)
          table.PrimaryKey = Array.ConvertAll(pk.TrimEnd(';').Split(';'), f => table.Columns[f]);
        dataset.Tables.Add(table);
      }
      return dataset;
    }

    private void log_analysis(string a_msg) {
      Util.debug(a_msg);
    }
  }
}
