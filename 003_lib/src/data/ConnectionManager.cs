/*
 * Keeps the database connection settings of each site and builds provider-specific ADO.NET objects
 * from them. Settings are looked up by site id in one Hashtable, and the "*" entry serves any site
 * that has no entry of its own. createConnection turns the DbConnectionInfo it finds into an open
 * connection. createCommand, createParameter and createDataAdapter then pick the matching provider
 * class by testing that connection's runtime type. The same tests, or the site's dbType, choose
 * the parameter prefix, the table lock hint and the SQL translation table.
 * updateBackupConnectionInfo snapshots the site table so resetSiteConnectionInfo can put it back
 * after setSiteConnectionInfo has replaced it.
 */
using lib.info;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.Remoting.Messaging;
using lib.exception;
using lib.util;
using MySql.Data.MySqlClient;

namespace lib.data
{
    /// <summary>
    /// Database connection manager
    /// </summary>
    public class ConnectionManager
    {
        // Key 為 site id, value 為 DbConnectionInfo
        private IDictionary siteConnections;
        /// <summary>
        /// Copy of siteConnections taken by updateBackupConnectionInfo; while it is still null,
        /// resetSiteConnectionInfo leaves the current table alone.
        /// </summary>
        private IDictionary backupConnections;
        /// <summary>
        /// Per-database SQL fragments keyed by a token name. The SQL Server table holds only
        /// "TABLELOCK" and the Oracle table starts empty. This class never assigns the default
        /// table, so it stays null.
        /// </summary>
        private IDictionary sqlTranslationSqlServer;
        private IDictionary sqlTranslationOracle;
        private IDictionary sqlTranslationDefault;


        /// <summary>
        /// Constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConnectionManager()
        {
            // Starts empty, so every lookup fails until setSystemConnectionInfo or
            // setSiteConnectionInfo supplies entries.
            this.siteConnections = new Hashtable();
            // 初始化不同資料庫 Sql 語法轉換對應表
            initSqlTranslationDict();
        }

        /// <summary>
        /// Stores a_info under "*", the key findSiteConnectionInfo falls back to for any site
        /// without its own entry. Hashtable.Add throws ArgumentException if "*" is already present,
        /// so a second call on the same table fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setSystemConnectionInfo(DbConnectionInfo a_info)
        {
            // 紀錄site1的連線資料，site資料庫有需要可以else去查新資訊
            this.siteConnections.Add("*", a_info);
        }

        /// <summary>
        /// 設定 site 的連線設定檔
        /// </summary>
        /// <param name="a_conn"></param>
        /// <summary>
        /// Keeps the present site connections, as resetSiteConnectionInfo restores them.
        /// </summary>
        public void updateBackupConnectionInfo()
        {
            // The copy constructor copies the entries, not the DbConnectionInfo objects they point
            // to. Changes made inside those objects also show in the backup, but entries later
            // added to or removed from siteConnections do not.
            this.backupConnections = new Hashtable(this.siteConnections);
        }

        public void resetSiteConnectionInfo()
        {
            // Restores a fresh copy rather than the backup itself, so the backup stays unchanged
            // and can be restored again.
            if (this.backupConnections != null)
                this.siteConnections = new Hashtable(this.backupConnections);
        }

        /// <summary>
        /// Keeps the caller's dictionary itself, not a copy, so later changes the caller makes are
        /// seen by every lookup. It must hold a "*" entry if sites without their own entry are to
        /// resolve.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setSiteConnectionInfo(IDictionary a_conn)
        {
            this.siteConnections = a_conn;
        }

        /// <summary>
        /// 為不同資料庫初始化各自的 sql 語法轉換 dictionary
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void initSqlTranslationDict()
        {
            // sql sever row lock hint
            this.sqlTranslationSqlServer = new Hashtable();
            // The leading and trailing spaces let getTableLockHint's result be concatenated
            // straight after a table name.
            this.sqlTranslationSqlServer["TABLELOCK"] = " WITH (TABLOCK) ";

            // oracle payload
            this.sqlTranslationOracle = new Hashtable();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
            // Prefixes the message with the runtime class name in brackets, e.g.
            // "[ConnectionManager]".
            CoreGloabls.Instance.debugOut("[" + this.GetType().Name + "]" + a_msg, a_param);
        }

