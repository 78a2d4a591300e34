/*
 * Gives Util's system site id as the default site.
 */
namespace lib.util
{
    public class SystemConfig
    {
        public static string getDefaultSite()
        {
            return Util.CO_SYSTEM_SITE;
        }
    }
}
