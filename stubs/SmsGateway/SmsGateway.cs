// Stand-in for the SMS gateway that PelvodexSMSServer sends to: listens on 127.0.0.1 with a free
// port, keeps each request (fields separated by '|', ended by ETX) and answers it with the next
// gateway reference, ended by ETX.
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SmsGateway
{
    public class SmsGatewayListener : Tcp.LocalTcpServer
    {
        private int nextReference = 1000;
        public List<string[]> Requests = new List<string[]>();

        protected override void serve(NetworkStream a_stream)
        {
            MemoryStream _request = new MemoryStream();
            int _b;
            while ((_b = a_stream.ReadByte()) >= 0 && _b != 3)
                _request.WriteByte((byte)_b);
            string _reference;
            lock (Requests)
            {
                Requests.Add(Encoding.UTF8.GetString(_request.ToArray()).Split('|'));
                _reference = (nextReference++).ToString();
            }
            byte[] _reply = Encoding.UTF8.GetBytes(_reference + "|queued\u0003");
            a_stream.Write(_reply, 0, _reply.Length);
        }
    }
}
