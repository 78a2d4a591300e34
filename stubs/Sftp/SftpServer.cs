// Stand-in for an SFTP server: serves a local folder on 127.0.0.1 with a free port; a client
// reaches it with SftpServer.connect(host, port) and lists, fetches and moves its files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Sftp
{
    public class SftpServer : IDisposable
    {
        private static Dictionary<int, SftpServer> servers = new Dictionary<int, SftpServer>();
        private TcpListener listener;
        public string Root;
        public int Port;

        public SftpServer(string a_root)
        {
            Root = Path.GetFullPath(a_root);
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            lock (servers)
                servers[Port] = this;
        }

        public static SftpServer connect(string a_host, int a_port)
        {
            SftpServer _server;
            lock (servers)
            {
                if ((a_host == "127.0.0.1" || a_host == "localhost") && servers.TryGetValue(a_port, out _server))
                    return _server;
            }
            throw new SocketException((int)SocketError.ConnectionRefused);
        }

        private string local(string a_remote)
        {
            return Path.Combine(Root, a_remote.TrimStart('/'));
        }

        /// <summary>
        /// The remote paths of the files that match the path, whose name may hold * and ?.
        /// </summary>
        public string[] list(string a_remote_pattern)
        {
            string _dir = Path.GetDirectoryName(local(a_remote_pattern));
            if (!Directory.Exists(_dir))
                return new string[0];
            List<string> _files = new List<string>();
            foreach (string _file in Directory.GetFiles(_dir, Path.GetFileName(a_remote_pattern)))
                _files.Add("/" + _file.Substring(Root.Length).TrimStart('/'));
            return _files.ToArray();
        }

        public void download(string a_remote, string a_local)
        {
            File.Copy(local(a_remote), a_local, true);
        }

        public void move(string a_remote, string a_remote_to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(local(a_remote_to)));
            File.Move(local(a_remote), local(a_remote_to));
        }

        public void Dispose()
        {
            lock (servers)
                servers.Remove(Port);
            listener.Stop();
        }
    }
}