        /// <summary>
        /// 傳回不同 site 對應的連線.
        /// </summary>
        /// <param name="a_site"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDbConnection createConnection(string a_site)
        {
            IDbConnection conn;
            // Resolves through findSiteConnectionInfo, so a site with no entry gets the "*"
            // settings; the next line throws only when neither exists.
            DbConnectionInfo info = this.findSiteConnectionInfo(a_site);
            if (info == null)
                throw new ArgumentOutOfRangeException("site", a_site, "Cannot find db connection string");
            // Every branch opens the connection before returning it, so the caller receives an
            // open connection and must close or dispose it. The AppBridge value of DBType falls
            // through to the final throw.
            if (info.dbType == DbConnectionInfo.DBType.SqlServer)
            {
                conn = new System.Data.SqlClient.SqlConnection(info.connectString);
                conn.Open();
            }
            else if (info.dbType == DbConnectionInfo.DBType.Oracle)
            {
                conn = new System.Data.OracleClient.OracleConnection(info.connectString);
                conn.Open();
            }
            else if (info.dbType == DbConnectionInfo.DBType.ODBC)
            {
                // ODBC and OLEDB use their own connection strings built from host (and from
                // database for OLEDB), not connectString.
                conn = new System.Data.Odbc.OdbcConnection(info.connectStringForOdbc);
                conn.ConnectionString = info.connectStringForOdbc;
                conn.Open();
            }
            else if (info.dbType == DbConnectionInfo.DBType.OLEDB)
            {
                conn = new System.Data.OleDb.OleDbConnection(info.connectStringForFox);
                conn.ConnectionString = info.connectStringForFox;
                conn.Open();
            }
            else if (info.dbType == DbConnectionInfo.DBType.MySQL)
            {
                conn = new MySqlConnection(info.connectString);
                // An error from Open leaves through the catch by being thrown again, so it reaches
                // the caller as it does for the other providers.
                try 
                { 
                    conn.Open();
                }
                catch (Exception exp)
                {
                    throw exp;
                }
            }
            else
                throw new ArgumentOutOfRangeException("dbType", info.dbType, "Unsupporting db type");
            return conn;
        }

        /// <summary>
        /// Create a SPADB select command.
        /// </summary>
        /// <param name="a_conn">Connection.</param>
        /// <returns>生成器</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDbCommand createCommand(IDbConnection a_conn)
        {
            IDbCommand comm;

            // The provider is chosen from the connection's runtime type. An OleDbConnection, which
            // createConnection returns for OLEDB sites, matches none of these tests and reaches
            // the throw.
            if (a_conn is SqlConnection)
            {
                comm = new SqlCommand();
            }
            else if (a_conn is OracleConnection)
            {
                comm = new OracleCommand();
            }
            else if (a_conn is System.Data.Odbc.OdbcConnection)
            {
                comm = new System.Data.Odbc.OdbcCommand();
            }
            else if (a_conn is MySqlConnection)
            {
                comm = new MySqlCommand();
            }
            else
                throw new ArgumentOutOfRangeException("a_conn", a_conn, "Unsupport connection type");
            // The command is bound to a_conn but gets no text, parameters or transaction here; the
            // caller sets those.
            comm.Connection = a_conn;

            return comm;
        }

