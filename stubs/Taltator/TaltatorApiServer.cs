// Stand-in for the ticket-checking REST server that GTNAPILib calls: an HttpListener on
// 127.0.0.1. It issues a token for the key and secret it was made with, and answers the
// blacklist and doubt calls from the serial numbers it was given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Taltator
{
    /// <summary>
    /// Any GET, whatever its path, is checked only against the key and secret headers and returns
    /// the one token fixed for this server's life; every other method needs that token as a Bearer
    /// header, takes the serial from the first of four body fields present, and an update with
    /// check_status Y drops the serial from the doubt list.
    /// </summary>
    public class TaltatorApiServer : Http.LocalHttpServer
    {
        private readonly string key;
        private readonly string secret;
        private readonly string token = Guid.NewGuid().ToString("N");
        private readonly HashSet<string> blacklist;
        private readonly HashSet<string> doubtList;

        public TaltatorApiServer(string a_key, string a_secret, IEnumerable<string> a_blacklist, IEnumerable<string> a_doubt_list)
        {
            key = a_key;
            secret = a_secret;
            blacklist = new HashSet<string>(a_blacklist);
            doubtList = new HashSet<string>(a_doubt_list);
            start();
        }

        protected override void answer(HttpListenerContext a_context)
        {
            HttpListenerRequest _request = a_context.Request;
            int _status = 200;
            object _reply;
            if (_request.HttpMethod == "GET")
            {
                if (_request.Headers["access_token_id"] == key && _request.Headers["access_token_secret"] == secret)
                    _reply = new { status_code = "0", status_desc = "Success", data = new { token = token, expired_at = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") } };
                else
                {
                    _status = 401;
                    _reply = new { status_code = "401", status_desc = "Invalid key" };
                }
            }
            else if (_request.Headers["Authorization"] != "Bearer " + token)
            {
                _status = 401;
                _reply = new { status_code = "401", status_desc = "Invalid token" };
            }
            else
            {
                JObject _body = JObject.Parse(new StreamReader(_request.InputStream, Encoding.UTF8).ReadToEnd());
                string _serial = (string)(_body["product_serial_no"] ?? _body["PRODUCT_SERIAL_NO"] ?? _body["serial_no"] ?? _body["dji_id"]);
                switch (_request.Url.AbsolutePath)
                {
                    case "/api/blacklist_api":
                        _reply = new { status_code = "0", status_desc = "Success", data = new { product_serial_no = _serial, is_exist = (string)_body["is_exist"], is_blacklist = blacklist.Contains(_serial) ? "Y" : "N" } };
                        break;
                    case "/api/doubt_api":
                    case "/api/get_doubt_data_pc":
                        _reply = new { status_code = "0", status_desc = "Success", data = new { product_serial_no = _serial, is_doubt = doubtList.Contains(_serial) ? "Y" : "N" } };
                        break;
                    case "/api/update_doubt_list_status":
                        if ((string)_body["check_status"] == "Y")
                            doubtList.Remove(_serial);
                        _reply = new { status_code = "0", status_desc = "Success", data = new { serial_no = _serial, uid = (string)_body["uid"], check_status = (string)_body["check_status"] } };
                        break;
                    default:
                        _status = 404;
                        _reply = new { status_code = "404", status_desc = "Not found" };
                        break;
                }
            }
            byte[] _data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_reply));
            a_context.Response.StatusCode = _status;
            a_context.Response.ContentType = "application/json";
            a_context.Response.OutputStream.Write(_data, 0, _data.Length);
            a_context.Response.Close();
        }
    }
}
