using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace lib.streaming
{
    /// <summary>
    /// Reads each socket handed to startListen on a thread of its own and passes what arrives to
    /// processMessage; socketDisconnected is called once the peer closes or the read fails.
    /// </summary>
    public abstract class SocketReader : Component
    {
        private ArrayList sockets = ArrayList.Synchronized(new ArrayList());
        private Socket lastSocket;

        public SocketReader()
        {
        }

        public SocketReader(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The socket that was last handed to startListen.
        /// </summary>
        public Socket socket
        {
            get { return lastSocket; }
        }

        public void startListen(Socket a_socket)
        {
            lastSocket = a_socket;
            sockets.Add(a_socket);
            Thread _thread = new Thread(readLoop);
            _thread.IsBackground = true;
            _thread.Start(a_socket);
        }

        /// <summary>
        /// Closes every socket this reader reads, which ends their reading threads.
        /// </summary>
        public void closeTransmit()
        {
            foreach (Socket _socket in sockets.ToArray())
            {
                try
                {
                    _socket.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void readLoop(object state)
        {
            Socket _socket = (Socket)state;
            string _id = idOf(_socket);
            try
            {
                while (true)
                {
                    SocketReaderInfo _info = readMessage(_socket);
                    if (_info == null)
                        break;
                    _info.socket = _socket;
                    _info.id = _id;
                    processMessage(_info);
                }
            }
            catch (Exception)
            {
            }
            sockets.Remove(_socket);
            SocketReaderInfo _closed = new SocketReaderInfo();
            _closed.socket = _socket;
            _closed.id = _id;
            socketDisconnected(_closed);
        }

        private static string idOf(Socket a_socket)
        {
            try
            {
                return a_socket.RemoteEndPoint.ToString();
            }
            catch (Exception)
            {
                return a_socket.GetHashCode().ToString();
            }
        }

        /// <summary>
        /// Reads the next message; null when the peer has closed. By default a message is what
        /// one receive returns.
        /// </summary>
        protected virtual SocketReaderInfo readMessage(Socket a_socket)
        {
            byte[] _buffer = new byte[8192];
            int _len = a_socket.Receive(_buffer);
            if (_len <= 0)
                return null;
            SocketReaderInfo _info = new SocketReaderInfo();
            _info.rawMessage = new byte[_len];
            Array.Copy(_buffer, _info.rawMessage, _len);
            _info.data = _info.rawMessage;
            return _info;
        }

        /// <summary>
        /// Reads exactly a_len bytes; null when the peer closes first.
        /// </summary>
        protected static byte[] readFully(Socket a_socket, int a_len)
        {
            byte[] _data = new byte[a_len];
            int _read = 0;
            while (_read < a_len)
            {
                int _n = a_socket.Receive(_data, _read, a_len - _read, SocketFlags.None);
                if (_n <= 0)
                    return null;
                _read += _n;
            }
            return _data;
        }

        public IPConnectionInfo getConnectionInfo()
        {
            IPConnectionInfo _info = new IPConnectionInfo();
            _info.sockets = new ArrayList(sockets);
            if (lastSocket != null && lastSocket.LocalEndPoint != null)
                _info.hostnameListenedOn = lastSocket.LocalEndPoint.ToString();
            return _info;
        }

        /// <summary>
        /// Writes the event to the debug output.
        /// </summary>
        protected void Write(SocketReaderEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(GetType().Name + ": " + (e.data == null ? "(no data)" : e.data.ToString()));
        }

        /// <summary>
        /// Releases the buffers the event carried; handlers must not keep them.
        /// </summary>
        protected void Dispose(SocketReaderEventArgs e)
        {
            e.data = null;
            e.header = null;
            e.rawMessage = null;
        }

        protected abstract void processMessage(SocketReaderInfo a_info);

        protected abstract void socketDisconnected(SocketReaderInfo a_info);
    }
}
