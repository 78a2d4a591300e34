// Stand-in for the SMS gateway that PelvodexSMSServer sends to: listens on 127.0.0.1 with a free
// port, keeps each request (fields separated by '|', ended by ETX) and answers it with the next
// gateway reference, ended by ETX.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmsGateway
{
    public class SmsGatewayListener : IDisposable
    {
        private TcpListener listener;
        private int nextReference = 1000;
        public List<string[]> Requests = new List<string[]>();
        public int Port;

        public SmsGatewayListener()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(acceptLoop) { IsBackground = true }.Start();
        }

        private void acceptLoop()
        {
            try
            {
                while (true)
                {
                    using (TcpClient _client = listener.AcceptTcpClient())
                    {
                        NetworkStream _stream = _client.GetStream();
                        MemoryStream _request = new MemoryStream();
                        int _b;
                        while ((_b = _stream.ReadByte()) >= 0 && _b != 3)
                            _request.WriteByte((byte)_b);
                        string _reference;
                        lock (Requests)
                        {
                            Requests.Add(Encoding.UTF8.GetString(_request.ToArray()).Split('|'));
                            _reference = (nextReference++).ToString();
                        }
                        byte[] _reply = Encoding.UTF8.GetBytes(_reference + "|queued\u0003");
                        _stream.Write(_reply, 0, _reply.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
