// Shared part of the HTTP stand-ins (Taltator, MtsWeb): an HttpListener on 127.0.0.1 with a free
// port, answering each request on its own thread until disposed.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Http
{
    public abstract class LocalHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; private set; }

        protected LocalHttpServer()
        {
            TcpListener _probe = new TcpListener(IPAddress.Loopback, 0);
            _probe.Start();
            int _port = ((IPEndPoint)_probe.LocalEndpoint).Port;
            _probe.Stop();
            Url = "http://127.0.0.1:" + _port;
            listener.Prefixes.Add(Url + "/");
        }

        /// <summary>
        /// Starts answering; a subclass calls it once it is set up.
        /// </summary>
        protected void start()
        {
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        private void serve()
        {
            try
            {
                while (listener.IsListening)
                    answer(listener.GetContext());
            }
            catch (Exception)
            {
            }
        }

        protected abstract void answer(HttpListenerContext a_context);

        public void Dispose()
        {
            listener.Close();
        }
    }
}
