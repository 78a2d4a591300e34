using System;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using lib.info;

namespace lib.streaming
{
    public delegate void StreamingSocketConnectorEventHandler(object sender, StreamingSocketConnectorEventArgs e);

    public class StreamingSocketConnectorEventArgs : EventArgs
    {
        public StreamingMessage message;

        public StreamingSocketConnectorEventArgs(StreamingMessage a_message)
        {
            message = a_message;
        }
    }

    /// <summary>
    /// The names a client calls on a streaming source it reaches by .NET Remoting.
    /// </summary>
    public class IPConnector
    {
        public class HostListener
        {
            /// <summary>
            /// The source's method that registers a client's filter.
            /// </summary>
            public const string RegisterMethodName = "setFilter";
        }
    }

    /// <summary>
    /// A client of a streaming source published by .NET Remoting as tcp://address:port/service:
    /// it connects to the source's listening port, takes the socket id the source sends, registers
    /// its filter for that socket through the source's register method, then raises
    /// StreamingMessageReceived for each message the source sends it (a 4-byte length, then the
    /// serialized data) and SocketDisconnected when the socket drops.
    /// </summary>
    public class StreamingSocketConnector
    {
        public event StreamingSocketConnectorEventHandler StreamingMessageReceived;
        public event StreamingSocketConnectorEventHandler SocketDisconnected;

        public Socket m_socket;
        public string m_serviceName;
        public string m_serviceAddress;
        public int m_servicePort;

        private string registerMethodName;
        private AbstractStreamingSource source;
        private StreamingFilter filter;
        private string socketId;

        /// <summary>
        /// The port and service name of a streaming source that a row does not name.
        /// </summary>
        public const int DEF_PORT = 9100;
        public const string DEF_SERVICE_NAME = "StreamingSource";

        public StreamingSocketConnector(string a_register_method_name)
        {
            registerMethodName = a_register_method_name;
        }

        /// <summary>
        /// A connector to the default service at the address; when the source cannot be reached it
        /// is returned unconnected, for its owner to replace later.
        /// </summary>
        public static StreamingSocketConnector getInstance(string a_service_address, int a_service_port)
        {
            StreamingSocketConnector connector = new StreamingSocketConnector(IPConnector.HostListener.RegisterMethodName);
            try
            {
                connector.prepareClientCallback();
                connector.connect(DEF_SERVICE_NAME, a_service_address, a_service_port, null);
            }
            catch (Exception)
            {
                connector.disconnect();
            }
            return connector;
        }

        /// <summary>
        /// Hands a custom request to the source's sendCustomRequest and returns its reply.
        /// </summary>
        public CustomReply sendCustomRequest(CustomRequest a_req)
        {
            return (CustomReply)source.GetType().GetMethod("sendCustomRequest", new Type[] { typeof(CustomRequest) }).Invoke(source, new object[] { a_req });
        }

        /// <summary>
        /// Opens the client channel that remote calls to the source go through.
        /// </summary>
        public void prepareClientCallback()
        {
            lock (typeof(StreamingSocketConnector))
            {
                if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("tcp") == null)
                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Tcp.TcpChannel(), false);
            }
        }

        public void connect(string a_service_name, string a_service_address, int a_service_port, StreamingFilter a_filter)
        {
            m_serviceName = a_service_name;
            m_serviceAddress = a_service_address;
            m_servicePort = a_service_port;
            disconnect();

            source = (AbstractStreamingSource)Activator.GetObject(typeof(AbstractStreamingSource), "tcp://" + a_service_address + ":" + a_service_port + "/" + a_service_name);
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(a_service_address, source.listeningPort);
            socketId = Encoding.ASCII.GetString(readFully(socket, 36));
            m_socket = socket;
            new Thread(readLoop) { IsBackground = true }.Start(socket);
            if (a_filter != null)
                setFilter(a_filter);
        }

        /// <summary>
        /// Registers the filter with the source for this client's socket.
        /// </summary>
        public void setFilter(StreamingFilter a_filter)
        {
            filter = (StreamingFilter)Serializer.Deserialize(Serializer.Serialize(a_filter));
            filter.setSocketId(socketId);
            source.GetType().GetMethod(registerMethodName, new Type[] { typeof(string), typeof(StreamingFilter) }).Invoke(source, new object[] { filterId(), filter });
        }

        private string filterId()
        {
            return (filter.getProfile("filter id") as string) ?? socketId;
        }

        public bool isConnectionOkay()
        {
            return m_socket != null && m_socket.Connected;
        }

        /// <summary>
        /// Whether the socket is up and the source still holds the filter.
        /// </summary>
        public bool isConnectionOkay(StreamingFilter a_filter)
        {
            try
            {
                return isConnectionOkay() && a_filter != null && source.getFilter(filterId()) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void disconnect()
        {
            Socket socket = m_socket;
            m_socket = null;
            if (socket != null)
                socket.Close();
        }

        private void readLoop(object state)
        {
            Socket socket = (Socket)state;
            try
            {
                while (true)
                {
                    byte[] header = readFully(socket, 4);
                    byte[] body = header == null ? null : readFully(socket, BitConverter.ToInt32(header, 0));
                    if (body == null)
                        break;
                    StreamingMessage message = new StreamingMessage();
                    message.MessageData = Serializer.Deserialize(body);
                    message.ServiceType = Convert.ToInt32(filter.getProfile("service type"));
                    string[] parts = ((filter.getProfile("site broadcast type") as string) ?? "$").Split('$');
                    message.Site = parts.Length > 1 ? parts[1] : "";
                    if (StreamingMessageReceived != null)
                        StreamingMessageReceived(this, new StreamingSocketConnectorEventArgs(message));
                }
            }
            catch (Exception)
            {
            }
            if (m_socket == socket)
                m_socket = null;
            socket.Close();
            if (SocketDisconnected != null)
                SocketDisconnected(this, new StreamingSocketConnectorEventArgs(null));
        }

        private static byte[] readFully(Socket a_socket, int a_len)
        {
            byte[] data = new byte[a_len];
            int read = 0;
            while (read < a_len)
            {
                int n = a_socket.Receive(data, read, a_len - read, SocketFlags.None);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }
    }
}
