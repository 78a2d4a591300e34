/*
 * Passes each message that the SocketReader base yields to MessageReceived unchanged. Its bytes go
 * in rawMessage, and data holds those bytes decoded in the chosen encoding. A disconnect raises
 * SocketDisconnected with data null. The three-argument startListen records the encoding and
 * end-of-message character before starting the base listener.
 */
using System.Net.Sockets;
using System.Text;

namespace lib.streaming
{
    /// <summary>
    /// Hands on what arrives as it is: rawMessage holds the bytes, data the text in the reader's
    /// encoding.
    /// </summary>
    public class RawMessageSocketReader : SocketReader
    {
        public event SocketReaderEventHandler MessageReceived;
        public event SocketReaderEventHandler SocketDisconnected;

        /// <summary>
        /// Used for decoding unless the three-argument startListen replaces it.
        /// </summary>
        private Encoding encoding = Encoding.Default;
        public char endOfMsg;

        public void startListen(Socket a_socket, Encoding a_encoding, char a_end_of_msg)
        {
            encoding = a_encoding;
            endOfMsg = a_end_of_msg;
            startListen(a_socket);
        }

        protected override void processMessage(SocketReaderInfo a_info)
        {
            if (MessageReceived != null)
                MessageReceived(this, toEventArgs(a_info, encoding.GetString(a_info.rawMessage)));
        }

        protected override void socketDisconnected(SocketReaderInfo a_info)
        {
            if (SocketDisconnected != null)
                SocketDisconnected(this, toEventArgs(a_info, null));
        }

        private static SocketReaderEventArgs toEventArgs(SocketReaderInfo a_info, object a_data)
        {
            // The header argument is always null; the id is copied from the info.
            SocketReaderEventArgs e = new SocketReaderEventArgs(a_info.socket, null, a_info.rawMessage);
            e.id = a_info.id;
            e.data = a_data;
            return e;
        }
    }
}
