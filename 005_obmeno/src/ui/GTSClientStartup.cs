using System.Collections;
using System.IO;
using System.Windows.Forms;
using lib.data;
using lib.info;
using lib.ui.appform;
using lib.util;

namespace obmeno.ui
{
    /// <summary>
    /// What the client loads before its message loop runs.
    /// </summary>
    public abstract class GTSLiteClientStartup
    {
        public abstract void startup();
    }

    /// <summary>
    /// Loads the client's configuration: its data engine on the first data source of the shipped
    /// configuration file, the services its views ask for by name, then the main form with the
    /// function list next to the program.
    /// </summary>
    public class GTSClientStartup : GTSLiteClientStartup
    {
        public UIMainForm mainForm;

        public override void startup()
        {
            IEnumerator _connections = new DbConnectionInfoService().getConnections().Values.GetEnumerator();
            _connections.MoveNext();
            ServerDBEngine _engine = new ServerDBEngine();
            _engine.setSystemConnectionInfo((DbConnectionInfo)_connections.Current);
            _engine.resetSiteConnectionInfo();
            CoreGloabls.Instance["SiteUuid"] = Util.CO_SYSTEM_SITE;
            ClientInfo.CurrentDBEngine = new DBEngineCache(new DBEngine(_engine));
            CoreGloabls.Instance[ServiceNames.DB_ENGINE] = ClientInfo.CurrentDBEngine;
            CoreGloabls.Instance[ServiceNames.SECURITY] = new lib.security.SecurityService();

            mainForm = new UIMainForm();
            mainForm.loadFunctions(Path.Combine(Application.StartupPath, "functions.xml"));
            mainForm.Show();
        }
    }
}
