/*
 * Loads, for each site id the database engine reports, that site's ServerSet table from the system
 * site, and finds a server's row by server_id. getInstance loads under a lock whenever it finds no
 * tables; a lookup by server id alone tries every site.
 */
using System.Collections.Generic;
using System.Data;
using lib.data;
using lib.info;

namespace lib.util
{
    /// <summary>
    /// The server-set rows of each site (SQL key ServerSet), read from the server's database when
    /// first connected.
    /// </summary>
    public class SiteConfig
    {
        public const string TOPIC_PROVIDER_TIMER = "timer";

        private static SiteConfig instance = new SiteConfig();

        public Dictionary<string, DataTable> serverSet = new Dictionary<string, DataTable>();

        public static SiteConfig getInstance()
        {
            lock (instance)
            {
                // A load that found no sites leaves this empty, so the next call loads again.
                if (instance.serverSet.Count == 0)
                    instance.connectServerService(TOPIC_PROVIDER_TIMER);
            }
            return instance;
        }

        public void connectServerService(string a_topic)
        {
            foreach (string _site in ServerInfo.CurrentDBEngine.getAllSiteId())
            {
                ParameterRow _row = new ParameterRow();
                _row.add("site", _site);
                serverSet[_site] = ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, "ServerSet", _row, null);
            }
        }

        public DataRow getServerInfo(string a_site, string a_server_id)
        {
            DataTable _table;
            if (a_site == null || !serverSet.TryGetValue(a_site, out _table))
                return getServerInfo(a_server_id);
            // Quotes are doubled for the filter: O'Hara becomes 'O''Hara'; the first match is
            // returned.
            DataRow[] _rows = _table.Select("server_id = '" + a_server_id.Replace("'", "''") + "'");
            return _rows.Length == 0 ? null : _rows[0];
        }

        public DataRow getServerInfo(string a_server_id)
        {
            // Each site passed here is a key, so the two-argument call never falls back; the first
            // site in key order that has the row wins.
            foreach (string _site in serverSet.Keys)
            {
                DataRow _row = getServerInfo(_site, a_server_id);
                if (_row != null)
                    return _row;
            }
            return null;
        }
    }
}
