// Shared part of the TCP stand-ins (Smtp, SmsGateway): a TcpListener on 127.0.0.1 with a free
// port, serving each connection on its own thread until disposed.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tcp
{
    public abstract class LocalTcpServer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public int Port;

        protected LocalTcpServer()
        {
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
                    TcpClient _client = listener.AcceptTcpClient();
                    new Thread(() => session(_client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void session(TcpClient a_client)
        {
            try
            {
                using (a_client)
                    serve(a_client.GetStream());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Answers one connection.
        /// </summary>
        protected abstract void serve(NetworkStream a_stream);

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
