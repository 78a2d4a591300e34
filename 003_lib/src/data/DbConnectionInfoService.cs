using System.Collections;

namespace lib.data {
  public class DbConnectionInfoService {
    private IDictionary sqlMapping;
    private IDictionary sqlExecutionMapping;

    public DbConnectionInfoService() {
      init();
    }

    private void init() {
      DbConnectionInfoConfigAttribute attr =
                 PropertyReader.read(new DbConnectionInfoConfigAttribute(), System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "db" + System.IO.Path.DirectorySeparatorChar + "local_file_system_dbconfig.xml");

    }
  }
}
