/*
 * Lets one streaming socket connection act as both an API server and an API client for the
 * controllers. ensureConnected takes the stream server's row from SiteConfig and picks ip1 or ip2
 * by active_ip. It then gets a connector from StreamingSocketConnector and re-raises its message
 * and disconnect events as this object's own. A ReconnectTimer registered once calls
 * ensureConnected again while the link is down. sendCustomRequest forwards through the connector
 * only when the STREAMING_OUT_OF_SERVICE property is "false"; otherwise it returns a locally built
 * success reply.
 */
using System;
using System.ComponentModel;
using System.Data;
using lib.info;
using lib.interfaces;
using lib.streaming;
using lib.alarm;

namespace lib.util {
    public class APIStreamingSocketServer : Component, IAPIServer, IAPIClient {
        /// <summary>
        /// Set by getClient and shared by all users of this instance, so the most recent caller's
        /// code is the one padded and used.
        /// </summary>
        public String userCode;
        System.ComponentModel.IContainer components;
        String siteId;
        String serverId;
        APIClientController clientHost;
        /// <summary>
        /// Backing delegates for StreamingMessageReceived (aq) and SocketDisconnected (ar); both
        /// are raised with this object as sender.
        /// </summary>
        StreamingSocketConnectorEventHandler aq;
        StreamingSocketConnectorEventHandler ar;
        ITimerProcess reconnectTimer;

        public APIStreamingSocketServer(System.ComponentModel.IContainer container) {
            InitializeComponent();
        }

        public APIStreamingSocketServer() {
            InitializeComponent();
        }

        /// <summary>
        /// The form in which the API controllers create it by class name.
        /// </summary>
        public APIStreamingSocketServer(String a_server_id, String a_remark) {
            serverId = a_server_id;
            InitializeComponent();
        }

        public event StreamingSocketConnectorEventHandler StreamingMessageReceived {
            add {
                aq += value;
            }
            remove {
                aq -= value;
            }
        }
        public event StreamingSocketConnectorEventHandler SocketDisconnected {
            add {
                ar += value;
            }
            remove {
                ar -= value;
            }
        }

        /// <summary>
        /// siteId must be set before ensureConnected, which uses it to find the stream server row.
        /// </summary>
        public void start(String a_site) {
            siteId = a_site;
            SiteConfig.getInstance().connectServerService(SiteConfig.TOPIC_PROVIDER_TIMER);
            ensureConnected();
        }

        StreamingSocketConnector streamSocketConnector;

        public bool ensureConnected() {

            // A working connector is reused; otherwise it is disconnected and replaced.
            if(streamSocketConnector != null && streamSocketConnector.isConnectionOkay()) {
                return true;
            }
            if(streamSocketConnector != null) {
                debugOut("StreamCon Disconnect");
                streamSocketConnector.disconnect();
            }
            streamSocketConnector = null;

            SiteConfig sc = SiteConfig.getInstance();
            // Loopback and DEF_PORT are used when no site is known or the site has no stream
            // server row.
            string defaultHostName = "127.0.0.1";
            int defaultPort = StreamingSocketConnector.DEF_PORT;
            if(siteId != null) {
                DataRow row = sc.getServerInfo(siteId, EnvInfo.STREAM_SERVER_ID);

                if(row != null) {
                    defaultHostName = row["ip1"].ToString();
                    string defaultHostNameIp2 = row["ip2"].ToString();
                    string activeIp = row["active_ip"].ToString();
                    // Empty active_ip keeps ip1 untrimmed. "1" keeps ip1, trimmed. Any other value
                    // switches to ip2 when ip2 is non-empty, else keeps ip1. The port is never
                    // taken from the row.
                    if(!string.IsNullOrEmpty(activeIp)) {
                        debugOut("activeIp=",activeIp);
                        if("1".Equals(activeIp)) {
                            if(!string.IsNullOrEmpty(defaultHostName)) {
                                defaultHostName = defaultHostName.Trim();
                            }
                            debugOut("defaultHostName=", defaultHostName);
                        } else {
                            if(!string.IsNullOrEmpty(defaultHostNameIp2)) {
                                defaultHostName = defaultHostNameIp2.Trim();
                            }
                            debugOut("defaultHostName=",defaultHostName, "instead of ip1");
                        }
                    }
                }
            }
            streamSocketConnector = StreamingSocketConnector.getInstance(defaultHostName, defaultPort);
            // Handlers are attached to each connector obtained, so events from it surface through
            // this object's events.
            streamSocketConnector.StreamingMessageReceived += streamSocketConnector_StreamingMessageReceived;
            streamSocketConnector.SocketDisconnected += streamSocketConnector_SocketDisconnected;

            // Only one timer per instance; later calls reuse it.
            if(reconnectTimer == null) {
                reconnectTimer = new ReconnectTimer(this);
                ServerTimerProc.getInstance().setTimerEvent(reconnectTimer);
            }
            // Reports the state right after the connector is obtained, so callers must check the
            // result.
            return streamSocketConnector.isConnectionOkay();
        }

        private void InitializeComponent() {

        }

