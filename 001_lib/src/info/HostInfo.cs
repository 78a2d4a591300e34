using System.Data;

namespace lib.info
{
    /// <summary>
    /// A connection host's row, as read for the client's language.
    /// </summary>
    public class HostInfo
    {
        public string language;
        public string hostKey;
        public DataRow row;

        public HostInfo(string a_language, string a_host_key, DataRow a_row)
        {
            language = a_language;
            hostKey = a_host_key;
            row = a_row;
        }
    }
}
