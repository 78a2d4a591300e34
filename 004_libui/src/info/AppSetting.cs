using lib.util;

namespace lib.info
{
    /// <summary>
    /// The client's browser settings, from its appSettings: the Chrome*HtmlUrl pages, the web
    /// view page of each function (WebViewUrl.&lt;function&gt;), and the product name of its database.
    /// </summary>
    public class AppSetting
    {
        public class DbHead
        {
            public string ProductName = EnvInfo.getProp("ProductName", "obmeno");
        }

        public string ChromeHtmlUrl = EnvInfo.getProp("ChromeHtmlUrl", "http://127.0.0.1/pricefeed/");
        public string ChromeLV1HtmlUrl = EnvInfo.getProp("ChromeLV1HtmlUrl", "http://127.0.0.1/pricefeed/lv1/");
        public string ChromeBSUSHtmlUrl = EnvInfo.getProp("ChromeBSUSHtmlUrl", "http://127.0.0.1/pricefeed/bsus/");
        public DbHead dbHead = new DbHead();

        public static readonly AppSetting Current = new AppSetting();

        public string getWebViewUrl(string a_function)
        {
            return EnvInfo.getProp("WebViewUrl." + a_function, "http://127.0.0.1/webview/" + a_function);
        }
    }
}
