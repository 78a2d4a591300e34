using System.Collections;

namespace lib.data {
  public class DbConnectionInfoService {
    private IDictionary sqlMapping;
    private IDictionary sqlExecutionMapping;
    private DbConnectionInfoConfigAttribute attr;

    public DbConnectionInfoService() {
      init();
    }

    /// <summary>
    /// Reads StartupPath/config/db/local_file_system_dbconfig.xml, with the path built using the
    /// platform separator.
    /// </summary>
    private void init() {
      attr =
                 PropertyReader.read(new DbConnectionInfoConfigAttribute(), System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "db" + System.IO.Path.DirectorySeparatorChar + "local_file_system_dbconfig.xml");

    }

    /// <summary>
    /// The configurations of the file by name: the data source it names, none when it names no
    /// host.
    /// </summary>
    public IDictionary getConnections() {
      IDictionary connections = new Hashtable();
      DbConnectionInfo info = attr.systemConnectionInfo;
      // Holds at most one entry, keyed by name or, when name is null, by host.
      if (info.host != null)
        connections[info.name ?? info.host] = info;
      return connections;
    }
  }
}
