namespace lib.util
{
    /// <summary>
    /// The server's settings from its app settings.
    /// </summary>
    public class ConfigurationKeeper
    {
        public static readonly ConfigurationKeeper Instance = new ConfigurationKeeper();

        /// <summary>
        /// Whether the system log of the application is kept (app setting SystemLog.&lt;name&gt; = true).
        /// </summary>
        public bool isSystemLogEnabled(string a_app_name)
        {
            return "true" == Utility.GetAppSetting("SystemLog." + a_app_name);
        }
    }
}
