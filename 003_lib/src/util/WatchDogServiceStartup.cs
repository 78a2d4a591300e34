/*
 * Startup holder for watchdog clients of one connection. It keeps a client list, per-client
 * connection flags and an all-connected flag. The constructor calls init, and the two event
 * handlers have empty bodies in this code.
 */
using System.Collections.Generic;
using lib.util;
using lib.data;
using lib.security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lib.service;
using lib.report;

namespace lib.util
{
    public class WatchDogServiceStartup {
        private List<WatchDogClient> wdClients;
		private Dictionary<string, bool> listClientConnected;
		private bool allClientConnected;

        #region "建構函數"
        public WatchDogServiceStartup(DbConnectionInfo a_info) {
            init(a_info);
        }
        #endregion

        #region "Initialization"

        private void init(DbConnectionInfo a_info) {

        }

        #endregion

        #region "Private"

        /// <summary>
        /// Always false here, so log output is treated as disabled.
        /// </summary>
        private bool isLogEnabled() {
            return false;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Empty body, so received system logs and host connections are ignored.
        /// </summary>
        private void watchDogClient_SystemLogReceived(object sender, SystemLogEventArgs e) {
        }

        private void watchDogClient_HostConnected(object sender, HostConnectedEventArgs e) {
        }

        #endregion
    }
}
