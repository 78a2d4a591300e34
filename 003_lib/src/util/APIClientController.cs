/*
 * Builds API client objects from the site configuration and keeps them by server id.
 * connectServerService filters the configured server rows into apiClientsServerInfo. It then
 * starts each one: a client is created by class name through TypeHelper, started, and registered
 * in apiClients. Callers reach a client by server id. sendCustomRequest can also start a missing
 * or disconnected client on demand, fetching its row from SiteConfig if setup never loaded it.
 * Failed creation and repeated starts raise alarms through AlarmManager instead of throwing.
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
using lib.streaming;
using lib.alarm;

namespace lib.util {
    public class APIClientController : Component, IAPIClientController, IService {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Server id to configuration row; filled by initServerInfo and by the on-demand start
        /// paths, which store whatever SiteConfig returns.
        /// </summary>
        private IDictionary apiClientsServerInfo = new Hashtable();
        /// <summary>
        /// Server id to live client; an id is added only when construction and registration
        /// succeed, and stopApiClient removes it.
        /// </summary>
        private IDictionary apiClients = new Hashtable();
        public bool autoStartAll = false;
        public APIClientController host;
        public String queueMgrHostName;
        public int queueMgrPortNo;
        string enabled_flag;
        string exec_grp;
        /// <summary>
        /// True only once an initServerInfo call has kept at least one row, so an empty
        /// configuration is read again on every connectServerService call.
        /// </summary>
        private bool serverInfoLoaded = false;

        public APIClientController(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
        }

        public APIClientController(string a_enabled_flag, string a_exec_grp) {
            enabled_flag = a_enabled_flag;
            exec_grp = a_exec_grp;
            InitializeComponent();
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// Setup runs only while no row has been loaded from the configuration. If no row passes the filter, the map stays
        /// empty and every later call reads the configuration again.
        /// </summary>
        public void connectServerService() {
            if(!serverInfoLoaded) {
                initServerInfo();
                startAllRegisteredApiClients();
                // queueMgrHostName and queueMgrPortNo are read here, so they must be assigned
                // before connectServerService runs.
                StreamingMessageDecoder sm = new StreamingMessageDecoder(queueMgrHostName, queueMgrPortNo);
            }
        }

        /// <summary>
        /// The row must have site, server_id, server_class and remark columns, or the DataRow
        /// indexer throws before any client is built.
        /// </summary>
        private IAPIClient createApiClient(DataRow a_row) {
            string site = a_row["site"].ToString();
            string server_id = a_row["server_id"].ToString();
            String server_class = a_row["server_class"].ToString();
            String remark = a_row["remark"].ToString();
            return createApiClient(site, server_id, server_class, remark);
        }

        private IAPIClient createApiClient(String a_site, String a_server_id, String a_server_class, String a_remark) {
            IAPIClient apiClient = null;
            try {
                // The class named in server_class is constructed with (server id, remark); any
                // exception from construction or registration becomes an API_CLIENT_CONNECT_FAIL
                // alarm carrying the id and message, rather than propagating.
                apiClient = (IAPIClient)TypeHelper.CreateInstance(a_server_class, new object[] { a_server_id, a_remark });
                apiClients.Add(a_server_id, apiClient);
                debugOut("API Client registered {0},{1},{2}", a_site, a_server_id, apiClient);
            } catch(Exception e) {
                AlarmManager.setAlarm(EVENT.API_CLIENT_CONNECT_FAIL, a_server_id + "," + e.Message);
                if(Debugger.isEnabled()) {
                    debugOut(Utils.printAllMessages(e));
                    debugOut(e.StackTrace);
                }
            }
            return apiClient;
        }

        private void initServerInfo() {
            // Counts only the rows kept by this call, whereas apiClientsServerInfo may already
            // hold rows added by earlier on-demand starts.
            IDictionary loaded = new Hashtable();
            foreach(KeyValuePair<string, DataTable> item in SiteConfig.getInstance().serverSet) {
                DataTable serverTable = item.Value;
                string site = item.Key;
                foreach(DataRow row in serverTable.Rows) {
                    string api_class = row["api_class"].ToString().Trim();
                    // A row is skipped when api_class is empty, a null or default value, or one of
                    // the TCP/UDP socket API names. It is also skipped when enabled_flag is set
                    // and does not contain the row's flag (streaming client rows are exempt), or
                    // when exec_grp is non-empty and differs. Example: enabled_flag "YN" keeps
                    // flag "Y", drops "X", and keeps an empty flag because IndexOf("") is 0.
                    if(api_class.Length == 0 || api_class == EnvInfo.NULL_API_VALUE || api_class == EnvInfo.DEFAULT_API_VALUE // "none" 이면... 아래 등록을 하지 않음.
                        || api_class == EnvInfo.TCP_STRING_LV_API_NAME || api_class == EnvInfo.TCP_SINGLE_LV_API_NAME
                        || api_class == EnvInfo.UDP_STRING_LV_API_NAME
                        || api_class == EnvInfo.TCP_HEADER_BODY_API_NAME
                        || (api_class != EnvInfo.STREAMING_API_CLIENT_NAME && enabled_flag != null && enabled_flag.IndexOf(row["enabled_flag"].ToString()) < 0)
                        || (exec_grp != null && exec_grp.Length > 0 && exec_grp != row["exec_grp"].ToString().Trim())) continue;
                    string serverId = row["server_id"].ToString().Trim();
                    // loaded.Add throws if the same server id appears twice in one pass, even
                    // under different sites.
                    loaded.Add(serverId, row);
                    apiClientsServerInfo[serverId] = row;
                }
            }
            serverInfoLoaded = loaded.Count > 0;
            if(apiClientsServerInfo.Count == 0) {
                debugOut("No API client is set");
            }
        }

        /// <summary>
        /// a_site is not used; the lookup is by server id alone and gives null for an unknown id.
        /// </summary>
        public DataRow getServerInfo(String a_site, String a_server_id) {
            return (DataRow)apiClientsServerInfo[a_server_id];
        }

        public void startAllRegisteredApiClients() {
            autoStartAll = true;
            ICollection values = apiClientsServerInfo.Values;
            foreach(DataRow row in values) {
                // false: clients are created and started here without forcing a connection.
                startApiClient(row, false);
            }
        }

        private void startApiClient(DataRow a_row, bool a_connect_now) {
            string client = a_row["api_class"].ToString().Trim();
            // Literal class names that mean no client is wanted; the row is left alone and nothing
            // is created.
            if(client == "socket.none" || client == "none") {
                return;
            }
            string server_id = a_row["server_id"].ToString();
            // An existing client means this id was started before, so only a DUPLICATED_START_TRY
            // alarm is raised; with a_connect_now the existing client is still asked to connect.
            IAPIClient apiClient = (IAPIClient)apiClients[server_id];

            if(apiClient == null) {
                apiClient = createApiClient(a_row);
                if(apiClient != null) {
                    // Host, port and encryption are passed as null, 0 and null, and connect-now as
                    // false, so each client takes those from its own configuration.
                    apiClient.start(server_id, a_row["site"].ToString(), null, 0, null, a_row["remark"].ToString(), false);
                }
            } else {
                AlarmManager.setAlarm(EVENT.DUPLICATED_START_TRY, "ApiClient::" + server_id);
            }
            if(a_connect_now && apiClient != null) {
                apiClient.ensureConnected();
            }

            // Also logged when creation failed, with a null client.
            debugOut("API Client {0} is created.", apiClient);

        }

        /// <summary>
        /// The id must already have a row in apiClientsServerInfo; otherwise reading site from the
        /// null row throws.
        /// </summary>
        public IAPIClient createApiClient(String a_server_id, String a_server_class) {
            DataRow row = (DataRow)apiClientsServerInfo[a_server_id];
            return createApiClient(row["site"].ToString(), a_server_id, a_server_class, row["remark"].ToString());
        }

        private void debugOut(object a_msg, params object[] a_param) {
            if(Debugger.isEnabled()) {
                Debugger.printObjMethod(this, a_msg, a_param);
            }
        }

        public string findApiclientStatus(string a_server_id) {
            DataRow row = (DataRow)apiClientsServerInfo[a_server_id];
            // FAIL_KEY is returned unless both a configuration row and a live client exist for the
            // id.
            string connected = ServerInfo.FAIL_KEY;
            if(row != null) {
                IAPIClient client = (IAPIClient)apiClients[a_server_id];
                if(client != null) {
                    connected = client.getStatus();
                }
            }
            return connected;
        }

        public CustomReply sendCustomRequest(String a_server_id, CustomRequest a_req) {
            IAPIClient apiClient = (IAPIClient)apiClients[a_server_id];
            // Either no client or a failed reconnect leads to the start path; with no known row
            // the site is null and the private overload asks SiteConfig.
            if(apiClient == null || !apiClient.ensureConnected()) {
                DataRow row = (DataRow)apiClientsServerInfo[a_server_id];
                startApiClient(row != null ? row["site"].ToString() : null, a_server_id);
            }
            // 시작하는 중일수 있으니 다시 한번 확인 한다.
            apiClient = (IAPIClient)apiClients[a_server_id];
            if(apiClient != null) {
                return apiClient.sendCustomRequest(a_req);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Fetches and caches the row by site and id when unknown, then starts with an immediate
        /// connection attempt.
        /// </summary>
        private void startApiClient(String a_site, String a_server_id) {
            DataRow row = (DataRow)apiClientsServerInfo[a_server_id];
            if(row == null) {
                row = SiteConfig.getInstance().getServerInfo(a_site, a_server_id);
                apiClientsServerInfo[a_server_id] = row;
            }
            startApiClient(row, true);
        }

        public void startApiClient(String a_server_id) {
            IAPIClient apiClient = (IAPIClient)apiClients[a_server_id];

            if(apiClient != null) {
                debugOut("API Client already started :" + a_server_id, LogLevel.Warning);
                return;
            } else {
                DataRow row = (DataRow)apiClientsServerInfo[a_server_id];
                if(row == null) {
                    SiteConfig sc = SiteConfig.getInstance();
                    // Unlike the private overload, this lookup passes only the server id to
                    // SiteConfig.
                    row = sc.getServerInfo(a_server_id);
                    apiClientsServerInfo[a_server_id] = row;
                }
                if(row == null) {
                    debugOut("startApiClient Row is null id=", a_server_id);
                } else {
                    startApiClient(row, true);
                }
            }
        }

        /// <summary>
        /// Stopping also drops the client from apiClients so a later start builds a new instance;
        /// the configuration row is kept.
        /// </summary>
        public void stopApiClient(String a_server_id) {
            IAPIClient apiClient = (IAPIClient)apiClients[a_server_id];

            if(apiClient != null) {
                apiClient.stop();
                apiClients.Remove(a_server_id);
            }
        }

        /// <summary>
        /// No on-demand start here: an unknown or stopped id gives null.
        /// </summary>
        public lib.api.msg.BuiltInAPIMessage sendSyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg) {
            IAPIClient apiClient = (IAPIClient)apiClients[a_server_id];
            if(apiClient != null) {
                return apiClient.sendSyncMessage(a_msg);
            } else {
                return null;
            }
        }

        /// <summary>
        /// With no client for the id the message is dropped and the callback is never given to
        /// anyone.
        /// </summary>
        public void sendAsyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback) {
            IAPIClient apiClient = (IAPIClient)apiClients[a_server_id];
            if(apiClient != null) {
                apiClient.sendAsyncMessage(a_msg, a_callback);
            }
        }
    }
}
