/*
 * Accepts TCP connections: Listen starts a TcpListener and a background thread that hands each
 * accepted socket to onSocketConnected, which raises SocketConnected. Stop clears the field before
 * stopping the listener, so isListening turns false at once. The blocked AcceptSocket then throws,
 * ending the accept thread. The send methods write to a socket under a lock on that socket and
 * report any failure as false.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace lib.streaming
{
    public delegate void SocketListenerEventHandler(object sender, SocketListenerEventArgs e);

    public class SocketListenerEventArgs : EventArgs
    {
        public Socket socket;

        public SocketListenerEventArgs(Socket a_socket)
        {
            socket = a_socket;
        }
    }

    /// <summary>
    /// Accepts TCP connections on a port, on a thread of its own, and raises SocketConnected for
    /// each accepted socket.
    /// </summary>
    public class SocketListener : Component
    {
        public event SocketListenerEventHandler SocketConnected;

        private TcpListener tcpListener;

        public int headerSize { get; set; }

        public IPEndPoint IPListened
        {
            // Null when not listening; after listening on port 0, this shows the port actually
            // bound.
            get { return tcpListener == null ? null : (IPEndPoint)tcpListener.LocalEndpoint; }
        }

        public bool isListening()
        {
            return tcpListener != null;
        }

        public void Listen(int a_port)
        {
            // IPAddress.Any accepts on every local interface.
            Listen(IPAddress.Any, a_port);
        }

        public void Listen(string a_ip, int a_port)
        {
            Listen(IPAddress.Parse(a_ip), a_port);
        }

        private void Listen(IPAddress a_address, int a_port)
        {
            tcpListener = new TcpListener(a_address, a_port);
            tcpListener.Start();
            Thread _thread = new Thread(acceptLoop);
            _thread.IsBackground = true;
            // The listener is passed as state, so the loop keeps its own instance after Stop or a
            // later Listen replaces the field.
            _thread.Start(tcpListener);
        }

        public void Stop()
        {
            TcpListener _listener = tcpListener;
            tcpListener = null;
            if (_listener != null)
                _listener.Stop();
        }

        private void acceptLoop(object state)
        {
            TcpListener _listener = (TcpListener)state;
            try
            {
                // Handlers of SocketConnected run on the accept thread, so a slow handler delays
                // the next accept.
                while (true)
                    onSocketConnected(_listener.AcceptSocket());
            }
            catch (Exception)
            {
            }
        }

        protected virtual void onSocketConnected(Socket a_socket)
        {
            if (SocketConnected != null)
                SocketConnected(this, new SocketListenerEventArgs(a_socket));
        }

        /// <summary>
        /// False when the socket cannot take the message.
        /// </summary>
        public bool send(Socket a_socket, byte[] a_msg)
        {
            try
            {
                // Locking the socket keeps concurrent sends through these methods from
                // interleaving their bytes.
                lock (a_socket)
                {
                    a_socket.Send(a_msg);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool send(Socket a_socket, string a_msg)
        {
            // Encoding.Default is the system code page, so the peer must decode with the same one.
            return send(a_socket, Encoding.Default.GetBytes(a_msg));
        }
    }
}
