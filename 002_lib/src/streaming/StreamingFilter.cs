using System;
using System.Collections;

namespace lib.streaming
{
    /// <summary>
    /// Chooses which messages of a streaming source reach one socket. The profiles name the
    /// service type, the site broadcast type ("broadcast type$site", an empty site meaning every
    /// site) and the filter id.
    /// </summary>
    [Serializable]
    public abstract class StreamingFilter
    {
        private Hashtable profiles = new Hashtable();
        private string socketId;

        public string primary_bc_service_name;
        public string primary_bc_host_name;
        public int primary_bc_remoting_port;

        public abstract bool filter(StreamingMessage a_obj);

        public object getProfile(string a_key)
        {
            return profiles[a_key];
        }

        public void setProfile(string a_key, object a_value)
        {
            profiles[a_key] = a_value;
        }

        public bool containsProfile(string a_key)
        {
            return profiles.ContainsKey(a_key);
        }

        public string getSocketId()
        {
            return socketId;
        }

        public void setSocketId(string a_socket_id)
        {
            socketId = a_socket_id;
        }

        /// <summary>
        /// The key of the messages this filter takes, built as a streaming source keys its
        /// messages: the service type alone for every site, else the service type, the site and
        /// the broadcast type.
        /// </summary>
        public IComparable getID()
        {
            object _service_type = getProfile("service type");
            string[] _parts = ((getProfile("site broadcast type") as string) ?? "$").Split('$');
            if (_parts.Length < 2 || _parts[1].Length == 0)
                return new IdxListKey(new object[] { _service_type });
            return new IdxListKey(new object[] { _service_type, _parts[1], _parts[0] });
        }
    }
}
