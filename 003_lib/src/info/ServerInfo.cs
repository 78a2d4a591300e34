/*
 * Holds process-wide server state in static members: the active ServerSetting, logon user,
 * database engine, plug-in hooks, and a set of keyed Hashtable caches. It also provides entry
 * points for registration, lookup, logging, backup and OverSeer feeders. For the trusted-server
 * check, isTrustedServer fills trustedServers on first use by passing
 * CurrentSetting.TrustedServers through getTrustedServerList, then tests the caller's address
 * against that set. Because every member is static, all callers share one copy of each cache and
 * setting. CurrentSetting must therefore be populated before the first trust check reads it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using lib.data;
using lib.service;
using lib.util;
using lib.margin.interfaces;
using lib.OverSeer;

namespace lib.info
{
	/// <summary>
	/// Has no instance members, so it is used through the type name; the class is not static, so an
	/// instance can still be created but carries no state of its own.
	/// </summary>
	public class ServerInfo
	{
        public static string HostName = null;

        public const string FAIL_KEY = "FAIL";

        private const string IdxLanguage = "idx_language";

        private static IDictionary baseCcy = new Hashtable();

        public static string BaseCcy
        {
            get { return null; }
        }

		/// <summary>
		/// Starts as a ServerSetting whose fields all hold their defaults (false, 0 or null);
		/// isTrustedServer reads TrustedServers and EnableHostNameForTrustedServer from it, so
		/// those need real values before the first trust check.
		/// </summary>
		public static ServerSetting CurrentSetting = new ServerSetting();
        /// <summary>
        /// Defaults to "SERVER" until a caller assigns another name; being static, one assignment
        /// changes it for every reader.
        /// </summary>
        public static string CurrentLogonUser = "SERVER";
        public static IServerDBEngine CurrentDBEngine = null;
        private static DataTable EmptySqlKeyDataTable = null;
        public static ServerCustomization ServerCustomization = new ServerCustomization();
        public static IMarginCalculator MarginCalculator = null;
        public static IDataCollector dataCollector = null;
        public static SqlDataFileCache sqlTableDataSecondaryCache;
        public static AppVersion versionInfo = new AppVersion();
        /// <summary>
        /// These keyed caches are plain Hashtables shared by all callers; a Hashtable supports many
        /// concurrent readers with one writer, so code that writes from several threads at once
        /// must add its own locking.
        /// </summary>
        private static IDictionary systemFeatureCache = new Hashtable();
        private static DataTable allFunctions = null;
        private static IDictionary controlCache = new Hashtable();
        private static IDictionary controlClientCache = new Hashtable();
        private static IDictionary controlValidationRuleCache = null;
        private static IDictionary lookupCache = new Hashtable();
        private static IDictionary lookupParamCache = new Hashtable();
        private static IDictionary reportCache = new Hashtable();
        private static IDictionary reportParamCache = new Hashtable();
        private static IDictionary reportSortCache = new Hashtable();
        private static IDictionary sqlCache = new Hashtable();
        /// <summary>
        /// Stays null until the first isTrustedServer call builds it from
        /// CurrentSetting.TrustedServers; after that isTrustedServer reuses it and does not rebuild
        /// it, so later edits to the setting string do not reach the check.
        /// </summary>
        private static IDictionary trustedServers = null;
        /// <summary>
        /// The Synchronized wrapper serializes single reads and writes across threads, but
        /// enumerating it still needs a lock on its SyncRoot to avoid a collection-changed error.
        /// </summary>
        public static IDictionary securityServerBridgeSessionCache = Hashtable.Synchronized(new Hashtable());
        private static IDictionary otherSql = new Hashtable();
        public static IList otherFunc = new ArrayList();
        private static IList otherMsgRes = new ArrayList();
        public static IDictionary clientCustomization = new Hashtable();
        public static IWatchDogHost watchDogHost = null;
        public static EccLogLib eccLogLib = null;
        public static IDictionary overSeer = null;

        public static void registerSqlStatement(string a_key, string a_sql)
        {
        }

        public static void registerMenu(AppFunctionMenuItem a_def)
        {
        }

        public static void registerMessageResources(string a_lang, string a_res_key, string a_res_value)
        {
        }

        public static SystemFeature systemFeature()
        {
            return null;
        }

        public static SystemFeature systemFeature(string a_site)
        {
           return null;
        }

        public static void removeSystemFeatureCache(string a_site)
        {
        }

        public static IDictionary getSystemFeatureDictionary(string a_site)
        {
            return null;
        }

        public static DataRow systemSetting()
        {
            return null;
        }

        public static DataRow systemSetting(string a_site)
        {
            return null;
        }

        private static DataRow sqlKey(string a_key)
        {
            return null;
        }

        public static bool isSqlCached(string a_key)
        {
            return true;
        }

        public static bool isLookupCached(string a_key)
        {
            return true;
        }

        public static bool isNoRowSqlCached(string a_key)
        {
            return true;
        }

        public static string sql(string a_key, DbConnectionInfo.DBType a_db_type)
        {
            return null;
        }

        public static IList report(string a_key)
        {
            return null;
        }

        public static DataTable reportParam(string a_key)
        {
            return null;
        }

        public static DataTable reportSort(string a_key)
        {
            return null;
        }

        public static IList control(string a_control_key)
        {
            return null;
        }

        public static DataTable controlClient(string a_control_key)
        {
            return null;
        }

        public static string controlValidationRule(string a_control_key)
        {
            return null;
        }

        public static DataRow lookup(string a_key)
        {
            return null;
        }

        public static IList lookupParam(string a_key)
        {
            return null;
        }

        private static void debugOut(object a_msg, params object[] a_param)
        {
            return;

        }

        public static void deleteFileDirectory(string a_dir, int a_log_retain_day)
        {
             
        }

        public static string getlookupname(string a_lookupkey, string a_site, string a_lang)
        {
            return null;
        }

        public static void removeDebugAssemblies()
        {
        }

        public static void initCurrentDirectory()
        {
            return;
        }

        /// <summary>
        /// Turns a comma-separated server list into a dictionary whose keys and values are the same
        /// trimmed entry, so membership can be tested with Contains.
        /// </summary>
        public static IDictionary getTrustedServerList(string a_ip_list)
        {
            IDictionary _servers = new Hashtable();
            // A null list is treated as empty, giving an empty dictionary rather than an
            // exception.
            foreach (string _entry in StringUtil.split(a_ip_list ?? "", ","))
            {
                string _server = _entry.Trim();
                if (_server.Length > 0)
                    _servers[_server] = _server;
            }
            return _servers;
        }

        public static void backSysdbfFiles()
        {

        }

        public static void restoreSysdbfFiles(string a_dest_dir)
        {
        }

        public static void initSetting()
        {
               
        }

        public static void initServerLogOnly(string a_moduleExID)
        {
           
        }

        public static void initSetting(string a_moduleExID)
        {
         
        }

        public static void purgeRecord(string a_site, DateTime a_date)
        {

        }

        public static void backupDb(string a_site, string a_backup_dir)
        {
        }
        public static void backupDb(string a_site, string a_backup_dir,string l_file)
        {
        }

        public static int resetPassword(string a_site, string a_policy, string a_user)
        {
            return 0;
        }

        public static void promotePlainPassword(string a_site)
        {

        }

        /// <summary>
        /// Decides whether a caller address is listed in the configured trusted servers. It returns
        /// false for null, and for any text that is not an IP address unless host names are enabled
        /// in the settings.
        /// </summary>
        public static bool isTrustedServer(string a_ip)
        {
            // Built lazily on the first call, so the setting string is parsed once rather than on
            // every check.
            if (trustedServers == null)
                trustedServers = getTrustedServerList(CurrentSetting.TrustedServers);
            System.Net.IPAddress _address;
            return a_ip != null && (CurrentSetting.EnableHostNameForTrustedServer || System.Net.IPAddress.TryParse(a_ip, out _address))
                && trustedServers.Contains(a_ip);
        }

        public static DataTable getAllFunction(string a_lang)
        {
            return null;
        }

        public static void forceGCCollect()
        {
        }

        public static void addSystemLookup(string a_sys_lookup_key, string a_lookup_key)
        {
           
        }

        public static void addSystemLookup(string a_sys_lookup_key, string a_lookup_key, string a_shortcut)
        {
        }

        public static void deleteSystemLookup(string a_sys_lookup_key, string a_lookup_key)
        {

        }
        private static void OverrideControlCacheFromFile()
        {

        }
        private static void OverrideXmlCacheFromFile(string a_filename, IDictionary a_cache, string a_key, string a_field)
        {
        }

        public static void writeSystemLog(object a_obj, EventLogLevel a_level, object a_msg, params object[] a_param)
        {
        }

        public static void writeSystemLog(string a_source, object a_obj, EventLogLevel a_level, object a_msg, params object[] a_param)
        {

        }

        public static string getIpLocation(string a_ip_address)
        {
            return null;
        }

        public static bool checkIpLocationWarning(string a_site, string a_policy_code, string a_user_code, string a_ip_location, bool a_is_login)
        {
            return true;
        }
        public static bool checkIpListWarning(string a_site, string a_policy_code, string a_user_code, string a_ip_location)
        {
            return true;
        }

        public static void setReportParamHideBySql(string site_id)
        {
        }

        public static OverSeer.Feeder getOverSeer(string a_site, string a_appName)
        {
            return null;
        }

        public static void initOverSeer(string a_site, string a_appName)
        {
        }

        public static void reloadOverSeer(string a_site, string a_appName)
        {
        }

        private static void disposeOverSeer(string a_site, string a_appName)
        {
        }

        /// <summary>
        /// A public field rather than an event, so any caller can invoke it or replace it with =;
        /// subscribers should use += so they do not drop handlers already attached.
        /// </summary>
        public static EventHandler ReloadConfig;
    }
}
