/*
 * Same fields as the data-feed args: status, header bytes, message size and remote endpoint, added
 * to the inherited data and connectionInfo.
 */
using System.Net;

namespace lib.streaming
{
    /// <summary>
    /// DataMessageSocketReaderからのイベント引数．引継ぎ項目はSocketReaderEventArgsから追加している．
    /// </summary>
    public class DataMessageSocketReaderEventArgs : SocketReaderEventArgs
    {
        /// <summary>
        /// DataMessageSocketReader sets Start on a message and SocketClosed on disconnect.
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
