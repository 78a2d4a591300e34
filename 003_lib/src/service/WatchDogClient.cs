/*
 * Keeps a client connection to a watch-dog host, turns incoming log messages into SystemLog
 * objects, and passes them to subscribers and a log file. The constructor builds a SocketConnector
 * and wires a RawMessageSocketReader, then ensureConnected connects, starts the reader and sends a
 * handshake. When connecting fails, it arms a TimerProcess whose WatchDogTimer calls
 * ensureConnected again; a disconnect reported by the reader calls it at once. Received text
 * collects in _socketBuffer and is split at the end-of-message character, and each whole message
 * goes to the thread pool, where processApiMessage parses it and acts only on process-log
 * messages.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using lib.util;
using lib.info;
using lib.interfaces;
using lib.streaming;

namespace lib.service
{
    public delegate void SystemLogEventHandler(object sender, SystemLogEventArgs e);
    public delegate void HostConnectedEventHandler(object sender, HostConnectedEventArgs e);

    public class WatchDogClient
    {
        public event SystemLogEventHandler SystemLogReceived;
        public event HostConnectedEventHandler HostConnected;

        /// <summary>
        /// Encoding.Default both encodes the handshake and is handed to the reader along with the
        /// socket.
        /// </summary>
        private System.Text.Encoding encoding = System.Text.Encoding.Default;
        private char separator = ApiMessage.MSG_FIELD_SEPARATOR;
        /// <summary>
        /// Messages end at this character; the reader receives it and the buffer is split at it.
        /// </summary>
        private char endOfMsg = ApiMessage.MSG_FIELD_FROM_SERVER;
        /// <summary>
        /// Delay in milliseconds given to the reconnect timer after a failed connect.
        /// </summary>
        private int interval = 2000;

        private bool _DEBUG = true;
        private string hostName;
        private string appName;

        private IContainer components;
        protected SocketConnector connector;
        private RawMessageSocketReader msgReader;
        protected TimerProcess reconnectTimer;
        private DateTime lastHeartbeatTime = DateTime.Now;
        /// <summary>
        /// Received text that does not yet end in the end-of-message character; it carries over
        /// from one MessageReceived call to the next.
        /// </summary>
        private string _socketBuffer = "";

        private WaitCallback funcProcessApi;

        /// <summary>
        /// A connection is attempted inside the constructor, so a HostConnected handler added
        /// afterwards misses a connection made here.
        /// </summary>
        public WatchDogClient(string a_name, string a_host, int a_port)
        {
            this.appName = a_name;
            this.hostName = Dns.GetHostName();

            this.connector = new SocketConnector(a_host, a_port);
            this.init();
            this.ensureConnected();
        }

        private void init()
        {

            this.msgReader = new RawMessageSocketReader();
            this.msgReader.MessageReceived += new SocketReaderEventHandler(this.msgReader_MessageReceived);
            this.msgReader.SocketDisconnected += new SocketReaderEventHandler(this.msgReader_SocketDisconnected);

            // The timer holds a WatchDogTimer whose run calls back into ensureConnected.
            this.reconnectTimer = new TimerProcess(new WatchDogTimer(this));

            this.funcProcessApi = new WaitCallback(this.processApiMessage);
        }

        /// <summary>
        /// Prefixes the class name and passes the message to DebugMini, adding the extra values
        /// only when there are any; _DEBUG switches it on or off.
        /// </summary>
        protected void debugOut(object a_msg, params object[] a_param)
        {
            if (this._DEBUG == false) return;

            if (a_param == null || a_param.Length == 0)
            {
                DebugMini.Out(string.Concat("[WatchDogClient] ", a_msg));
            }
            else
            {
                DebugMini.Out(string.Concat("[WatchDogClient] ", a_msg), a_param);
            }
        }

        /// <summary>
        /// Returns whether the socket is valid on exit. An open socket is first checked with
        /// sendHeartbeat; if that fails, the socket and reader are closed so a new connection is
        /// made below. Because sendHeartbeat returns true here, only an override can trigger this.
        /// After a failed connect the timer is armed, so retries repeat each interval until one
        /// succeeds.
        /// </summary>
        public virtual bool ensureConnected()
        {
            if (this.connector.isSocketValid() == true)
            {
                if (this.sendHeartbeat() == false)
                {
                    this.connector.closeSocket();
                    this.msgReader.closeTransmit();
                }
            }
            if (this.connector.isSocketValid() == true) return true;

            this.debugOut("ensure connected()");
            lib.util.Debug.Out("[WatchDogClient] ensure connected()");

            if (this.connector.connectServer() == true)
            {
                this.debugOut("connect successfully!");
                lib.util.Debug.Out("[WatchDogClient] connect successfully!");

                // HostConnected is raised before the reader starts, so its handlers run before any
                // message from the new socket is handled.
                if (this.HostConnected != null)
                {
                    this.HostConnected(this, new HostConnectedEventArgs(this.connector.HostName));
                }

                // The reader starts before the handshake is sent, so it is already listening when
                // the host's reply can arrive.
                this.msgReader.startListen(this.connector.getClientSocket(), this.encoding, this.endOfMsg);
                this.connector.getClientSocket().Send(this.encoding.GetBytes(new ApiMessage(ApiMessage.API_HANDSHAKE).ToString()));
            }

            if (this.connector.isSocketValid() == false)
            {
                this.debugOut("failed to connect, retry in", this.interval, "ms");

                this.reconnectTimer.setDelay(this.interval);
                this.reconnectTimer.start();
            }

            return this.connector.isSocketValid();
        }

        public virtual bool sendHeartbeat()
        {
            return true;
        }

        /// <summary>
        /// On disconnect the socket is closed and a reconnect is tried immediately; if that fails,
        /// ensureConnected arms the timer.
        /// </summary>
        private void msgReader_SocketDisconnected(object sender, SocketReaderEventArgs e)
        {
            this.connector.closeSocket();
            this.debugOut("ensure connected() on", e.id, "disconnected");
            this.ensureConnected();
        }


        /// <summary>
        /// Splits the buffered text into whole messages, putting the end character back on each.
        /// Example with T as the end character: buffer aTbTc queues aT and bT to the thread pool
        /// and keeps c for the next call; text with no T is kept whole and nothing is queued.
        /// </summary>
        private void msgReader_MessageReceived(object sender, SocketReaderEventArgs e)
        {
            this._socketBuffer += e.data.ToString();
            this.debugOut("receivedMessageCallback()", this._socketBuffer);

            int l_index = this._socketBuffer.IndexOf(this.endOfMsg);
            if (l_index < 0) return;

            while (l_index >= 0)
            {
                string l_received_msg = this._socketBuffer.Substring(0, l_index);
                this.debugOut("received message", l_received_msg);

                string l_toBeSent = l_received_msg + this.endOfMsg;

                this._socketBuffer = this._socketBuffer.Substring(l_index + 1, this._socketBuffer.Length - l_index - 1);

                DebugMini.Out(" go processApiMessage() ");
                // Parsing runs on pool threads, so messages can be handled out of arrival order,
                // and SystemLogReceived handlers run away from the reader's thread.
                ThreadPool.QueueUserWorkItem(this.funcProcessApi, l_toBeSent);

                l_index = this._socketBuffer.IndexOf(this.endOfMsg);
            }
        }

        /// <summary>
        /// Thread-pool entry point: the queued string is passed on with no id or socket, neither of
        /// which the overload uses.
        /// </summary>
        private void processApiMessage(object state)
        {
            string l_msg = state.ToString();
            this.processApiMessage(l_msg, null, null);
        }

        /// <summary>
        /// Acts only on API_PROCESS_LOG and ignores any other API name. Each known parameter takes
        /// the second element of its first tuple, unknown names are skipped, and a missing
        /// parameter leaves its field null.
        /// </summary>
        private void processApiMessage(string a_apiMsg, string a_id, Socket a_socket)
        {
            ApiMessage l_recvMsg = new ApiMessage(a_apiMsg);

            switch (l_recvMsg.apiName)
            {
                case ApiMessage.API_PROCESS_LOG:
                    // The log time is the local time when the message is handled here, not a time
                    // carried in the message.
                    DateTime l_time = DateTime.Now;
                    string l_site = null;
                    string l_source = null;
                    string l_module = null;
                    string l_code = null;
                    string l_level = null;
                    string l_desp = null;

                    foreach (ApiParameter l_param in l_recvMsg.paramList)
                    {
                        switch (l_param.paramName)
                        {
                            case "site":
                                l_site = l_param.tupleList[0].second;
                                break;
                            case "source":
                                l_source = l_param.tupleList[0].second;
                                break;
                            case "module":
                                l_module = l_param.tupleList[0].second;
                                break;
                            case "code":
                                l_code = l_param.tupleList[0].second;
                                break;
                            case "level":
                                l_level = l_param.tupleList[0].second;
                                break;
                            case "desp":
                                l_desp = l_param.tupleList[0].second;
                                break;
                            default:
                                break;
                        }
                    }

                    SystemLog l_log = new SystemLog(l_time);
                    l_log.Source = l_source;
                    l_log.Module = l_module;
                    l_log.Code = l_code;
                    l_log.Level = l_level;
                    l_log.Description = l_desp;

                    // The file entry always uses INFORMATION as its level; the received level
                    // string is kept only on the SystemLog object.
                    this.writeLog(l_source, l_module, l_time, EventLogLevel.INFORMATION, l_log.ToString());
                    this.debugOut("processApiMessage(log)", l_log.ToString());

                    if (this.SystemLogReceived != null)
                    {
                        SystemLogEventArgs arg = new SystemLogEventArgs(l_log);
                        this.SystemLogReceived(this, arg);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes nothing for a null message or when ConfigurationKeeper reports system logging off
        /// for this client's appName; otherwise the line is the level name, a colon, then the
        /// message.
        /// </summary>
        private void writeLog(string a_source, string a_module, DateTime a_time, EventLogLevel a_level, string a_msg)
        {
            if (a_msg == null) return;

            bool l_doRecord = ConfigurationKeeper.Instance.isSystemLogEnabled(this.appName);

            if (l_doRecord == false) return;

            LineNumberFile.WriteLog(a_source, a_module, a_time, a_level.ToString() + ":" + a_msg);
        }

        /// <summary>
        /// Reconnect callback whose run calls the client's ensureConnected. getInterval returns
        /// 5000 unless the two-argument constructor sets another value; the client sets the timer's
        /// delay separately through setDelay.
        /// </summary>
        public class WatchDogTimer : ITimerProcess
        {
            private WatchDogClient client;
            private int interval = 5000;

            public WatchDogTimer(WatchDogClient a_client)
            {
                this.client = a_client;
            }

            public WatchDogTimer(WatchDogClient a_client, int a_interval)
            {
                this.client = a_client;
                this.interval = a_interval;
            }

            public void run()
            {
                this.client.ensureConnected();
            }

            public int getInterval()
            {
                return this.interval;
            }
        }

    }

    /// <summary>
    /// Carries the SystemLog built from a received log message to SystemLogReceived handlers.
    /// </summary>
    public class SystemLogEventArgs : EventArgs
    {
        public SystemLog log;

        public SystemLogEventArgs(SystemLog a_log)
        {
            this.log = a_log;
        }
    }

    /// <summary>
    /// Carries the connector's host name to HostConnected handlers.
    /// </summary>
    public class HostConnectedEventArgs : EventArgs
    {
        public string hostName;

        public HostConnectedEventArgs(string a_hostName)
        {
            this.hostName = a_hostName;
        }
    }
}
