/*
 * Serializable session data that a client sends with a request. The constructor sets only the
 * token, site and client account id. The user, address, version and app kind fields stay null
 * until they are assigned.
 */
using System;

namespace lib.security
{
    /// <summary>
    /// The session a client presents with a request.
    /// </summary>
    [Serializable]
    public class ClientSecuritySession
    {
        public string sessionToken;
        public string site;
        public string mClientAccId;
        public string mUser;
        public string mClientIpAddress;
        public string mClientVersion;
        public string mClientAppKind;

        public ClientSecuritySession(string a_session_token, string a_site, string a_client_acc_id)
        {
            sessionToken = a_session_token;
            site = a_site;
            mClientAccId = a_client_acc_id;
        }
    }
}
