using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using lib.info;
using lib.ui;
using lib.ui.appform;
using lib.ui.form;
using obmeno.ui;
using Xunit;

namespace tests
{
    /// <summary>
    /// The WebView2 views take their page and start their browser when they load; the browser runtime does not exist on Linux, so its start fails here.
    /// </summary>
    public class WebViewTest
    {
        private static object call(object a_view, string a_method, params object[] a_args)
        {
            for (Type type = a_view.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(a_method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method.Invoke(a_view, a_args);
            }
            throw new MissingMethodException(a_method);
        }

        private static object field(object a_view, string a_name)
        {
            return a_view.GetType().GetField(a_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_view);
        }

        /// <summary>
        /// Keeps the failure that an async view method hands to its context.
        /// </summary>
        private class FailureCapture : System.Threading.SynchronizationContext
        {
            public Exception failed;

            public override void Post(System.Threading.SendOrPostCallback a_callback, object a_state)
            {
                try
                {
                    a_callback(a_state);
                }
                catch (Exception e)
                {
                    failed = e;
                }
            }
        }

        [Fact]
        public void webViewsTakeTheirPageAndStartTheirBrowserOnLoadWhichFailsHere()
        {
            ClientTest.start();
            DataEngineTest.sql("insert into function_setup (function_type, client_setting) values ('SP_HYBRID_PRICEFEED', 'http://127.0.0.1:9/pricefeed/')");
            try
            {
                pagesAndBrowsers();
            }
            finally
            {
                DataEngineTest.sql("delete from function_setup where function_type = 'SP_HYBRID_PRICEFEED'");
                DataEngineTest.sql("delete from redis_parameter where param_key = 'WEBVIEW_PRICE_FEED_PORT'");
            }
        }

        private static void pagesAndBrowsers()
        {

            // The views are made by the main form's factory but not shown: painting the control fails on Linux too.
            ViewPriceFeedLv1 lv1 = (ViewPriceFeedLv1)UIFormFactory.instantiateForm("MTS.PriceFeedLv1");
            Assert.Equal(AppSetting.Current.ChromeLV1HtmlUrl, call(lv1, "getPriceFeedUrl"));
            Assert.Equal("http://127.0.0.1:9/pricefeed/", call(lv1, "getBaseWebUrl"));

            ViewPriceFeedOtherChrome other = (ViewPriceFeedOtherChrome)UIFormFactory.instantiateForm("MTS.PriceFeedOtherChrome");
            Assert.Equal(AppSetting.Current.ChromeHtmlUrl, call(other, "getPriceFeedUrl"));
            DataEngineTest.sql("insert into redis_parameter (param_key, param_value) values ('WEBVIEW_PRICE_FEED_PORT', '8443')");
            Assert.Equal(AppSetting.Current.ChromeLV1HtmlUrl, call(other, "getPriceFeedUrl"));

            Task start = (Task)call(lv1, "initializeWebView", field(lv1, "webView"), field(lv1, "pnl_InstallComponent"));
            Assert.Throws<AggregateException>(() => start.Wait(10000));

            // Loading the view starts its browser, whose start fails here.
            FailureCapture capture = new FailureCapture();
            System.Threading.SynchronizationContext test = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(capture);
            try
            {
                call(lv1, "OnLoad", EventArgs.Empty);
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(test);
            }
            Assert.IsType<DllNotFoundException>(capture.failed);

            ViewCompanyAnnounceWebView announce = (ViewCompanyAnnounceWebView)UIFormFactory.instantiateForm("MTS.CompanyAnnounce");
            ViewWebViewBrowser browser = (ViewWebViewBrowser)field(announce, "webViewBrowser");
            Assert.Equal(obmeno.ClientSpFunctionType.SP_COMPANY_ANNOUNCE_NEW, browser.FunctionPrefixName);
            Assert.StartsWith("http://127.0.0.1/webview/", browser.getWebVew().Source.ToString());
            // The browser view shows inside the announcement view; its control is kept hidden, as painting it fails under Mono.
            browser.getWebVew().Visible = false;
            using (UIFunctionForm window = new UIFunctionForm(announce))
            {
                window.Show();
                Assert.True(browser.Visible);
            }
        }
    }
}
