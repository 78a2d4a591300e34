using System.Net.Sockets;

namespace lib.streaming
{
    /// <summary>
    /// What a SocketReader read from one socket: the bytes as read and the data made from them.
    /// </summary>
    public class SocketReaderInfo
    {
        public Socket socket;
        public string id;
        public byte[] header;
        public byte[] rawMessage;
        public object data;
    }
}
