/*
 * Starts API servers listed in the site configuration and keeps them by server id. initServerInfo
 * keeps only rows whose api_class is the streaming API server name and that pass the enabled and
 * exec-group filters. Each kept row is then turned into a server by class name, initialized and
 * started. sendCustomRequest asks the server for a per-user client, restarting the server when
 * that client cannot connect. apiServerInfo holds rows and servers holds live instances, both
 * keyed by trimmed server id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lib.info;
using lib.interfaces;
using lib.service;
using lib.alarm;

namespace lib.util {
    public class APIServerController : Component, IService, IAPIServerController {
        /// <summary>
        /// Server id to live server; a server is stored before its init runs, so an init failure
        /// still leaves it here.
        /// </summary>
        IDictionary servers = new Hashtable();
        public bool autoStartAll = false;
        private System.ComponentModel.Container components;
        string enabled_flag;
        string exec_grp;
        /// <summary>
        /// Its emptiness is what connectServerService tests, so setup runs again on each call while
        /// no row has matched.
        /// </summary>
        IDictionary apiServerInfo = new Hashtable();

        public APIServerController(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public APIServerController(string a_enabled_flag, string a_exec_grp) {
            enabled_flag = a_enabled_flag;
            exec_grp = a_exec_grp;
            InitializeComponent();
        }

        private void InitializeComponent() {
        }

        private void debugOut(object a_msg, params object[] a_param) {
            if(Debugger.isEnabled()) {
                Debugger.printObjMethod(this, a_msg, a_param);
            }
        }

        public void connectServerService() {
            if(apiServerInfo.Count == 0) {
                initServerInfo();
                startAllRegisteredServer();
            }
        }

        private void initServerInfo() {
            foreach(KeyValuePair<string, DataTable> item in SiteConfig.getInstance().serverSet) {
                DataTable serverTable = item.Value;
                string site = item.Key;
                foreach(DataRow row in serverTable.Rows) {
                    string api_class = row["api_class"].ToString().Trim();
                    // Only rows whose api_class is exactly the streaming server name pass.
                    // enabled_flag and exec_grp filter as in the client controller, with no
                    // exemption.
                    if(api_class.Length == 0 || api_class == EnvInfo.NULL_API_VALUE || api_class == EnvInfo.DEFAULT_API_VALUE || api_class != EnvInfo.STREAMING_API_SERVER_NAME
                        || (enabled_flag != null && enabled_flag.IndexOf(row["enabled_flag"].ToString()) < 0) || (exec_grp != null && exec_grp.Length > 0 && exec_grp != row["exec_grp"].ToString().Trim())) continue;
                    string serverId = row["server_id"].ToString().Trim();
                    // Add throws when a server id repeats across sites.
                    apiServerInfo.Add(serverId, row);
                }
            }
            if(apiServerInfo.Count == 0) {
                debugOut("No API Server is set");
            }
        }

        /// <summary>
        /// a_site is ignored; the result is null for an unknown id or on any exception.
        /// </summary>
        public DataRow getServerInfo(String a_site, String a_server_id) {
            try {
                if(apiServerInfo == null) {
                    debugOut("getServerInfoRow Row is null id=", a_server_id, ",idf=");
                    return null;
                } else {
                    return (DataRow)apiServerInfo[a_server_id];
                }
            } catch(Exception) {
                debugOut("getServerInfo hmm Row is null id=", a_server_id);
                return null;
            }
        }

        public void startAllRegisteredServer() {
            ICollection values = apiServerInfo.Values;
            foreach(DataRow row in values) {
                string server_id = row["server_id"].ToString();
                IAPIServer server = (IAPIServer)servers[server_id];
                if(server == null) {
                    startServer(row);
                } else {
                    // The "S::" prefix marks a server, rather than a client, in the
                    // duplicate-start alarm.
                    AlarmManager.setAlarm(EVENT.DUPLICATED_START_TRY, "S::" + server_id);
                }
            }
            // Set only after every row has been handled.
            autoStartAll = true;
        }


        private void startServer(DataRow a_row) {
            // The shared counter is incremented while building the argument, so it advances even
            // when debugging is off.
            debugOut(OutboundStartQueue.callCntFlag++, " in startServer");

            string server_id = a_row["server_id"].ToString().Trim();
            IAPIServer server = (IAPIServer)servers[server_id];
            if(server == null) {
                // server_class is read only when no instance exists; an existing server is simply
                // started again.
                server = createServer(server_id, a_row["server_class"].ToString());
            }
            if(server != null) {
                server.startServer();
                debugOut(OutboundStartQueue.callCntFlag++, " in startServer end");
                debugOut("IAPIServer Server {0} is started.", server);
            }
        }

        private IAPIServer getServer(String a_server_id) {
            return (IAPIServer)servers[a_server_id];
        }

        public IAPIServer createServer(String a_server_id, String a_server_class) {
            // Constructed with (server id, empty remark).
            IAPIServer server = (IAPIServer)TypeHelper.CreateInstance(a_server_class, new object[] { a_server_id, "" });
            servers[a_server_id] = server;
            server.init();

            debugOut(OutboundStartQueue.callCntFlag++ + " in createServer");
            debugOut("IAPIServer Server {0} is created.", server);

            return server;
        }

        public CustomReply sendCustomRequest(String a_server_id, CustomRequest a_req) {
            IAPIServer server = (IAPIServer)servers[a_server_id];
            // a_server_id must have a row in apiServerInfo; the host server id passed as site is
            // ignored by getServerInfo.
            if((server == null) || (!server.getClient(a_req.userCode).ensureConnected())) {
                startServer(getServerInfo(EnvInfo.getHostServerId(), a_server_id));
            }
            server = (IAPIServer)servers[a_server_id];
            // Read again because startServer may have just created the server.
            return server.getClient(a_req.userCode).sendCustomRequest(a_req);
        }
    }
}
