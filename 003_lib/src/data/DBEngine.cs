/*
 * A client-side data engine that forwards most query, transaction and cache calls to an
 * IServerDBEngine. When the caller names no site, it fills in the current site id from
 * CoreGloabls.Instance["SiteUuid"]. It does its own work in three places. getControlSql reads a
 * control's statements and key fields from the SQLStatement, Control and ControlField tables, and
 * is handed to the server engine as a delegate. getControlValidationRule checks a control's stored
 * rule. getSiteSystemFeatures reads configuration values and mirrors them into CoreGloabls,
 * recording each change. The lookup, master-info and backup methods throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using lib.info;
using lib.service;
using lib.util;
using MySql.Data.MySqlClient;
using lib.valueChange;

namespace lib.data
{
    /// <summary>
    /// Holds no connection of its own; the server engine given to the constructor does every
    /// database access, so calls made while it is null throw NullReferenceException.
    /// </summary>
    public class DBEngine : IDBEngine, IService
    {
        // IServerDBEngine 是 lib.server extensions, e.g. mq/xml/soap server
        private IServerDBEngine serverDBEngine;
        /// <summary>
        /// Returned as is by getUserDefinedTableType; this class sets it only in this initializer.
        /// </summary>
        private UserDefinedTableType _userDefinedTableType = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DBEngine(IServerDBEngine a_server_dbengine)
        {
            this.serverDBEngine = a_server_dbengine;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int executeRemoteTransaction(string a_remote_site, Transaction a_tran)
        {
            return this.serverDBEngine.executeRemoteTransaction(a_remote_site, a_tran);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTableByToken(string a_token, string a_site, string a_sql_key, ParameterRow a_row)
        {
            return this.serverDBEngine.retrieveTable(a_site, a_sql_key, a_row);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
        {
            return this.serverDBEngine.retrieveRemoteTable(a_remote_site, a_key, a_row, a_replace_row, -1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int executeTransaction(Transaction a_tran)
        {
            // Site-scoped calls like this one resolve the site at call time through
            // getRequestSiteId, so a change to the global SiteUuid takes effect on the next call.
            return this.serverDBEngine.executeTransaction(this.getRequestSiteId(), a_tran);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDictionary retrieveTables(IDictionary a_list)
        {
            return this.serverDBEngine.retrieveTables(this.getRequestSiteId(), a_list);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet retrieveTables(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
        {
            return this.serverDBEngine.retrieveTables(this.getRequestSiteId(), a_key, a_row, a_replace_row);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record)
        {
            return this.serverDBEngine.retrieveTable(this.getRequestSiteId(), a_key, a_row, a_replace_row, a_max_record);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
        {
            return this.serverDBEngine.retrieveTable(this.getRequestSiteId(), a_key, a_row, a_replace_row);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTable(string a_key, ParameterRow a_row)
        {
            return this.serverDBEngine.retrieveTable(this.getRequestSiteId(), a_key, a_row);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTableSchema(string a_key)
        {
            // Passes null for the SQL parameter row, while the overload below forwards the
            // caller's.
            return this.serverDBEngine.retrieveTableSchema(this.getRequestSiteId(), a_key, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveTableSchema(string a_key, SqlParameterRow a_sql_param)
        {
            return this.serverDBEngine.retrieveTableSchema(this.getRequestSiteId(), a_key, a_sql_param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IList getControlSql(string a_site, string a_control_key)
        {
            // Three queries, each taking the control id as @0. The first gives the control's
            // statements in select order, the second its fields with their key and update flags,
            // and the third its ud_id.
            object[] infos = new object[3]
            {
                "select s.sql_id, s.description from SQLStatement s inner join Control c on s.sql_id = c.sql_id " +
                "    WHERE c.control_Id = @0 " +
                "    ORDER BY c.select_seqno",
                "select map_field, sql_field, pk, nullable, send_update, decimals from ControlField where control_id = @0 order by seqno",
                @"select ud_id from Control where control_id = @0"
            };
            string[] results = new string[3];
            System.Data.DataTable firstSql = null;
            // Each pass runs query i, and any of them returning no rows throws NoDataException.
            // Passes 0 and 1 turn the first column of their rows into an IN list over SQLStatement
            // and concatenate the description column into results[i]. Pass 2 adds the key fields
            // to the pass 0 table and ends the loop.
            for (int i = 0; i < 3; ++i)
            {
                ParameterRow row = new ParameterRow();
                row.add("0", a_control_key);
                System.Data.DataTable table = this.serverDBEngine.retrieveTableBySql(a_site, (string)infos[i], row, new SqlParameterRow(), -1);
                if (table.Rows.Count == 0)
                    throw new exception.NoDataException("Not found control [" + a_control_key + "]'s sql statements");
                if (i < 2)
                {
                    // Pass 1 is skipped when the control's ud_id is 2, which leaves results[1]
                    // null. The cast to int expects the ud_id column to hold an int.
                    if (i == 1 && ((int)this.serverDBEngine.retrieveTableBySql(a_site, (string)infos[2], row, new SqlParameterRow(), -1).Rows[0][0] == 2))
                        continue;   // ud_id = 1, Control fields defined under Control tree
                    System.Collections.Generic.List<string> dataList = new System.Collections.Generic.List<string>();
                    ParameterRow inRow = new ParameterRow();
                    foreach (System.Data.DataRow r in table.Rows)
                    {
                        // Parameter names are the running count, so three rows give the names "0",
                        // "1", "2" and the list "@0,@1,@2" for the IN clause.
                        string paramName = dataList.Count.ToString();
                        inRow.add(paramName, Tools.dbToString(r[0]));
                        dataList.Add("@" + paramName);
                    }
                    string str = dataList.join(",");
                    System.Data.DataTable result = this.serverDBEngine.retrieveTableBySql(a_site,
                        "select sql_id, description from SQLStatement s where s.sql_id in (" + str + ") order by sql_id", inRow, null, -1);
                    foreach (System.Data.DataRow r in result.Rows)
                        results[i] += Tools.dbToString(r[1]);
                    // The pass 0 statement table is kept because pass 2 adds the pk_fields column
                    // to it, and it becomes the first element returned.
                    if (i == 0)
                        firstSql = result;
                }
                else if (firstSql != null)
                {
                    // pk_fields is filled only on the first row. Each ControlField row whose third
                    // column (pk) converts to 1 adds its first column and a semicolon. Example:
                    // fields A, B, C with pk 1, 0, 1 give "A;C;". The first += starts from DBNull,
                    // whose string form is empty.
                    firstSql.Columns.Add("pk_fields", typeof(string));
                    foreach (System.Data.DataRow r in this.serverDBEngine.retrieveTableBySql(a_site, (string)infos[1], row, new SqlParameterRow(), -1).Rows)
                        if (Convert.ToInt32(r[2]) == 1)
                            firstSql.Rows[0]["pk_fields"] += Tools.dbToString(r[0]) + ";";
                    break;
                }
            }
            // Returned in this order: the statement table with pk_fields, then the pass 1
            // descriptions, then the pass 0 descriptions.
            object[] objs = new object[3] { firstSql, results[1], results[0] };
            return objs;
        }

        private class ControlSqlInfo
        {
            public string aliasName;
            public string sql;
            public string pk_fields;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ControlSqlInfo()
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet retrieveControlDataSet(string a_control_key, ParameterRow a_row)
        {
            // getControlSql is passed as a delegate for the server engine to call. This path sends
            // the caller's row and false for the primary-key flag, while initControlDataSet sends
            // an empty row.
            return this.serverDBEngine.retrieveControlDataSet(this.getRequestSiteId(), a_control_key, this.getControlSql, a_row, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet initControlDataSet(string a_control_key)
        {
            // Defaults the primary-key flag to true.
            return this.initControlDataSet(a_control_key, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataSet initControlDataSet(string a_control_key, bool a_has_primary_key)
        {
            return this.serverDBEngine.retrieveControlDataSet(this.getRequestSiteId(), a_control_key, this.getControlSql, new ParameterRow(), a_has_primary_key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string getRequestSiteId()
        {
            // If the stored SiteUuid value is null, ToString throws NullReferenceException, so it
            // must be set before any site-scoped call.
            return CoreGloabls.Instance["SiteUuid"].ToString();
        }

        /// <summary>
        /// Get Sequential guid by current system date time.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string newSeqGuid()
        {
            return ServerLib.newSeqGuid();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime getSysDate()
        {
            return this.serverDBEngine.getSysDate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime getSysDateTime()
        {
            return this.serverDBEngine.getSysDateTime();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportCriteria retrieveReportCriteria(string a_report_key, string a_lang)
        {
            string[] keys = new string[2] { "ReportCriteria", "ReportCriteriaField" };
            ParameterRow row = new ParameterRow();
            row.add("report_key", a_report_key);
            row.add("language_code", a_lang);
            // Both lookups get the same ParameterRow, holding report_key and language_code. The
            // results come back under the same two names and are cast to DataTable for
            // ReportCriteria.init.
            IDictionary dict = this.serverDBEngine.retrieveLookupTables(this.getRequestSiteId(), new Hashtable { { keys[0], row }, { keys[1], row } });
            ReportCriteria reportCriteria = new ReportCriteria();
            reportCriteria.init((DataTable)dict["ReportCriteria"], (DataTable)dict["ReportCriteriaField"]);
            return reportCriteria;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveControlMasterInfo(string a_control_key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 取得某個 control 的 validation rule
        /// </summary>
        /// <param name="a_control_key"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getControlValidationRule(string a_control_key)
        {
            string rt_string = null;

            string key = "getControlValidationRule";
            ParameterRow row = new ParameterRow();
            row.add("control_id", a_control_key.WelvezoControlIdOnly());
            DataTable table = this.retrieveTable(key, row);
            // A control with no rule row returns an empty string and skips the check below.
            if (table.Rows.Count == 0)
                return "";
            // 當為 Composite control 時，有兩組 onNew, onSave
            // 只取第一筆即可
            {
                DataRow dr = table.Rows[0];
                object o = dr["validation_rule"];
                // rt_string starts null, so after += it holds just the converted value, or an
                // empty string when the conversion yields null.
                rt_string += Tools.welvezoObject2DbObject(o);
            }
            // The rule must read as a boolean or as a pair of double quotes. "\"\"" passes
            // unchecked and "true" passes. "false" throws RuleCheckException tagged "onbegin", and
            // any other text makes Convert.ToBoolean throw FormatException.
            string str = rt_string.Replace("false", "False");
            bool ok = ((rt_string == "\"\"") || System.Convert.ToBoolean(str));
            if (!ok)
                throw new RuleCheckException("onbegin", rt_string);
            return rt_string;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDictionary retrieveLookupTables(IDictionary a_list)
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveLookupTable(string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param)
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable retrieveLookupTableSchema(string a_lookup_key, SqlParameterRow a_sql_param)
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void removeLookupCache(string a_lookup_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void removeTableCache(string a_sql_key, ParameterRow a_row)
        {
            this.serverDBEngine.clearTableCacheBySqlKey(this.getRequestSiteId(), a_sql_key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void logSiteAuditTrail(System.Exception a_exception, AuditLogParameter a_param)
        {
            this.serverDBEngine.logSiteAuditTrail(this.getRequestSiteId(), a_exception, a_param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
            CoreGloabls.Instance.debugOut("[" + System.Reflection.MethodInfo.GetCurrentMethod() + "]" + a_msg, a_param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void connectServerService()
        {
            this.serverDBEngine.connectServerService();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void backupDb()
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void backupDb(string l_file)
        {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDictionary getSiteSystemFeatures(string a_site, string[] a_keys)
        {
            // An empty key array is rejected with ArgumentNullException; a null array fails at the
            // Length check itself with NullReferenceException.
            if (a_keys.Length == 0)
                throw new ArgumentNullException("a_keys");
            ParameterRow row = new ParameterRow();
            // Builds a quoted, comma-separated list with each single quote doubled, so the keys a
            // and b'c give 'a','b''c'. The whole text goes in as one parameter value.
            row.add("feature_key_list", "'" + string.Join("','", a_keys.Select(k => k == null ? k : k.Replace("'", "''"))) + "'");
            DataTable table = this.serverDBEngine.retrieveTable(a_site, "systemSettingGetConfigValue", row);
            // With no rows at all the result is empty, even for mailSign and mailFooter, which are
            // read by their own query.
            if (table.Rows.Count == 0)
                return new System.Collections.Hashtable();
            IDictionary hashtable = new Hashtable();
            foreach (string key in a_keys)
            {
                if (key == "mailSign" || key == "mailFooter")   // mailFooter 放在 systemconfig
                {
                    // These two keys are read one at a time through
                    // systemSettingGetConfigValueOnly, come back as an empty string when absent,
                    // and are not copied into CoreGloabls.
                    ParameterRow rowSign = new ParameterRow();
                    rowSign.add("feature_key", key);
                    DataTable tableSign = this.serverDBEngine.retrieveTable(a_site, "systemSettingGetConfigValueOnly", rowSign);
                    if (tableSign.Rows.Count != 0)
                        hashtable[key] = Tools.dbToString(tableSign.Rows[0]["config_value"]);
                    else
                        hashtable[key] = string.Empty;
                }
                else
                {
                    // Filters the rows already read, with the same quote doubling; a key with no
                    // matching row is left out of the result.
                    DataRow[] results = table.Select("sysconfigkey = '" + (key == null ? key : key.Replace("'", "''")) + "'");
                    if (results.Length == 0)
                        continue;
                    string config_value = Tools.dbToString(results[0]["config_value"]);
                    string cfg_name = "SiteSystemFeature_" + key;
                    SiteSystemFeatureItem item = new SiteSystemFeatureItem(key, config_value);
                    // The cached SiteSystemFeatureItem under SiteSystemFeature_ plus the key tells
                    // a first read from a repeat. A first read records the change and stores the
                    // item; a repeat does so only when the value differs.
                    SiteSystemFeatureItem o = CoreGloabls.Instance[cfg_name] as SiteSystemFeatureItem;
                    if (o == null)
                    {
                        ChangeArgs args = new ChangeArgs(a_site, cfg_name, config_value);
                        valueChangeRecorder.Instance.setValueChange(args);

                        CoreGloabls.Instance[cfg_name] = item;
                        object v = CoreGloabls.Instance[key];
                        // On a first read the plain key is written only if it has no value yet,
                        // with ObjectRepository._useROTable set to false for the write and back to
                        // true afterwards. A repeat read with a new value overwrites the key
                        // directly.
                        if (v == null)
                        {
                            ObjectRepository._useROTable = false;
                            CoreGloabls.Instance[key] = config_value;
                            ObjectRepository._useROTable = true;
                        }
                        hashtable[key] = config_value;
                    }
                    else
                    {
                        if (!config_value.Equals(o.value))
                        {
                            ChangeArgs args = new ChangeArgs(a_site, cfg_name, config_value);
                            valueChangeRecorder.Instance.setValueChange(args);

                            CoreGloabls.Instance[cfg_name] = item;
                            CoreGloabls.Instance[key] = config_value;
                        }
                        // Each key found in the table is returned with its current database value,
                        // whether or not it changed.
                        hashtable[key] = config_value;
                    }
                }
            }
            return hashtable;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getDefaultBackupPath()
        {
            // Reads the DBBackupPath application setting through Utility.GetAppSetting.
            return Utility.GetAppSetting("DBBackupPath");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UserDefinedTableType getUserDefinedTableType()
        {
            return this._userDefinedTableType;
        }
    }
}
