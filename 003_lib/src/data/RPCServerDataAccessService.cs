/*
 * On construction, finds a database configuration XML under the server config directory and builds
 * a ServerDBEngine from it. It then preloads every lookup query and table query the file names and
 * logs the elapsed time. getDBEngine then returns that prepared engine.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using lib.util;

namespace lib.data {
  public class RPCServerDataAccessService {
    private IServerDBEngine dbEngine;

    public RPCServerDataAccessService() {
      init();
    }
      
    private void init() {
      // Server side
      String svrConfDir = Util.getSvrConfigDirectory();
      string xmlFile = null;
      // The search is recursive and takes the first XML whose full path differs, ignoring case,
      // from the processing config path. Directory.GetFiles gives no ordering guarantee, so with
      // several candidates the choice depends on the file system.
      string[] files = System.IO.Directory.GetFiles(svrConfDir, "*.xml", System.IO.SearchOption.AllDirectories);
      String processingConfig = Util.getSvrProcessingPropertyFilePath();
      foreach (string f in files) {
        string full = System.IO.Path.GetFullPath(f);
        if (processingConfig == null || !String.Equals(full, System.IO.Path.GetFullPath(processingConfig), StringComparison.OrdinalIgnoreCase)) {
          xmlFile = full;
          break;
        }
      }
      if (xmlFile == null) {
        throw new Exception("Cannot find db config file in " +svrConfDir);
      }

      if (processingConfig != null) {
        ServerProcessingConfigAttribute inst = PropertyReader.read(new ServerProcessingConfigAttribute(), processingConfig);
      }
      DbConnectionInfoConfigAttribute attr = PropertyReader.read(new DbConnectionInfoConfigAttribute(),xmlFile);

      dbEngine = new ServerDBEngine();
      dbEngine.connectServerService();
      dbEngine.setSystemConnectionInfo(attr.systemConnectionInfo);
      dbEngine.resetSiteConnectionInfo();

      Stopwatch s = new Stopwatch();
      s.Start();
      System.Collections.Hashtable cacheList = new System.Collections.Hashtable();
      foreach (DictionaryEntry entry in attr.lookupSQLMapping) {
        lib.data.ParameterRow row = new lib.data.ParameterRow();
        cacheList.Add(entry.Key, dbEngine.retrieveLookupTable(Util.CO_SYSTEM_SITE, (string)entry.Key,  row,  null));
      }

      foreach (DictionaryEntry entry in attr.tableSQLMapping) {
        dbEngine.retrieveTable(Util.CO_SYSTEM_SITE, (string)entry.Key, null, null);
      }
      // The elapsed time is printed as minutes, seconds and four fractional digits, for example
      // 1:05.2500.
      Util.log("2nd Level Lookup Data ... Preload Completed [" + s.Elapsed.ToString(@"m\:ss\.ffff") + "]");
    }
    
    public IServerDBEngine getDBEngine() {
      return dbEngine;
    }
  }
}
