using lib.security;

namespace lib.info
{
    /// <summary>
    /// The client's security session: its site and logged-on user.
    /// </summary>
    public class AppInfo
    {
        public static ClientSecuritySession CurrentSecuritySession = new ClientSecuritySession(null, lib.util.Util.CO_SYSTEM_SITE, null);
    }

    /// <summary>
    /// The names the process's services are registered under.
    /// </summary>
    public class ServiceNames
    {
        public const string SECURITY = "SecurityService";
        public const string DB_ENGINE = "DBEngine";
    }
}
