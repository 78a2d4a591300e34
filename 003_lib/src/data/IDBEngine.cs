/*
 * Contract of a data engine: reading tables, schemas, lookup tables and control data sets by key,
 * with ParameterRow values and SqlParameterRow substitutions; running transactions locally or at a
 * named remote site; new sequence GUIDs and system dates; removing cached tables and lookups;
 * logging the site audit trail; and backing up the database.
 */
using System;
using System.Collections;
using System.Data;

namespace lib.data
{
    /// <summary>
    /// The data engine a client or a server service works through.
    /// </summary>
    public interface IDBEngine
    {
        int executeRemoteTransaction(string a_remote_site, Transaction a_tran);
        DataTable retrieveTableByToken(string a_token, string a_site, string a_sql_key, ParameterRow a_row);
        DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row);
        int executeTransaction(Transaction a_tran);
        /// <summary>
        /// One retrieveTables overload takes and returns dictionaries; the other returns a whole
        /// DataSet for one key.
        /// </summary>
        IDictionary retrieveTables(IDictionary a_list);
        DataSet retrieveTables(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row);
        /// <summary>
        /// The retrieveTable overloads differ only in whether they take SQL substitutions and a
        /// maximum record count.
        /// </summary>
        DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record);
        DataTable retrieveTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row);
        DataTable retrieveTable(string a_key, ParameterRow a_row);
        DataTable retrieveTableSchema(string a_key);
        DataTable retrieveTableSchema(string a_key, SqlParameterRow a_sql_param);
        DataSet retrieveControlDataSet(string a_control_key, ParameterRow a_row);
        /// <summary>
        /// initControlDataSet has a second overload whose bool says whether primary keys are set.
        /// </summary>
        DataSet initControlDataSet(string a_control_key);
        DataSet initControlDataSet(string a_control_key, bool a_has_primary_key);
        string newSeqGuid();
        DateTime getSysDate();
        DateTime getSysDateTime();
        ReportCriteria retrieveReportCriteria(string a_report_key, string a_lang);
        DataTable retrieveControlMasterInfo(string a_control_key);
        string getControlValidationRule(string a_control_key);
        IDictionary retrieveLookupTables(IDictionary a_list);
        DataTable retrieveLookupTable(string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param);
        DataTable retrieveLookupTableSchema(string a_lookup_key, SqlParameterRow a_sql_param);
        void removeLookupCache(string a_lookup_key, ParameterRow a_param, SqlParameterRow a_sql_param);
        void removeTableCache(string a_sql_key, ParameterRow a_row);
        void logSiteAuditTrail(System.Exception a_exception, AuditLogParameter a_param);
        void backupDb();
        void backupDb(string l_file);
        /// <summary>
        /// Site features are read for one site and an array of keys, and come back as a dictionary.
        /// </summary>
        IDictionary getSiteSystemFeatures(string a_site, string[] a_keys);
        string getDefaultBackupPath();
        UserDefinedTableType getUserDefinedTableType();
    }
}
