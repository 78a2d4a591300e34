/*
 * Event data for a socket reader's handlers: the socket and its id, the header and raw bytes read,
 * the data made from them and connection info; SocketReader's Dispose(SocketReaderEventArgs) sets
 * data, header and rawMessage to null once handled.
 */
using System;
using System.Net.Sockets;

namespace lib.streaming
{
    public delegate void SocketReaderEventHandler(object sender, SocketReaderEventArgs e);

    public class SocketReaderEventArgs : EventArgs
    {
        public Socket socket;
        public string id;
        public byte[] header;
        public byte[] rawMessage;
        public object data;
        public IPConnectionInfo connectionInfo;

        public SocketReaderEventArgs()
        {
        }

        public SocketReaderEventArgs(Socket a_socket, byte[] a_header, byte[] a_raw_message)
        {
            socket = a_socket;
            header = a_header;
            rawMessage = a_raw_message;
        }
    }
}
