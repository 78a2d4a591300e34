// Stand-in for an SMTP server: listens on 127.0.0.1 with a free port and keeps each message it
// receives (sender, recipients and the DATA text), for the mailers' runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Smtp
{
    /// <summary>
    /// Unlike a real SMTP server, which rejects unknown or out-of-order commands, this one answers
    /// 250 OK to any command it does not handle, accepts RCPT before MAIL and offers no extensions
    /// after EHLO; waitFor polls the list every 50 ms.
    /// </summary>
    public class SmtpMessage
    {
        public string From;
        public List<string> To = new List<string>();
        public string Data;
    }

    public class SmtpListener : Tcp.LocalTcpServer
    {
        public List<SmtpMessage> Messages = new List<SmtpMessage>();

        /// <summary>
        /// Waits until at least a_count messages have arrived or the timeout passes.
        /// </summary>
        public bool waitFor(int a_count, int a_timeout_ms)
        {
            DateTime _until = DateTime.Now.AddMilliseconds(a_timeout_ms);
            while (DateTime.Now < _until)
            {
                lock (Messages)
                {
                    if (Messages.Count >= a_count)
                        return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        protected override void serve(NetworkStream a_stream)
        {
            StreamReader _in = new StreamReader(a_stream, Encoding.ASCII);
            StreamWriter _out = new StreamWriter(a_stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            _out.WriteLine("220 localhost SMTP");
            SmtpMessage _message = new SmtpMessage();
            string _line;
            while ((_line = _in.ReadLine()) != null)
            {
                string _verb = _line.Length >= 4 ? _line.Substring(0, 4).ToUpperInvariant() : _line.ToUpperInvariant();
                if (_verb == "EHLO" || _verb == "HELO")
                    _out.WriteLine("250 localhost");
                else if (_verb == "MAIL")
                {
                    _message = new SmtpMessage { From = address(_line) };
                    _out.WriteLine("250 OK");
                }
                else if (_verb == "RCPT")
                {
                    _message.To.Add(address(_line));
                    _out.WriteLine("250 OK");
                }
                else if (_verb == "DATA")
                {
                    _out.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder _data = new StringBuilder();
                    while ((_line = _in.ReadLine()) != null && _line != ".")
                        _data.AppendLine(_line.StartsWith("..") ? _line.Substring(1) : _line);
                    _message.Data = _data.ToString();
                    lock (Messages)
                        Messages.Add(_message);
                    _out.WriteLine("250 OK");
                }
                else if (_verb == "QUIT")
                {
                    _out.WriteLine("221 Bye");
                    break;
                }
                else
                    _out.WriteLine("250 OK");
            }
        }

        private static string address(string a_line)
        {
            int _start = a_line.IndexOf('<');
            int _end = a_line.IndexOf('>');
            return _start >= 0 && _end > _start ? a_line.Substring(_start + 1, _end - _start - 1) : a_line.Substring(a_line.IndexOf(':') + 1).Trim();
        }
    }
}
