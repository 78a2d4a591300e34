namespace lib.service
{
    public class ServiceDefine
    {
        /// <summary>
        /// The ids of the servers that answer API messages.
        /// </summary>
        public class SERVER_ID
        {
            public const string SOCKET_STREAM_SVR = "SOCKET_STREAM_SVR";
        }
    }
}
