/*
 * Serializable per-user session state made of strings, which ThreadContext can hold for each
 * thread. getSite and getUsername return the stored site and username, which stay null until they
 * are assigned.
 */
using System;

namespace lib.security
{
    [Serializable]
    public class SecuritySession
    {
        public string sessionId;
        public string site;
        public string mUsername;
        public string mPassword;
        public string mClientAccId;
        public string mClientSession;
        public string mClientVersion;
        public string mClientAppKind;
        public string mClientIpAddress;
        public string mScreenClientVersion;

        public string getSite()
        {
            return site;
        }

        public string getUsername()
        {
            return mUsername;
        }
    }
}
