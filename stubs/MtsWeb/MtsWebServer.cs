// Stand-in for the product's web server that the client's price-feed views load from: an
// HttpListener on 127.0.0.1 with a free port. A probe page ("probe.aspx?action=…") issues a new
// token on every call, a POST to the chart session page (MeldaviaChartSession.aspx) gives a new
// session id, and any other page or POST answers as a vendor page that shows its own address.
// It keeps every request it answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace MtsWeb
{
    public class MtsWebServer : Http.LocalHttpServer
    {
        public class Request
        {
            public string Method;
            public string PathAndQuery;
            public string Body;
            public string Reply;
        }

        private int issued;

        public List<Request> Requests = new List<Request>();

        public MtsWebServer()
        {
            start();
        }

        protected override void answer(HttpListenerContext a_context)
        {
            HttpListenerRequest _request = a_context.Request;
            Request _seen = new Request { Method = _request.HttpMethod, PathAndQuery = _request.Url.PathAndQuery, Body = new StreamReader(_request.InputStream, Encoding.UTF8).ReadToEnd() };
            string _path = _request.Url.AbsolutePath;
            if (_path.EndsWith("/probe.aspx") && _request.QueryString["action"] != null)
                _seen.Reply = "TOKEN-" + _request.QueryString["action"] + "-" + Interlocked.Increment(ref issued);
            else if (_request.HttpMethod == "POST" && _path.EndsWith("/MeldaviaChartSession.aspx"))
                _seen.Reply = "SESSION-" + Interlocked.Increment(ref issued);
            else
                _seen.Reply = "<html><body>" + WebUtility.HtmlEncode(_seen.PathAndQuery) + "</body></html>";
            lock (Requests)
                Requests.Add(_seen);
            byte[] _data = Encoding.UTF8.GetBytes(_seen.Reply);
            a_context.Response.ContentType = _seen.Reply.StartsWith("<html>") ? "text/html" : "text/plain";
            a_context.Response.OutputStream.Write(_data, 0, _data.Length);
            a_context.Response.Close();
        }
    }
}
