using lib.info;
using lib.security;

namespace lib.proxy
{
    /// <summary>
    /// The bridge base of the security service: each call that a bridge does not override answers nothing.
    /// </summary>
    public class SecurityServiceBridgeImpl
    {
        public virtual void checkValidSession(ClientSecuritySession a_sess)
        {
        }

        public virtual byte[] login(SecurityServiceBeforeLoginInfo a_login_info, string a_validation_token, byte[] a_encrypted_originating_ip)
        {
            return null;
        }

        public virtual SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang)
        {
            return null;
        }

        public virtual SecurityServiceBeforeLoginInfo getLoginInfo(string a_site, string a_workstation, string a_user, string a_lang, byte[] a_encrypted_originating_ip)
        {
            return null;
        }

        public virtual AppVersion getVersionInfo(string a_site)
        {
            return null;
        }
    }
}
