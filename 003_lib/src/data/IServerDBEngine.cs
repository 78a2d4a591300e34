using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using lib.data;

namespace lib.data
{
    /// <summary>
    /// Database access keyed by site id. Callers pass the site on every call, so one engine works
    /// across all the sites that getAllSiteId reports.
    /// </summary>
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
      /// <summary>
      /// Cache entries are addressed by the site plus SQL key pair, which setTableCache and
      /// clearTableCacheBySqlKey share.
      /// </summary>
      void clearTableCacheBySqlKey(String a_site, string a_sql_key);
      void setTableCache(String a_site, string a_sql_key, ParameterRow a_row, DataTable a_data, bool a_ignore_if_exist);

    }
}
