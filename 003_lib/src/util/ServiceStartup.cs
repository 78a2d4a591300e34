/*
 * Entry point that builds a ServerStartForm from command-line switches. When the form raises
 * StartService, it creates a ServiceStartup for the selected connection. Construction configures a
 * ServerDBEngine with that connection and publishes it as ServerInfo.CurrentDBEngine. It then sets
 * the SiteUuid global and starts a one-minute timer that calls ServerLib.displayCLRMonitors.
 */
using System;
using System.Threading;

using lib.data;
using lib.info;
using lib.security;
using lib.service;

namespace lib.util
{
    public class ServiceStartup
    {
        private System.Threading.Timer sysTimer;
        private System.Threading.Timer sysUpdateTimer;
        private SecurityService securityService;
        public PelvodexApiHost apiHost;

        public ServiceStartup(DbConnectionInfo a_info, bool a_restore_security_sess)
        {
            init(a_info, a_restore_security_sess);
        }

        public static bool startService(string[] a_param)
        {
            ServerStartForm _form = new ServerStartForm();

            if (a_param != null)
            {
                foreach (string _param in a_param)
                {
                    // Switches match case-insensitively, so -AUTO works too; any other argument is
                    // ignored.
                    if ("-auto".Equals(_param, StringComparison.OrdinalIgnoreCase))
                        _form.isAutoStart = true;
                    else if ("-wait".Equals(_param, StringComparison.OrdinalIgnoreCase))
                        _form.isWaitMode = true;
                    else if ("-readonly".Equals(_param, StringComparison.OrdinalIgnoreCase))
                        _form.isReadOnly = true;
                }
            }

            ServiceStartup _service = null;
            _form.StartService += delegate (object a_sender, EventArgs a_e)
            {
                DbConnectionInfo _info = _form.getSelectedConnection();
                // This exception propagates into the form's startService. There it is shown in the
                // error label and the Start button stays enabled.
                if (_info == null)
                    throw new InvalidOperationException("No configuration is selected.");
                _service = new ServiceStartup(_info, _form.cbSessions.Checked);
            };

            // Blocks until the form closes; true is returned after that regardless of whether a
            // service was started.
            System.Windows.Forms.Application.Run(_form);
            return true;
        }

        private void debugOut(Object a_msg, params object[] a_param)
        {
            try
            {
                System.Diagnostics.Debug.WriteLine(String.Format(a_msg.ToString(), a_param));
            }
            catch (Exception)
            {
            }
        }

        private void init(DbConnectionInfo a_info, bool a_restore_security_sess)
        {
            debugOut("Initializing service (restore sessions: {0})", a_restore_security_sess);
            ServerDBEngine _engine = new ServerDBEngine();
            _engine.connectServerService();
            _engine.setSystemConnectionInfo(a_info);
            _engine.resetSiteConnectionInfo();
            // The engine is connected and given a_info before it is published, so code reading
            // CurrentDBEngine gets an engine that already holds this connection.
            ServerInfo.CurrentDBEngine = _engine;
            CoreGloabls.Instance["SiteUuid"] = Util.CO_SYSTEM_SITE;
            // First call after 60000 ms and then every 60000 ms; the field keeps the timer
            // referenced for as long as this object lives.
            sysTimer = new System.Threading.Timer(new TimerCallback(ServerLib.displayCLRMonitors), null, 60000, 60000);
        }

        public void setTwoFactorManager(ITwoFactorManager a_manager)
        {
        }
    }
}
