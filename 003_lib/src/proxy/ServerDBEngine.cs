/*
 * Provides two implementations of IServerDBEngine. ServerDBEngineBridgeImpl resolves a host engine
 * at construction, either from the given object itself or from a reflective call on it, and passes
 * connectServerService on to that host. ServerDBEngineProxyImpl turns each interface call into a
 * call on a ServerDBEngineProxy. It packs the arguments into a ProxyParam through input, one
 * encodeTo per argument naming its wire type, and rent, then converts any returned value back with
 * GenericEncoding.doDecodeTo and casts it to the declared type. Both classes run AutoTrace.touch
 * from their static constructors before first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;

using lib.data;
using lib.info;
using lib.service;
using lib.util;

namespace lib.proxy {
    /// <summary>
    /// Adapts an arbitrary host object to IServerDBEngine. The resolved engine is kept in host,
    /// which is assigned only in the constructor.
    /// </summary>
    public class ServerDBEngineBridgeImpl : IServerDBEngine, IService {
        private IServerDBEngine host;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServerDBEngineBridgeImpl(object a_host) {
            if (a_host is IServerDBEngine) {
                this.host = (IServerDBEngine) a_host;
            } else {
                // With these binding flags the name can match either a parameterless method or a
                // property getter on the host's runtime type.
                this.host = (IServerDBEngine) a_host.GetType().InvokeMember(
                    "oEibkdOeklu412PPs",
                    BindingFlags.InvokeMethod | BindingFlags.GetProperty,
                    null,
                    a_host,
                    new object[] {  }
                    );
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void connectServerService() {
            // Delegates straight to the resolved host. If the reflective member returned null, the
            // interface cast still succeeds, host stays null, and this call throws
            // NullReferenceException.
            this.host.connectServerService();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int executeAdminTransaction(string a_site, Transaction a_tran) {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int executeTransaction(string a_site, Transaction a_tran) {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int executeTransaction(string a_site, Transaction a_tran, bool isTVP) {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void executeTransactionAsync(string a_site, Transaction a_tran) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int executeRemoteTransaction(string a_remote_site, Transaction a_tran) {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void loadTable(DataSet a_dataset, string a_table_name, string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable findTableCache(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDictionary retrieveTables(string a_site, IDictionary a_list) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveTableBySql(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_sql_param, int a_max_record) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveTable(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param, int a_max_record) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet retrieveTables(string a_site, string a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveTableSchemaBySql(string a_site, string a_sql, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveTableSchema(string a_site, string a_sql_key, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveRemoteTable(string a_remote_site, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void retrieveAndScanBySql(string a_site, string a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, ServerDBEngineScanDataReader a_scan_func) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IDictionary retrieveLookupTables(string a_site, IDictionary a_list) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveLookupTable(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataTable retrieveLookupTableSchema(string a_site, string a_lookup_key, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet retrieveReport(string a_site, ReportParam a_report) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DbConnectionInfo findSiteConnectionInfo(string a_site) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DbConnectionInfo getSiteConnectionInfo(string a_site) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getAllParameterInSql(string a_site, string a_sql_key, SqlParameterRow a_sql_param) {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void resetSiteConnectionInfo() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime getSysDate() {
            return (DateTime) (new DateTime(2000, 1, 1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DateTime getSysDateTime() {
            return (DateTime) (new DateTime(2000, 1, 1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void clearTableCacheBySqlKey(string a_site, string a_sql_key) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setTableCache(string a_site, string a_sql_key, ParameterRow a_row, DataTable a_data, bool a_ignore_if_exist) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setLookupCache(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_row, DataTable a_data) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string[] getAllSiteId() {
            return (null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void logSiteAuditTrail(string a_site, Exception a_exception, AuditLogParameter[] a_params) {
        }

        /// <summary>
        /// A static constructor runs once per type, before the first instance is created or a
        /// static member is used, so AutoTrace.touch happens before any bridge call.
        /// </summary>
        static ServerDBEngineBridgeImpl() {
            AutoTrace.touch();
        }
    }

    /// <summary>
    /// Client-side IServerDBEngine that forwards every call except retrieveAndScanBySql to the
    /// wrapped ServerDBEngineProxy. Proxy members are chosen by name plus a numeric suffix that
    /// keeps overloads apart, such as executeTransaction_0 and executeTransaction_1.
    /// </summary>
    public class ServerDBEngineProxyImpl : IServerDBEngine, IService {
        private string serviceName;
        /// <summary>
        /// All forwarding goes through this reference. It is assigned once in the constructor and
        /// never replaced.
        /// </summary>
        private ServerDBEngineProxy service;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ServerDBEngineProxyImpl(string a_name, object a_service) {
            this.serviceName = a_name;
            this.service = (ServerDBEngineProxy) a_service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void connectServerService() {
            // Unlike every other forwarded member, this one calls the proxy directly with no
            // ProxyParam.
            this.service.connectServerService();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int executeAdminTransaction(String a_site, Transaction a_tran) {
            // Every forwarding method follows this pattern. The values go into input in parameter
            // order, the encodeTo chain lists one type per value in the same order, and rent
            // produces the argument passed to the proxy. Here there are two values, string then
            // Transaction, and the target is oc7783ccb1b88e70b02729ee446c37b78_0 rather than a
            // member named after this method. Keep the value array and the type chain aligned when
            // adding or reordering parameters.
            return (int) GenericEncoding.doDecodeTo(typeof(int), this.service.oc7783ccb1b88e70b02729ee446c37b78_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_tran,
                }).encodeTo(typeof(string)).encodeTo(typeof(Transaction)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int executeTransaction(String a_site, Transaction a_tran) {
            // The decoded result is unboxed to int, so if doDecodeTo yields null here, the cast
            // throws NullReferenceException instead of returning 0.
            return (int) GenericEncoding.doDecodeTo(typeof(int), this.service.executeTransaction_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_tran,
                }).encodeTo(typeof(string)).encodeTo(typeof(Transaction)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int executeTransaction(String a_site, Transaction a_tran, bool isTVP) {
            // The three-argument overload goes to executeTransaction_1. The isTVP flag is appended
            // as the third value, with typeof(bool) as the third type in the chain.
            return (int) GenericEncoding.doDecodeTo(typeof(int), this.service.executeTransaction_1(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_tran,
                    (object) isTVP,
                }).encodeTo(typeof(string)).encodeTo(typeof(Transaction)).encodeTo(typeof(bool)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void executeTransactionAsync(String a_site, Transaction a_tran) {
            // Nothing is decoded for this void method, so control returns to the caller as soon as
            // the proxy call returns.
            this.service.executeTransactionAsync_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_tran,
                }).encodeTo(typeof(string)).encodeTo(typeof(Transaction)).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int executeRemoteTransaction(String a_remote_site, Transaction a_tran) {
            // Same two-value shape as executeTransaction, sent to executeRemoteTransaction_0 with
            // the remote site name in the string slot.
            return (int) GenericEncoding.doDecodeTo(typeof(int), this.service.executeRemoteTransaction_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_remote_site,
                    (object) a_tran,
                }).encodeTo(typeof(string)).encodeTo(typeof(Transaction)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void loadTable(DataSet a_dataset, String a_table_name, String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
            // Seven values and seven types. The DataSet goes first and is declared as DataSet, and
            // the ParameterRow is declared as Hashtable. Nothing is decoded, so no result comes
            // back through this method.
            this.service.loadTable_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_dataset,
                    (object) a_table_name,
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_replace_row,
                    (object) a_max_record,
                }).encodeTo(typeof(DataSet)).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(int)).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable findTableCache(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
            // As in every row-taking method here, the ParameterRow is declared to the encoder as
            // Hashtable while the SqlParameterRow keeps its own type. The trailing int carries
            // a_max_record, and the reply is decoded as DataTable.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.findTableCache_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_replace_row,
                    (object) a_max_record,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(int)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionary retrieveTables(String a_site, IDictionary a_list) {
            // Both the request list and the reply use IDictionary as their wire type, and the
            // reply is cast back to IDictionary.
            return (IDictionary) GenericEncoding.doDecodeTo(typeof(IDictionary), this.service.retrieveTables_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_list,
                }).encodeTo(typeof(string)).encodeTo(typeof(IDictionary)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveTableBySql(String a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_sql_param, int a_max_record) {
            // The raw SQL text travels as a plain string in the second slot, where the key-based
            // variants put the SQL key. The rest of the chain matches findTableCache.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveTableBySql_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql,
                    (object) a_row,
                    (object) a_sql_param,
                    (object) a_max_record,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(int)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveTable(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            // The four-argument overload maps to retrieveTable_0. The one with a_max_record maps
            // to retrieveTable_1, and the two chains differ only by the trailing int.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveTable_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveTable(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param, int a_max_record) {
            // Identical to the overload above except for the extra int value and type at the end,
            // and the proxy member retrieveTable_1.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveTable_1(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_sql_param,
                    (object) a_max_record,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(int)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet retrieveTables(String a_site, String a_sql_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            // Shares its name with the IDictionary overload above but maps to retrieveTables_1 and
            // decodes the reply as a DataSet.
            return (DataSet) GenericEncoding.doDecodeTo(typeof(DataSet), this.service.retrieveTables_1(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveTableSchemaBySql(String a_site, String a_sql, SqlParameterRow a_sql_param) {
            // Schema calls send no ParameterRow, so the chain has three types: string, string,
            // SqlParameterRow.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveTableSchemaBySql_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveTableSchema(String a_site, String a_sql_key, SqlParameterRow a_sql_param) {
            // Same three-slot shape as retrieveTableSchemaBySql, with the SQL key in place of the
            // SQL text, sent to retrieveTableSchema_0.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveTableSchema_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveRemoteTable(String a_remote_site, String a_key, ParameterRow a_row, SqlParameterRow a_replace_row, int a_max_record) {
            // The remote site name and the key fill the two string slots, followed by the same
            // row, replace row and limit shape as findTableCache.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveRemoteTable_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_remote_site,
                    (object) a_key,
                    (object) a_row,
                    (object) a_replace_row,
                    (object) a_max_record,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(int)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void retrieveAndScanBySql(String a_site, String a_sql, ParameterRow a_row, SqlParameterRow a_replace_row, ServerDBEngineScanDataReader a_scan_func) {
            // Always throws instead of forwarding, and the scan callback is never invoked. The
            // message carries the site, the SQL text and the replace row's string form, and null
            // parts are concatenated as empty text.
            throw new Exception("** this method call is not implemented - site: " + a_site + ", sql: " + a_sql + ", replace row: " + a_replace_row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDictionary retrieveLookupTables(String a_site, IDictionary a_list) {
            // Mirrors retrieveTables, with IDictionary both in and out, but targets
            // retrieveLookupTables_0.
            return (IDictionary) GenericEncoding.doDecodeTo(typeof(IDictionary), this.service.retrieveLookupTables_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_list,
                }).encodeTo(typeof(string)).encodeTo(typeof(IDictionary)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveLookupTable(String a_site, String a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_param) {
            // Same four-slot shape as retrieveTable, with the lookup key in place of the SQL key,
            // sent to retrieveLookupTable_0.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveLookupTable_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_lookup_key,
                    (object) a_row,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable retrieveLookupTableSchema(String a_site, String a_lookup_key, SqlParameterRow a_sql_param) {
            // Lookup schema request in the same three-slot shape as retrieveTableSchema, decoded
            // as DataTable.
            return (DataTable) GenericEncoding.doDecodeTo(typeof(DataTable), this.service.retrieveLookupTableSchema_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_lookup_key,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet retrieveReport(String a_site, ReportParam a_report) {
            return (DataSet) GenericEncoding.doDecodeTo(typeof(DataSet), this.service.retrieveReport_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_report,
                }).encodeTo(typeof(string)).encodeTo(typeof(ReportParam)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbConnectionInfo findSiteConnectionInfo(string a_site) {
            // Single-argument calls still build the full chain, with one encodeTo for the site
            // string.
            return (DbConnectionInfo) GenericEncoding.doDecodeTo(typeof(DbConnectionInfo), this.service.findSiteConnectionInfo_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                }).encodeTo(typeof(string)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbConnectionInfo getSiteConnectionInfo(string a_site) {
            // Same request as findSiteConnectionInfo but sent to getSiteConnectionInfo_0. The
            // reply is cast to DbConnectionInfo, so a null decode result is returned as null.
            return (DbConnectionInfo) GenericEncoding.doDecodeTo(typeof(DbConnectionInfo), this.service.getSiteConnectionInfo_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                }).encodeTo(typeof(string)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAllParameterInSql(string a_site, string a_sql_key, SqlParameterRow a_sql_param) {
            // The reply is decoded with typeof(string) and cast to string.
            return (string) GenericEncoding.doDecodeTo(typeof(string), this.service.getAllParameterInSql_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_sql_param,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(SqlParameterRow)).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void resetSiteConnectionInfo() {
            // For calls without parameters the value array is empty and the chain holds a single
            // encodeTo(null) in place of per-value types.
            this.service.resetSiteConnectionInfo_0(new ServerDBEngineProxy.ProxyParam().input(new object[] {
                }).encodeTo(null).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getSysDate() {
            // Decoded as DateTime and unboxed, so, as with the int results, a null decode result
            // throws here.
            return (DateTime) GenericEncoding.doDecodeTo(typeof(DateTime), this.service.getSysDate_0(new ServerDBEngineProxy.ProxyParam().input(new object[] {
                }).encodeTo(null).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime getSysDateTime() {
            // Same empty-argument request as getSysDate, sent to getSysDateTime_0 and unboxed the
            // same way.
            return (DateTime) GenericEncoding.doDecodeTo(typeof(DateTime), this.service.getSysDateTime_0(new ServerDBEngineProxy.ProxyParam().input(new object[] {
                }).encodeTo(null).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearTableCacheBySqlKey(string a_site, string a_sql_key) {
            // Two string values, the site and the SQL key, and nothing is decoded because the
            // method is void.
            this.service.clearTableCacheBySqlKey_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setTableCache(string a_site, string a_sql_key, ParameterRow a_row, DataTable a_data, bool a_ignore_if_exist) {
            // The DataTable being cached travels in the fourth slot and a_ignore_if_exist in the
            // fifth as bool. The void result means nothing is decoded.
            this.service.setTableCache_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_sql_key,
                    (object) a_row,
                    (object) a_data,
                    (object) a_ignore_if_exist,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(DataTable)).encodeTo(typeof(bool)).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLookupCache(string a_site, string a_lookup_key, ParameterRow a_row, SqlParameterRow a_sql_row, DataTable a_data) {
            // Five values with five types. Unlike setTableCache, this call carries the
            // SqlParameterRow before the DataTable and has no bool flag.
            this.service.setLookupCache_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_lookup_key,
                    (object) a_row,
                    (object) a_sql_row,
                    (object) a_data,
                }).encodeTo(typeof(string)).encodeTo(typeof(string)).encodeTo(typeof(Hashtable)).encodeTo(typeof(SqlParameterRow)).encodeTo(typeof(DataTable)).rent());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] getAllSiteId() {
            // The site list is decoded as string[]. A null decode result passes the reference cast
            // unchanged and reaches the caller as null.
            return (string[]) GenericEncoding.doDecodeTo(typeof(string[]), this.service.getAllSiteId_0(new ServerDBEngineProxy.ProxyParam().input(new object[] {
                }).encodeTo(null).rent()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void logSiteAuditTrail(string a_site, Exception a_exception, AuditLogParameter[] a_params) {
            // Forwards to oa0cb80d0a091f3cc30fb518a1524decb_0. The exception object and the
            // AuditLogParameter array are each declared under their own types in the chain.
            this.service.oa0cb80d0a091f3cc30fb518a1524decb_0(new ServerDBEngineProxy.ProxyParam().input(new object[]
                {
                    (object) a_site,
                    (object) a_exception,
                    (object) a_params,
                }).encodeTo(typeof(string)).encodeTo(typeof(Exception)).encodeTo(typeof(AuditLogParameter[])).rent());
        }

        static ServerDBEngineProxyImpl() {
            // Runs once, before first use of ServerDBEngineProxyImpl, so AutoTrace.touch precedes
            // any forwarded call.
            AutoTrace.touch();
        }
    }
}
