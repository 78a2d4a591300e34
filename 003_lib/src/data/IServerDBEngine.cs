/*
 * Declares the server-side database contract, used per site. It covers reading tables, lookup
 * tables and data sets by SQL key or by raw SQL, and running ordinary, remote and admin
 * transactions. It also manages each site's connection info and a per-site table cache, reads the
 * server clock and writes audit trail entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using lib.data;

namespace lib.data
{
    public
    interface IServerDBEngine
    {
      IDictionary retrieveTables(String a_site, IDictionary a_list);
      IDictionary retrieveLookupTables(String a_site, IDictionary a_list);
      String[] getAllSiteId();
      DbConnectionInfo findSiteConnectionInfo(String a_site);
      DbConnectionInfo getSiteConnectionInfo(String a_site);

      void resetSiteConnectionInfo();

      DateTime getSysDate();
      DateTime getSysDateTime();
      void clearTableCacheBySqlKey(String a_site, string a_sql_key);
      /// <summary>
      /// The boolean controls what happens when the cache already holds an entry for the same site
      /// and SQL key; that choice is left to the implementation.
      /// </summary>
      void setTableCache(String a_site, string a_sql_key, ParameterRow a_row, DataTable a_data, bool a_ignore_if_exist);

      void connectServerService();
      void setSystemConnectionInfo(DbConnectionInfo a_info);
      int executeTransaction(string a_site, Transaction a_tran);
      int executeRemoteTransaction(string a_remote_site, Transaction a_tran);
      int executeAdminTransaction(string a_site, Transaction a_tran);
      DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row);
      DataTable retrieveTable(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row);
      /// <summary>
      /// The retrieveTable overloads add, in turn, a SqlParameterRow and then a record limit; the
      /// shorter forms leave those out.
      /// </summary>
      DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record);
      DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record);
      DataSet retrieveTables(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row);
      DataTable retrieveTableBySql(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record);
      DataTable retrieveTableSchema(string a_site, string a_sql_key, SqlParameterRow a_sql_param);
      DataTable retrieveLookupTable(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param);
      /// <summary>
      /// The delegate takes two strings and returns a list, so the caller supplies how control SQL
      /// is obtained for the control key.
      /// </summary>
      DataSet retrieveControlDataSet(string a_site, string a_control_key, Func<string, string, IList> a_get_control_sql, ParameterRow a_row, bool a_has_primary_key);
      void logSiteAuditTrail(String a_site, Exception a_exception, params AuditLogParameter[] a_params);

    }
}
