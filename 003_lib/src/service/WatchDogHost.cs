/*
 * Runs the listening side of the watch-dog link: it accepts client sockets, registers those that
 * send a handshake, and broadcasts log messages to every registered client. The constructor wires
 * a StreamingSocketListener and a RawMessageSocketReader and then listens. Each connected socket
 * goes to the reader, whose received text is kept per socket id in socketBuffers and split at the
 * end-of-message character. Whole messages go to the thread pool, where a handshake gets a welcome
 * reply and registers the socket. A log message that reaches no registered client waits in
 * unsentMsg until the next registration flushes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Net.Sockets;
using System.Threading;

using lib.util;
using lib.info;
using lib.interfaces;
using lib.streaming;

namespace lib.service
{
    public class WatchDogHost : IWatchDogHost 
    {
        private System.Text.Encoding encoding = System.Text.Encoding.Default;
        private char separator = ApiMessage.MSG_FIELD_SEPARATOR;
        private char endOfMsg = ApiMessage.MSG_FIELD_FROM_SERVER;
        private bool _DEBUG = true;
        private IContainer components;
        private StreamingSocketListener listener;
        private RawMessageSocketReader msgReader;
        private Dictionary<string, Socket> sockets = new Dictionary<string, Socket>();
        /// <summary>
        /// Clients that completed a handshake, keyed by socket id; an entry is removed only when a
        /// send to it fails.
        /// </summary>
        private Dictionary<string, Socket> registeredSockets = new Dictionary<string, Socket>();
        /// <summary>
        /// Working buffer for the socket whose data is being split; it is loaded from and saved to
        /// socketBuffers under a lock, so parts of messages from different clients do not mix.
        /// </summary>
        private string _socketBuffer = "";
        /// <summary>
        /// Pending partial text for each socket id; the entry is dropped when that socket
        /// disconnects.
        /// </summary>
        private Dictionary<string, string> socketBuffers = new Dictionary<string, string>();
        private WaitCallback funcProcessApi;
        private WaitCallback funcSendMsg;
        /// <summary>
        /// Messages that no registered client received, oldest first; every read and change happens
        /// under a lock on this queue.
        /// </summary>
        private Queue<byte[]> unsentMsg = new Queue<byte[]>();
        /// <summary>
        /// Set once the host listens, so logMessage sends from then on.
        /// </summary>
        private bool _sendLog;

        /// <summary>
        /// Handlers are wired in init before Listen, so the connect handler is in place before any
        /// client can connect; _sendLog is set only after Listen returns.
        /// </summary>
        public WatchDogHost(string a_host, int a_port)
        {
            this.listener = new StreamingSocketListener();
            this.init();
            this.listener.Listen(a_host, a_port);
            this._sendLog = true;
        }

        private void init()
        {
            this.msgReader = new RawMessageSocketReader();
            this.msgReader.MessageReceived += new SocketReaderEventHandler(this.msgReader_MessageReceived);
            this.msgReader.SocketDisconnected += new SocketReaderEventHandler(this.msgReader_SocketDisconnected);

            this.listener.StreamingSocketConnected += new StreamingSocketListenerEventHandler(this.listener_StreamingSocketConnected);

            this.funcProcessApi = new WaitCallback(this.processApiMessage);
            this.funcSendMsg = new WaitCallback(this.processMsgQueue);
        }

        protected void debugOut(object a_msg, params object[] a_param)
        {
            if (this._DEBUG == false) return;

            if (a_param == null || a_param.Length == 0)
            {
                DebugMini.Out(string.Concat("[WatchDogHost] ", a_msg));
            }
            else
            {
                DebugMini.Out(string.Concat("[WatchDogHost] ", a_msg), a_param);
            }
        }

        /// <summary>
        /// Every connected socket is read with the same reader, encoding and end character; it is
        /// not registered until it sends a handshake.
        /// </summary>
        private void listener_StreamingSocketConnected(object sender, StreamingSocketListenerEventArgs e)
        {
            this.debugOut("socket", e.socket.id, "' connected!!");

            this.msgReader.startListen(e.socket.socket, this.encoding, this.endOfMsg);
        }

        /// <summary>
        /// Only the pending text is dropped here; the socket stays in registeredSockets until a
        /// send to it fails.
        /// </summary>
        private void msgReader_SocketDisconnected(object sender, SocketReaderEventArgs e)
        {
            this.debugOut("socket", e.id, "disconnected");
            lock (this.socketBuffers)
            {
                this.socketBuffers.Remove(e.id);
            }
        }


        /// <summary>
        /// Locking on msgReader lets only one received chunk be processed at a time.
        /// </summary>
        private void msgReader_MessageReceived(object sender, SocketReaderEventArgs e)
        {
            lock (this.msgReader)
                this.receive(e);
        }

        /// <summary>
        /// Loads the socket's pending text, appends the new chunk, splits at the end character, and
        /// stores the remainder back under the same id. Example with T as the end character:
        /// pending a plus chunk bTc queues abT and stores c. Each message is queued as encoded
        /// bytes together with the socket id and socket.
        /// </summary>
        private void receive(SocketReaderEventArgs e)
        {
            lock (this.socketBuffers)
            {
                string l_pending;
                this._socketBuffer = this.socketBuffers.TryGetValue(e.id, out l_pending) ? l_pending : "";
                this._socketBuffer += e.data.ToString();
                this.debugOut("receivedMessageCallback()", this._socketBuffer);

                int l_index = this._socketBuffer.IndexOf(this.endOfMsg);
                if (l_index < 0)
                {
                    this.socketBuffers[e.id] = this._socketBuffer;
                    return;
                }

                this.debugOut("ends at ", l_index);

                while (l_index >= 0)
                {
                    string l_received_msg = this._socketBuffer.Substring(0, l_index);
                    this.debugOut("received message", l_received_msg);
                    string l_toBeSent = l_received_msg + this.endOfMsg;

                    byte[] l_buffer = this.encoding.GetBytes(l_toBeSent);

                    this._socketBuffer = this._socketBuffer.Substring(l_index + 1, this._socketBuffer.Length - l_index - 1);

                    ThreadPool.QueueUserWorkItem(this.funcProcessApi, new object[] { e.id, e.socket, l_buffer });

                    l_index = this._socketBuffer.IndexOf(this.endOfMsg);
                }

                this.socketBuffers[e.id] = this._socketBuffer;
            }
        }




        /// <summary>
        /// Unpacks the id, socket and bytes queued by receive, and decodes the bytes with the same
        /// encoding before parsing.
        /// </summary>
        private void processApiMessage(object state)
        {
            object[] l_array = (object[])state;
            string l_id = l_array[0] as string;
            Socket l_socket = l_array[1] as Socket;
            byte[] l_data = l_array[2] as byte[];

            string l_apiMsg = this.encoding.GetString(l_data);

            this.processApiMessage(l_apiMsg, l_id, l_socket);
        }

        /// <summary>
        /// Acts only on a handshake; other API names are parsed and then ignored.
        /// </summary>
        private void processApiMessage(string a_apiMsg, string a_id, Socket a_socket)
        {
            ApiMessage l_recvMsg = new ApiMessage(a_apiMsg);

            string l_ackMsg = l_recvMsg.apiName + this.separator + "ok";

            switch (l_recvMsg.apiName)
            {
                case ApiMessage.API_HANDSHAKE:
                    // The reply ends with the end character so the client's reader can split it; a
                    // failed send is only logged, and the socket is registered anyway.
                    l_ackMsg = l_recvMsg.apiName + this.separator + "(protocol)welcomeHandshake" + this.endOfMsg;
                    if (this.listener.send(a_socket, l_ackMsg) == false)
                    {
                        this.debugOut("**processApiMessage() failed to acknowledge ", l_recvMsg.apiName);
                    }
                    lock (this.registeredSockets)
                    {
                        // The check is by socket, so a repeated handshake on a registered socket
                        // neither registers it again nor flushes the queue; Dictionary.Add throws
                        // ArgumentException if the id is already a key for another socket.
                        if (this.registeredSockets.ContainsValue(a_socket) == false)
                        {
                            this.registeredSockets.Add(a_id, a_socket);
                            // Messages that reached no client go to the newly registered one.
                            ThreadPool.QueueUserWorkItem(this.funcSendMsg);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void connectServerService()
        {
        }

        /// <summary>
        /// Does nothing until the host is listening. Source and module are sent only when they are
        /// strings, since the as casts give null otherwise; code is always null, and level is the
        /// enum name. Each parameter is added only when its isValid returns true.
        /// </summary>
        public void logMessage(DateTime a_time, object a_source, object a_obj, EventLogLevel a_level, string a_msg)
        {
            if (this._sendLog == false) return;

            string l_source = a_source as string;
            string l_module = a_obj as string;
            string l_code = null;
            string l_level = a_level.ToString();
            string l_desp = a_msg;

            ApiMessage l_msg = new ApiMessage(ApiMessage.API_PROCESS_LOG);
            ApiParameter l_param = new ApiParameter("site", ServerConstants.SiteIdSystem);

            if (l_param.isValid() == true) l_msg.addParameter(l_param);
            l_param = new ApiParameter("source", l_source);
            if (l_param.isValid() == true) l_msg.addParameter(l_param);
            l_param = new ApiParameter("module", l_module);
            if (l_param.isValid() == true) l_msg.addParameter(l_param);
            l_param = new ApiParameter("code", l_code);
            if (l_param.isValid() == true) l_msg.addParameter(l_param);
            l_param = new ApiParameter("level", l_level);
            if (l_param.isValid() == true) l_msg.addParameter(l_param);
            l_param = new ApiParameter("desp", l_desp);
            if (l_param.isValid() == true) l_msg.addParameter(l_param);

            this.sendMessage(this.encoding.GetBytes(l_msg.ToString()));
        }

        /// <summary>
        /// Sends only as many messages as were queued when it started, because sendMessage
        /// re-queues any message that reaches no client; without the count the loop would never
        /// end. Example: three queued and no reachable client gives three sends and three
        /// re-queues, then the loop stops. The nested lock on unsentMsg in sendMessage works
        /// because Monitor locks are re-entrant on the same thread.
        /// </summary>
        private void processMsgQueue(object state)
        {
            lock (this.unsentMsg)
            {
                int l_pending = this.unsentMsg.Count;
                while (l_pending > 0 && this.unsentMsg.Count > 0)
                {
                    this.sendMessage(this.unsentMsg.Dequeue());
                    l_pending = l_pending - 1;
                }
            }
        }

        /// <summary>
        /// Both locks are taken only here, in the order unsentMsg then registeredSockets; the
        /// handshake path holds registeredSockets only while queuing the flush to another thread,
        /// so the two orders never nest.
        /// </summary>
        private void sendMessage(byte[] a_msg)
        {
            lock (this.unsentMsg)
                lock (this.registeredSockets)
                    this.send(a_msg);
        }

        /// <summary>
        /// Sends to every registered socket, collecting failed ids and removing them after the
        /// loop, because a Dictionary cannot change while it is being enumerated. Example: with two
        /// sockets where one fails, that one is removed, the count is 1, and nothing is queued.
        /// With no registered sockets, or all of them failing, the count is 0 and the message is
        /// queued.
        /// </summary>
        private void send(byte[] a_msg)
        {
            List<string> l_trash = new List<string>();
            int l_cnt = 0;
            foreach (KeyValuePair<string, Socket> l_kpair in this.registeredSockets)
            {
                if (this.listener.send(l_kpair.Value, a_msg) == false)
                {
                    this.debugOut("failed to send to", l_kpair.Key);
                    l_trash.Add(l_kpair.Key);
                }
                else
                {
                    l_cnt = l_cnt + 1;
                }
            }

            foreach (string l_t in l_trash)
            {
                this.registeredSockets.Remove(l_t);
            }

            if (l_cnt == 0)
            {
                this.unsentMsg.Enqueue(a_msg);
            }
        }
    }
}
