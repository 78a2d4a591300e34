/*
 * Holds the system site id, which WatchDogHost.logMessage sends as the site parameter.
 */
namespace lib.info
{
    public class ServerConstants
    {
        public const string SiteIdSystem = "SYS";
    }
}