        private void streamSocketConnector_StreamingMessageReceived(object sender, StreamingSocketConnectorEventArgs e) {
            aq?.Invoke(this, e);
        }

        private void streamSocketConnector_SocketDisconnected(object sender, StreamingSocketConnectorEventArgs e) {
            ar?.Invoke(this, e);
        }

        private void debugOut(object a_msg, params object[] a_param) {
            if(Debugger.isEnabled()) {
                Debugger.printObjMethod(this, a_msg, a_param);
            }
        }

        public virtual CustomReply sendCustomRequest(CustomRequest a_req) {
            DataRow row = SiteConfig.getInstance().getServerInfo(siteId, EnvInfo.STREAM_SERVER_ID);
            // Any value other than "false" (ignoring case), including the default "true", gives
            // the local stub reply.
            string out_of_service = EnvInfo.getProp("STREAMING_OUT_OF_SERVICE", "true");
            if("false".Equals(out_of_service, StringComparison.OrdinalIgnoreCase)) {

                ensureConnected();
                // Pads the stored code to eight characters, e.g. "AB12" becomes "AB120000";
                // getClient must have set userCode first.
                userCode = userCode.PadRight(8, '0');
                return streamSocketConnector.sendCustomRequest(a_req);
            } else {
                // The stub echoes the site, the socket stream server id and the request's raw id,
                // with a success marker as current_process_msg.
                lib.api.msg.BuiltInAPIMessage reply = new lib.api.msg.BuiltInAPIMessage(System.Text.Encoding.UTF8);
                reply.setElementValue("site_id", siteId);
                reply.setElementValue("server_id", lib.service.ServiceDefine.SERVER_ID.SOCKET_STREAM_SVR);
                reply.setElementValue("custom_request_id", a_req.rawRequestID);
                reply.setElementValue("current_process_msg", ServerUtils.SUCCESS_KEY);
                return reply;
            }

        }

        #region IAPIServer, IAPIClient

        /// <summary>
        /// Hosts, port, encryption and remark are ignored; connection details always come from the
        /// site configuration.
        /// </summary>
        public void start(String a_server_id, String a_sites, String a_hosts, int a_port, String a_encrypt_info, String a_remark) {
            serverId = a_server_id;
            start(a_sites);
        }

        /// <summary>
        /// a_connect_now is ignored; start always attempts a connection.
        /// </summary>
        public void start(String a_server_id, String a_sites, String a_hosts, int a_port, String a_encrypt_info, String a_remark, Boolean a_connect_now) {
            start(a_server_id, a_sites, a_hosts, a_port, a_encrypt_info, a_remark);
        }

        public void init() {
            SiteConfig.getInstance();
        }

        /// <summary>
        /// Uses the site set by an earlier start; when created through the (id, remark) constructor
        /// it is still null, so ensureConnected uses the loopback default.
        /// </summary>
        public void startServer() {
            start(siteId);
        }

        /// <summary>
        /// One link to the stream server serves every user; the user's code goes with the request.
        /// </summary>
        public IAPIClient getClient(String a_user_code) {
            userCode = a_user_code;
            return this;
        }

        public void setHost(APIClientController a_api_client_controller) {
            clientHost = a_api_client_controller;
        }

        /// <summary>
        /// Only disconnects; the connector reference and the registered reconnect timer remain.
        /// </summary>
        public void stop() {
            if(streamSocketConnector != null) {
                streamSocketConnector.disconnect();
            }
        }

        /// <summary>
        /// SUCCESS_KEY only when a connector exists and reports its connection as okay.
        /// </summary>
        public String getStatus() {
            return streamSocketConnector != null && streamSocketConnector.isConnectionOkay() ? ServerUtils.SUCCESS_KEY : ServerInfo.FAIL_KEY;
        }

        /// <summary>
        /// The stream server takes custom requests only; other messages get no reply.
        /// </summary>
        public lib.api.msg.BuiltInAPIMessage sendSyncMessage(lib.api.msg.BuiltInAPIMessage a_msg) {
            return null;
        }

        public void sendAsyncMessage(lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback) {
        }

        #endregion

        /// <summary>
        /// Timer task that re-runs ensureConnected on its host whenever the host's connector is
        /// missing or not okay.
        /// </summary>
        public class ReconnectTimer : ITimerProcess {
            APIStreamingSocketServer host;

            public ReconnectTimer(APIStreamingSocketServer a_host) {
                host = a_host;
            }

            private void debugOut(object a_msg, params object[] a_param) {
                if(Debugger.isEnabled()) {
                    Debugger.printObjMethod(this, a_msg, a_param);
                }
            }

            public void run() {
                try {
                    // Exceptions from reconnecting are logged here and not rethrown.
                    if(host != null && (host.streamSocketConnector == null || host.streamSocketConnector.isConnectionOkay() == false)) {
                        debugOut("ReconnectTimer is executing");
                        host.ensureConnected();
                    }
                } catch(Exception ex) {
                    debugOut(Utils.printAllMessages(ex));
                }
            }

            public int getInterval() {
                debugOut("getInterval for reconnect interval is not applied");
                // Fixed interval of 10,000 ms (1000 × 10).
                return (1000 * 10);
            }
        }
    }
}
