using System.Configuration;

namespace lib.util
{
    /// <summary>
    /// The environment of the server: the API kinds of the server-set rows and the settings of
    /// its configuration file.
    /// </summary>
    public class EnvInfo
    {
        public const string NULL_API_VALUE = "socket.none";
        public const string DEFAULT_API_VALUE = "none";
        public const string STREAMING_API_SERVER_NAME = "socket.stream.server";
        public const string STREAMING_API_CLIENT_NAME = "socket.stream.client";
        public const string TCP_STRING_LV_API_NAME = "socket.tcp.string.lv";
        public const string TCP_SINGLE_LV_API_NAME = "socket.tcp.single.lv";
        public const string UDP_STRING_LV_API_NAME = "socket.udp.string.lv";
        public const string TCP_HEADER_BODY_API_NAME = "socket.tcp.header.body";
        public const string STREAM_SERVER_ID = "STREAM";

        /// <summary>
        /// The site of this server's own rows.
        /// </summary>
        public static string getHostServerId()
        {
            return Util.CO_SYSTEM_SITE;
        }

        public static string getProp(string a_name, string a_default)
        {
            return ConfigurationManager.AppSettings[a_name] ?? a_default;
        }
    }
}
