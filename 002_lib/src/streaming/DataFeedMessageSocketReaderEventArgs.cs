/*
 * Extends SocketReaderEventArgs with a status, raw header bytes, a message size and a remote
 * endpoint; data and connectionInfo are inherited.
 */
using System.Net;

namespace lib.streaming
{
    /// <summary>
    /// DataFeedMessageSocketReaderからのイベント引数．引継ぎ項目はSocketReaderEventArgsから追加している．
    /// </summary>
    public class DataFeedMessageSocketReaderEventArgs : SocketReaderEventArgs
    {
        /// <summary>
        /// The shown readers set Start for a message and SocketClosed on disconnect.
        /// </summary>
        public enum Status
        {
            Start,
            HeaderReceived,
            DataReceived,
            SocketClosed
        }

        public int messageSize;

        public byte[] header;

        public Status status;

        public System.Net.EndPoint remoteEP;
    }
}
