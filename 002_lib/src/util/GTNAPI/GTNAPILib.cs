/*
 * Static helpers for a remote HTTP API. getTALTATORToken sends a key and secret as request headers
 * in a GET and returns the raw JSON reply. The other four methods serialize a small string
 * dictionary to JSON, POST it to a fixed path appended to the given base URL with a Bearer token
 * header, and return the UTF-8 response body. Each logs through Log.Error and returns null when a
 * WebException is caught. getTALTATORToken also swallows any other exception, while the POST
 * helpers let other exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;


namespace lib.util.GTNAPI
{
    public class GTNAPILib
    {
        /// <summary>
        /// Returns the body only when it is non-empty; an empty reply falls through to the same
        /// null as a failure, so callers cannot tell the two apart.
        /// </summary>
        public static string getTALTATORToken(string a_key, string a_secret, string a_url)
        {
            WebClient req;
            HttpWebResponse res;
            // 遠端系統需要透過TLS 1.1或 TLS 1.2才可連線(通訊函式庫預設為TLS 1.0)
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // The SecurityProtocol assignment above is process-wide: it affects every later
            // ServicePointManager connection, not only this WebClient.
            req = new WebClient();

            try
            {
                // Credentials travel as the custom headers access_token_id and
                // access_token_secret; DownloadString then issues a GET to a_url with them.
                req.Headers.Add("access_token_id", a_key);
                req.Headers.Add("access_token_secret", a_secret);
                //Method 呼叫方式
                string res_json = req.DownloadString(a_url);

                // The JSON text is returned as is, without parsing.
                if (res_json.Length > 0)
                {
                    #region 回傳格式
                    //{
                    //  "status_code": "0",
                    //  "status_desc": "Success",
                    //  "data": {
                    //    "token": "<token>",
                    //    "expired_at": "2023-09-26 15:04:08"
                    //  }
                    //}
                    #endregion

                    return res_json;
                }
            }
            catch (WebException we)
            {
                // An HTTP error status from DownloadString arrives here as a WebException; its
                // message, type and inner exception are logged together.
                string concatenatedMessage = "WebException: " + we.Message + Environment.NewLine +
                                              "Exception Type: " + we.GetType() + Environment.NewLine +
                                              "Inner Exception: " + we.InnerException;

                Log.Error(concatenatedMessage);
            }
            catch (Exception ex)
            {
                Log.Error("Exception: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Posts the ticket code taken from the row's serial_no to /api/blacklist_api and returns
        /// the response text, or null after a WebException.
        /// </summary>
        public static string getTaltatorIsBlacklist(string a_token, DataRow a_row, string a_url)
        {
            string token = a_token;

            string url = a_url;

            try
            {
                string responseBody;

                string productSerialNumberOri = a_row["serial_no"].ToString() ?? "";
                // The ticket code is the second ':'-separated part, e.g. "A:123:X" gives "123". A
                // serial_no with no ':' (including DBNull, which becomes "") leaves one element,
                // so [1] throws IndexOutOfRangeException, which is not a WebException and leaves
                // this method.
                string ticketName = productSerialNumberOri.Split(':')[1];
                string isExist;

                // "A:" yields an empty code and forces is_exist to "N"; otherwise the value comes
                // from DataRowLib.getOptValue on the serial_no_exist column with "Y" as its last
                // argument.
                if (ticketName.Length > 0)
                {
                    isExist = DataRowLib.getOptValue(a_row, "serial_no_exist", "Y");
                }
                else
                {
                    isExist = "N";
                }

                Console.WriteLine("票券代號: " + ticketName + ", 序號是否為空: " + isExist);

                // Newtonsoft writes this as one flat object, e.g.
                // {"product_serial_no":"123","is_exist":"Y","is_ticketname_recorded":"Y"}; the
                // last key is always "Y".
                var settings = new Dictionary<string, string>
                {
                    { "product_serial_no", ticketName },
                    { "is_exist", isExist },
                    { "is_ticketname_recorded", "Y" }
                };

                // 將Dictionary<string, string>轉換為JSON字符串
                string jsonSettings = Newtonsoft.Json.JsonConvert.SerializeObject(settings);

                // 請求網址
                string requestUri = url + "/api/blacklist_api";

                // url and the path are joined by plain concatenation, so a base ending in '/'
                // produces '//api/...'.
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(requestUri);

                // This expects the bare token string, not the JSON returned by getTALTATORToken.
                // The caller has to extract data.token first.
                httpRequest.Headers.Add("Authorization", "Bearer " + token); //Token

                //Method 呼叫方式
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";

                // The JSON goes out as UTF-8 to match the ContentType, and the using block closes
                // the request stream before GetResponse is called.
                Byte[] bs = Encoding.UTF8.GetBytes(jsonSettings);
                using (Stream reqStream = httpRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }

                // HttpWebRequest.GetResponse throws WebException for 4xx and 5xx statuses, so
                // those replies end in the catch and return null rather than an error body.
                HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();

                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    responseBody = reader.ReadToEnd();
                }

                return responseBody;

            }
            // 捕获 WebException 异常  
            catch (WebException ex)
            {
                // Only the base URL, exception type and stack trace are logged; the exception
                // message and any server reply are not.
                Log.Error("API request failed: " + url);
                Log.Error(ex.GetType() + " " + ex.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// Same request flow as getTaltatorIsBlacklist, but sends only the ticket code, under the
        /// upper-case key PRODUCT_SERIAL_NO, to /api/doubt_api.
        /// </summary>
        public static string getTaltatorIsDoubt(string a_token, DataRow a_row, string a_url)
        {
            string token = a_token;

            string url = a_url;

            try
            {
                string responseBody;

                string productSerialNumberOri = a_row["serial_no"].ToString() ?? "";
                // Same split rule: serial_no needs at least one ':', or IndexOutOfRangeException
                // reaches the caller.
                string ticketName = productSerialNumberOri.Split(':')[1];

                var settings = new Dictionary<string, string>
                {
                    { "PRODUCT_SERIAL_NO", ticketName }
                };

                // 將Dictionary<string, string>轉換為JSON字符串
                string jsonSettings = Newtonsoft.Json.JsonConvert.SerializeObject(settings);

                // 請求網址
                string requestUri = url + "/api/doubt_api";

                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(requestUri);

                httpRequest.Headers.Add("Authorization", "Bearer " + token); //Token

                //Method 呼叫方式
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";

                Byte[] bs = Encoding.UTF8.GetBytes(jsonSettings);
                using (Stream reqStream = httpRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }

                HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();

                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    responseBody = reader.ReadToEnd();
                }

                return responseBody;

            }
            // 捕获 WebException 异常  
            catch (WebException ex)
            {
                Log.Error("API request failed: " + url);
                Log.Error(ex.GetType() + " " + ex.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// Sends serial_no, uid and check_status unchanged to /api/update_doubt_list_status; it
        /// takes no DataRow and does no splitting.
        /// </summary>
        public static string updateDoubtListCheckStatus(string a_token, string a_url, string serial_no, string uid, string check_status)
        {

            string token = a_token;

            string url = a_url;

            try
            {
                string responseBody;



                // A null argument is serialized by Newtonsoft as a JSON null under its key rather
                // than being left out.
                var settings = new Dictionary<string, string>
                {
                    { "serial_no", serial_no },
                    { "uid", uid },
                    { "check_status", check_status },
                };



                // 將Dictionary<string, string>轉換為JSON字符串
                string jsonSettings = Newtonsoft.Json.JsonConvert.SerializeObject(settings);

                // 請求網址
                string requestUri = url + "/api/update_doubt_list_status";

                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(requestUri);

                httpRequest.Headers.Add("Authorization", "Bearer " + token); //Token

                //Method 呼叫方式
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";

                Byte[] bs = Encoding.UTF8.GetBytes(jsonSettings);
                using (Stream reqStream = httpRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }

                HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();

                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    responseBody = reader.ReadToEnd();
                }

                return responseBody;

            }
            // 捕获 WebException 异常  
            catch (WebException ex)
            {
                Log.Error("API request failed: " + url);
                Log.Error(ex.GetType() + " " + ex.StackTrace);
            }

            return null;
        }


        /// <summary>
        /// Posts {"dji_id": dji_id} to /api/get_doubt_data_pc and returns the raw response text, or
        /// null after a WebException.
        /// </summary>
        public static string getDoubtDetail(string a_token, string a_url, string dji_id)
        {
            string token = a_token;

            string url = a_url;

            try
            {
                string responseBody;

                var settings = new Dictionary<string, string>
                {
                    { "dji_id", dji_id }
                };

                // 將Dictionary<string, string>轉換為JSON字符串
                string jsonSettings = Newtonsoft.Json.JsonConvert.SerializeObject(settings);

                // 請求網址
                string requestUri = url + "/api/get_doubt_data_pc";

                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(requestUri);

                httpRequest.Headers.Add("Authorization", "Bearer " + token); //Token

                //Method 呼叫方式
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";

                Byte[] bs = Encoding.UTF8.GetBytes(jsonSettings);
                using (Stream reqStream = httpRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }

                // A non-success status throws here and goes to the catch below, so a non-null
                // return always comes from a success response.
                HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse();

                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    responseBody = reader.ReadToEnd();
                }

                return responseBody;

            }
            // 捕获 WebException 异常  
            catch (WebException ex)
            {
                Log.Error("API request failed: " + url);
                Log.Error(ex.GetType() + " " + ex.StackTrace);
            }

            return null;
        }
    }
}