        /// <summary>
        /// Create a new parameter.
        /// </summary>
        /// <param name="a_conn">Connection.</param>
        /// <returns>生成器</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDataParameter createParameter(IDbConnection a_conn)
        {
            IDataParameter param;

            // Uses the same type tests as createCommand, so the parameter class matches the
            // command class made for the same connection; OleDb connections again reach the throw.
            if (a_conn is SqlConnection)
                param = new SqlParameter();
            else if (a_conn is OracleConnection)
                param = new OracleParameter();
            else if (a_conn is System.Data.Odbc.OdbcConnection)
                param = new System.Data.Odbc.OdbcParameter();
            else if (a_conn is MySqlConnection)
                param = new MySqlParameter();
            else
                throw new ArgumentOutOfRangeException("a_conn", a_conn, "Unsupport connection type");

            return param;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void displayDataAdaptorSql(IDbCommand a_insert, IDbCommand a_update, IDbCommand a_delete)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void displayDataAdaptorSql(IDbConnection a_conn, DbDataAdapter a_adaptor)
        {
            // Casts the adapter by the connection's type. Only SQL Server and Oracle adapters pass
            // their insert, update and delete commands to the private overload.
            if (a_conn is SqlConnection)
            {
                SqlDataAdapter sqlAdaptor = a_adaptor as SqlDataAdapter;
                this.displayDataAdaptorSql(sqlAdaptor.InsertCommand, sqlAdaptor.UpdateCommand, sqlAdaptor.DeleteCommand);
            }
            else if (a_conn is OracleConnection)
            {
                OracleDataAdapter orclAdaptor = a_adaptor as OracleDataAdapter;
                this.displayDataAdaptorSql(orclAdaptor.InsertCommand, orclAdaptor.UpdateCommand, orclAdaptor.DeleteCommand);
            }
        }

        /// <summary>
        /// Create a new data adapter.
        /// </summary>
        /// <param name="a_selectCommand">Select command.</param>
        /// <param name="a_insertCommand">Insert command.</param>
        /// <param name="a_updateCommand">Update command.</param>
        /// <param name="a_deleteCommand">Delete command.</param>
        /// <returns>new data adapter.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbDataAdapter createDataAdapter(IDbConnection a_conn, IDbCommand a_select_command, IDbCommand a_insert_command, IDbCommand a_update_command, IDbCommand a_delete_command)
        {
            DbDataAdapter adaptor;

            if (a_conn is SqlConnection)
            {
                // The select command is cast directly, so a command of another provider throws
                // InvalidCastException. The insert, update and delete commands use as, so a
                // mismatched or absent one leaves that adapter command null.
                adaptor = new SqlDataAdapter((SqlCommand)a_select_command);
                adaptor.InsertCommand = a_insert_command as SqlCommand;
                adaptor.UpdateCommand = a_update_command as SqlCommand;
                adaptor.DeleteCommand = a_delete_command as SqlCommand;
            }
            else if (a_conn is OracleConnection)
            {
                adaptor = new OracleDataAdapter((OracleCommand)a_select_command);
                adaptor.InsertCommand = a_insert_command as OracleCommand;
                adaptor.UpdateCommand = a_update_command as OracleCommand;
                adaptor.DeleteCommand = a_delete_command as OracleCommand;
            }
#pragma warning disable 219
            else if (a_conn is System.Data.Odbc.OdbcConnection)
            {
                adaptor = new System.Data.Odbc.OdbcDataAdapter((System.Data.Odbc.OdbcCommand)a_select_command);
                adaptor.InsertCommand = a_insert_command as System.Data.Odbc.OdbcCommand;
                adaptor.UpdateCommand = a_update_command as System.Data.Odbc.OdbcCommand;
                adaptor.DeleteCommand = a_delete_command as System.Data.Odbc.OdbcCommand;
            }
#pragma warning restore 219
            else if (a_conn is MySqlConnection)
            {
                adaptor = new MySqlDataAdapter((MySqlCommand)a_select_command);
                adaptor.InsertCommand = a_insert_command as MySqlCommand;
                adaptor.UpdateCommand = a_update_command as MySqlCommand;
                adaptor.DeleteCommand = a_delete_command as MySqlCommand;
            }
            else
                throw new ArgumentOutOfRangeException("a_conn", a_conn, "Unsupport connection type");

            // Only SQL Server and Oracle adapters are passed on; for ODBC and MySQL nothing happens.
            this.displayDataAdaptorSql(a_conn, adaptor);

            return adaptor;
        }

        /// <summary>
        /// 依指定 site 轉換其對應的 DbConnectionInfo.
        /// </summary>
        /// <param name="a_siteId"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConnectionInfo findSiteConnectionInfo(string a_site_id)
        {
            // Hashtable's indexer returns null for a missing key, and as gives null for a value
            // that is not a DbConnectionInfo. Example: with only "*" stored, "S1" misses and
            // returns the "*" settings. Looking up "*" itself skips the fallback and can return
            // null.
            DbConnectionInfo info = this.siteConnections[a_site_id] as DbConnectionInfo;
            if (a_site_id != "*" && info == null)
                info = this.siteConnections["*"] as DbConnectionInfo;
            return info;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConnectionInfo getSiteConnectionInfo(string a_site_id)
        {
            // Same lookup as findSiteConnectionInfo, but a miss becomes
            // ArgumentOutOfRangeException, so callers can use the result without a null check.
            DbConnectionInfo info = this.findSiteConnectionInfo(a_site_id);
            if (info == null)
                throw new ArgumentOutOfRangeException("site", a_site_id, "Cannot find db connection info");
            return info;
        }

        /// <summary>
        /// 依 connection 型態，改用它的 table lock label，目前只有 SQL Server 使用到
        /// </summary>
        /// <param name="a_conn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getTableLockHint(IDbConnection a_conn)
        {
            // Oracle 沒有指定某個 table 使用何種 lock label 之語法
            if (a_conn is SqlConnection)
                return (string)this.sqlTranslationSqlServer["TABLELOCK"];
            // Every connection other than SqlConnection, Oracle included, gets an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 取得參數的代號: oracle:「:」；access, sql server:「？」
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getParameterSymbol(IDbConnection a_conn)
        {
            // Maps the connection type to its placeholder prefix: "@" for SQL Server, ":" for
            // Oracle, "?" for ODBC and MySQL. OleDb connections reach the throw.
            if (a_conn is SqlConnection)
                return "@";
            else if (a_conn is OracleConnection)
                return ":";
            else if (a_conn is System.Data.Odbc.OdbcConnection)
                return "?";
            else if (a_conn is MySqlConnection)
                return "?";
            else
                throw new ArgumentOutOfRangeException("a_conn", a_conn, "Unsupport connection type");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string getParameterSymbol(string a_site_id)
        {
            // Same mapping, chosen from the site's configured dbType instead of a live connection.
            // Here OLEDB also maps to "?", and only AppBridge throws. getSiteConnectionInfo throws
            // first if the site has no settings.
            DbConnectionInfo info = this.getSiteConnectionInfo(a_site_id);
            if (info.dbType == DbConnectionInfo.DBType.SqlServer)
                return "@";
            else if (info.dbType == DbConnectionInfo.DBType.Oracle)
                return ":";
            else if (info.dbType == DbConnectionInfo.DBType.ODBC)
                return "?";
            else if (info.dbType == DbConnectionInfo.DBType.OLEDB)
                return "?";
            else if (info.dbType == DbConnectionInfo.DBType.MySQL)
                return "?";
            else
                throw new ArgumentOutOfRangeException("a_conn", info.dbType, "Unsupport connection type");
        }

        // 依 site 取得其 sql 轉換的 dictionary
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IDictionary getConnectionSqlTranslationDict(string a_site_id)
        {
            // SQL Server and Oracle sites get their own tables. Every other type gets
            // sqlTranslationDefault, which is null, so callers receive null for those sites.
            DbConnectionInfo info = this.getSiteConnectionInfo(a_site_id);
            if (info.dbType == DbConnectionInfo.DBType.SqlServer)
                return this.sqlTranslationSqlServer;
            if (info.dbType == DbConnectionInfo.DBType.Oracle)
                return this.sqlTranslationOracle;
            return this.sqlTranslationDefault;
        }
    }
}
