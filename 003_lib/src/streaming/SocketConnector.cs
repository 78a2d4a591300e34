/*
 * Holds one TCP client socket to a fixed host and port, created lazily. getClientSocket and
 * broadcastSocket connect on first use. connectServer connects at once and reports a
 * SocketException as false. closeSocket closes and forgets the socket, so the next getClientSocket
 * connects anew.
 */
using System;
using System.Net.Sockets;

namespace lib.streaming
{
    /// <summary>
    /// The client side of one TCP connection to host:port.
    /// </summary>
    public class SocketConnector
    {
        public string host;
        public int port;
        private Socket clientSocket;

        public SocketConnector(string a_host, int a_port)
        {
            host = a_host;
            port = a_port;
        }

        public string HostName
        {
            get { return host; }
        }

        public Socket broadcastSocket
        {
            get { return getClientSocket(); }
        }

        /// <summary>
        /// Connects on first use; a failed connect throws its SocketException.
        /// </summary>
        public Socket getClientSocket()
        {
            if (clientSocket == null)
                connect();
            return clientSocket;
        }

        public bool connectServer()
        {
            try
            {
                connect();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private void connect()
        {
            Socket _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.Connect(host, port);
            // Assigned only after Connect succeeds, so a failed connect leaves the field as it
            // was.
            clientSocket = _socket;
        }

        public bool isSocketValid()
        {
            // Socket.Connected reflects the last I/O operation, so a peer that has gone away may
            // still show true here.
            return clientSocket != null && clientSocket.Connected;
        }

        public void closeSocket()
        {
            if (clientSocket != null)
                clientSocket.Close();
            clientSocket = null;
        }
    }
}
