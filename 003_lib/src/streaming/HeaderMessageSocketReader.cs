/*
 * Reads length-framed messages for the SocketReader base. readMessage takes a fixed header of
 * headerSize bytes and raises HeaderReceived with it. It then parses the characters between the
 * header's first and last byte as the body length and reads that many bytes. The overrides of
 * processMessage and socketDisconnected turn the base's callbacks into the MessageReceived and
 * SocketDisconnected events.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace lib.streaming
{
    public delegate void HeaderMessageSocketReaderEventHandler(object sender, HeaderMessageSocketReaderEventArgs e);

    public class HeaderMessageSocketReaderEventArgs : EventArgs
    {
        public Socket socket;
        public byte[] header;
        public byte[] rawMessage;

        public HeaderMessageSocketReaderEventArgs(Socket a_socket, byte[] a_header, byte[] a_raw_message)
        {
            socket = a_socket;
            header = a_header;
            rawMessage = a_raw_message;
        }
    }

    /// <summary>
    /// Reads messages framed by a header of headerSize bytes, '*' and the message length in
    /// digits, e.g. "*000012|" ahead of 12 bytes.
    /// </summary>
    public class HeaderMessageSocketReader : SocketReader
    {
        public event HeaderMessageSocketReaderEventHandler HeaderReceived;
        public event HeaderMessageSocketReaderEventHandler MessageReceived;
        public event HeaderMessageSocketReaderEventHandler SocketDisconnected;

        /// <summary>
        /// The whole header length, counting the leading and trailing byte; with 8, the six middle
        /// bytes hold the length.
        /// </summary>
        public int headerSize = 8;

        protected override SocketReaderInfo readMessage(Socket a_socket)
        {
            SocketReaderInfo _info = new SocketReaderInfo();
            _info.header = readFully(a_socket, headerSize);
            // A null header ends the read with null before any event is raised.
            if (_info.header == null)
                return null;
            // Raised before the body is read, so the event's rawMessage is null.
            if (HeaderReceived != null)
                HeaderReceived(this, new HeaderMessageSocketReaderEventArgs(a_socket, _info.header, null));
            // Skips the first and last byte: with headerSize 8 and header "*000012|", bytes 1 to 6
            // give "000012", a length of 12. Non-digit text there makes Int32.Parse throw.
            int _length = Int32.Parse(Encoding.ASCII.GetString(_info.header, 1, headerSize - 2));
            _info.rawMessage = readFully(a_socket, _length);
            return _info.rawMessage == null ? null : _info;
        }

        protected override void processMessage(SocketReaderInfo a_info)
        {
            if (MessageReceived != null)
                MessageReceived(this, new HeaderMessageSocketReaderEventArgs(a_info.socket, a_info.header, a_info.rawMessage));
        }

        protected override void socketDisconnected(SocketReaderInfo a_info)
        {
            if (SocketDisconnected != null)
                SocketDisconnected(this, new HeaderMessageSocketReaderEventArgs(a_info.socket, null, null));
        }
    }
}
