/*
 * Reads an appSettings value by key; null when the key is absent.
 */
namespace lib.util
{
    public class Utility
    {
        public static string GetAppSetting(string a_key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[a_key];
        }
    }
}
