/*
 * Runs the client's price feed and chart views against an MtsWebServer on its own local URL. Each
 * test starts the main form with ClientTest.start, points the static server settings at the web
 * server, and inserts database rows with DataEngineTest.sql, deleting them again in finally
 * blocks. The checks read the address each ChromiumWebBrowser was sent to, found by browserOf.
 * They also cover calls between view and page: registered objects, executed scripts and downloads.
 * The chart test also covers the product mapping, the session request, the exchange and product
 * boxes and the product lookup.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using lib.ui.appform;
using lib.ui.control;
using lib.ui.form;
using mts.info;
using MtsWeb;
using obmeno.control;
using obmeno.control2;
using obmeno.ui;
using obmeno.ui.sp;
using Xunit;

namespace tests
{
    /// <summary>
    /// The client's browser views against the web server stand-in, opened from the main form.
    /// </summary>
    public class PriceFeedTest
    {
        /// <summary>
        /// Depth-first: returns the first ChromiumWebBrowser among the children and their
        /// descendants, or null when there is none.
        /// </summary>
        private static ChromiumWebBrowser browserOf(Control a_view)
        {
            foreach (Control child in a_view.Controls)
            {
                if (child is ChromiumWebBrowser)
                    return (ChromiumWebBrowser)child;
                ChromiumWebBrowser found = browserOf(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void waitFor(Func<bool> a_condition)
        {
            // Up to 100 rounds of 20 ms (about two seconds), pumping messages so UI-thread events
            // can run. It returns without failing and leaves the failure to the next assert.
            for (int i = 0; i < 100 && !a_condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void priceFeedLoadsTheVendorPageWithItsTokenAndTalksWithThePage()
        {
            try
            {
                using (MtsWebServer web = new MtsWebServer())
                {
                    UIMainForm main = ClientTest.start();
                    // The setting is static and set before the function opens, so the view builds
                    // its address from web.Url.
                    MTSClientInfo.CurrentCommonClientSetting.ServerSetting.UrlBaseWeb = web.Url;
                    MTSClientInfo.CurrentFeature.EnableMeldaviaMarketData = true;
                    // The access row for user CLIENT and AASTOCK supplies the login id and
                    // password that the view encrypts into its token.
                    DataEngineTest.sql("insert into price_quote_access (cacc_user_code, iv_code, login_id, password) values ('CLIENT', 'AASTOCK', 'aa-user', 'aa-pwd')");

                    UIFunctionForm form = main.startFunction("MTS.PriceFeedAAStock");
                    ViewPriceFeedAAStockHTML5 view = (ViewPriceFeedAAStockHTML5)form.view;
                    ChromiumWebBrowser page = browserOf(view);
                    const string key = "AES_KEY_PLACEHOLDER";
                    // The token is the server's reply to the view's token request on this path;
                    // Single fails unless the view asked exactly once.
                    string token = web.Requests.Single(r => r.PathAndQuery == "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken").Reply;
                    // Expected token: the server token, the encrypted login id, the encrypted
                    // password and the encrypted language "eng", joined with "#####". The whole
                    // string is then encrypted again with the same key and URL-escaped in the
                    // address.
                    string gtsToken = view.AESEncrypt(token + "#####" + view.AESEncrypt("aa-user", key) + "#####" + view.AESEncrypt("aa-pwd", key) + "#####" + view.AESEncrypt("eng", key), key);
                    Assert.Equal(web.Url + "/mts.web/RTQuotes_AAStocks.aspx?site=" + lib.util.Util.CO_SYSTEM_SITE + "&iv=AASTOCK&GTSToken=" + Uri.EscapeDataString(gtsToken), page.Address);

                    string received = null;
                    view.CommandProcessed += (s, e) => received = e.command;
                    // The page calls processCommand on the object registered as "external"; after
                    // the message pump the view raises CommandProcessed with the same text.
                    page.invokeRegistered("external", "processCommand", "BUY|HKEX|00005");
                    waitFor(() => received != null);
                    Assert.Equal("BUY|HKEX|00005", received);

                    view.SetProductToPriceFeed("HKEX", "00700");
                    // Only the product code reaches the page script, as ChangeStock('00700'); the
                    // exchange does not.
                    Assert.Contains("ChangeStock('00700');", page.getExecutedScripts());
                    form.Close();

                    UIFunctionForm webPage = main.startFunction("MTS.WebPage");
                    // The web page function opens a fixed address that does not depend on web.Url.
                    Assert.Equal("https://www.trading-portal.example/zh/indexAction", browserOf(webPage.view).Address);
                    webPage.Close();
                }
            }
            finally
            {
                DataEngineTest.sql("delete from price_quote_access where cacc_user_code = 'CLIENT' and iv_code = 'AASTOCK'");
            }
        }

        /// <summary>
        /// The quote views' logins: DZHI's delayed-quote fallback by SQL key, the user's access row, the user's remarks, and the default addresses.
        /// </summary>
        [Fact]
        public void quoteViewsLogInFromAccessRowsRemarksAndDefaults()
        {
            using (MtsWebServer web = new MtsWebServer())
            {
                UIMainForm main = ClientTest.start();
                MTSClientInfo.CurrentCommonClientSetting.ServerSetting.UrlBaseWeb = web.Url;
                string quotes = web.Url + "/mts.web/RTQuotes.aspx?site=" + lib.util.Util.CO_SYSTEM_SITE;
                // The AYERSQUOTES row adds broker, parameter and page URL. The remark gives the
                // ETNET login id, which has no access row.
                DataEngineTest.sql("insert into price_quote_access (cacc_user_code, iv_code, login_id, password, iv_broker_code, iv_param, rt_quote_page_url) values ('CLIENT', 'AYERSQUOTES', 'ay-user', 'ay-pwd', 'BRK', 'P1', 'http://127.0.0.1/ayers')");
                DataEngineTest.sql("insert into user_remark (user_code, remark_key, remark_value) values ('CLIENT', 'ETNET_RTQUOTE_USER', 'et-user')");
                try
                {
                    Assert.StartsWith(quotes + "&iv=MELDAVIA&loginurl=http%3A%2F%2F127.0.0.1%2Fmts.web%2FMeldaviaQuoteLogin.aspx&GTSToken=", open(main, "MTS.PriceFeedDZHI").Address);
                    Assert.StartsWith(quotes + "&iv=AYERSQUOTES&loginurl=http%3A%2F%2F127.0.0.1%2Fayers&GTSToken=", open(main, "MTS.PriceFeedPelvodex").Address);

                    UIFunctionForm form = main.startFunction("MTS.PriceFeedETNet");
                    ViewPriceFeedETNetHTML5 etnet = (ViewPriceFeedETNetHTML5)form.view;
                    const string key = "AES_PASSPHRASE_PLACEHOLDER";
                    // The last matching request is used, because the views opened before also
                    // asked for tokens.
                    string token = web.Requests.Last(r => r.PathAndQuery.EndsWith("probe.aspx?action=PelvodexQuoteGetToken")).Reply;
                    // ETNET takes its login id from the remark and encrypts an empty password as
                    // "".
                    Assert.Equal(quotes + "&iv=ETNET&GTSToken=" + Uri.EscapeDataString(etnet.AESEncrypt(token + "#####" + etnet.AESEncrypt("et-user", key) + "#####" + etnet.AESEncrypt("", key) + "#####" + etnet.AESEncrypt("eng", key), key)), browserOf(etnet).Address);
                    form.Close();

                    Assert.Equal("http://127.0.0.1/mts.web/DelayQuote.aspx?lang=eng", open(main, "MTS.PriceFeedDelayed").Address);
                    // The fund view's address lies under web.Url and starts its query with
                    // "?&site=".
                    Assert.StartsWith(web.Url + "/mts.web/FundPriceQuote.aspx?&site=", open(main, "MTS.PriceFeedPelvodexFund").Address);
                }
                finally
                {
                    DataEngineTest.sql("delete from price_quote_access where cacc_user_code = 'CLIENT' and iv_code = 'AYERSQUOTES'");
                    DataEngineTest.sql("delete from user_remark where user_code = 'CLIENT' and remark_key = 'ETNET_RTQUOTE_USER'");
                }
            }
        }

        /// <summary>
        /// The browser of the function's view, which is closed again.
        /// </summary>
        private static ChromiumWebBrowser open(UIMainForm a_main, string a_func_code)
        {
            // Callers read the browser's Address after the form has been closed here.
            UIFunctionForm form = a_main.startFunction(a_func_code);
            ChromiumWebBrowser page = browserOf(form.view);
            form.Close();
            return page;
        }

        [Fact]
        public void meldaviaChartMapsItsProductGetsASessionAndLoadsTheChart()
        {
            try
            {
                using (MtsWebServer web = new MtsWebServer())
                {
                    UIMainForm main = ClientTest.start();
                    MTSServerSetting server = MTSClientInfo.CurrentCommonClientSetting.ServerSetting;
                    // Both the session and the chart page point at the web server, which answers
                    // the session request.
                    server.UrlMELDAVIAChartSession = web.Url + "/mts.web/MeldaviaChartSession.aspx";
                    server.UrlMELDAVIAChart = web.Url + "/mts.web/MeldaviaChart.aspx";
                    // The mapping row maps exchange HKF and group HSI to HKFE and HSI. The
                    // exchange and product rows feed the boxes below, where OLDZ5 has status E and
                    // HSIZ6 has status A.
                    DataEngineTest.sql("insert into product_group_mapping (mapping_code, exchange_code, product_group, mapping_exchange, mapping_product_group) values ('MELDAVIA', 'HKF', 'HSI', 'HKFE', 'HSI')");
                    DataEngineTest.sql("insert into exchange (exchange_code, name) values ('HKF', 'Futures'), ('HKEX', 'Stocks')");
                    DataEngineTest.sql("insert into product (product_id, exchange_code, product_code, name, status) values ('HKF:HSIZ6', 'HKF', 'HSIZ6', 'Hang Seng Dec', 'A'), ('HKF:OLDZ5', 'HKF', 'OLDZ5', 'Expired', 'E')");

                    PriceFeedMELDAVIA2 feed = new PriceFeedMELDAVIA2();
                    feed.initMapping();
                    // HKF maps to HKFE through the inserted row, and the product id HSIZ6 is kept
                    // as it is.
                    feed.setExchangeProduct("HKF", "HSIZ6");
                    Assert.Equal("HKFE", feed.mappingExchange);
                    Assert.Equal("HSIZ6", feed.mappingProductID);
                    // BMD with 0FCPO gives exchange BD and product FCPO, with the leading 0 gone.
                    feed.setExchangeProduct("BMD", "0FCPO");
                    Assert.Equal("BD", feed.mappingExchange);
                    Assert.Equal("FCPO", feed.mappingProductID);

                    feed.setExchangeProduct("HKF", "HSIZ6");
                    // getChartUrl posts ex, symbol and type=0 to the session URL. It builds the
                    // chart URL with pid = site + "_CLIENT" and RHSID = the session reply.
                    string url = feed.getChartUrl();
                    MtsWebServer.Request session = web.Requests.Last();
                    Assert.Equal("POST", session.Method);
                    Assert.Contains("&ex=HKFE&symbol=HSIZ6&type=0", session.Body);
                    Assert.Equal(server.UrlMELDAVIAChart + "?pid=" + lib.util.Util.CO_SYSTEM_SITE + "_CLIENT&RHSID=" + session.Reply, url);

                    // reloadChart opens the chart view as the last MDI child; its browser's
                    // address carries an RHSID starting with "SESSION-".
                    feed.reloadChart();
                    ViewMELDAVIAChart2 chart = (ViewMELDAVIAChart2)main.MdiChildren.Cast<UIFunctionForm>().Last().view;
                    ChromiumWebBrowser page = browserOf(chart);
                    Assert.StartsWith(server.UrlMELDAVIAChart + "?pid=" + lib.util.Util.CO_SYSTEM_SITE + "_CLIENT&RHSID=SESSION-", page.Address);

                    // The exchange box lists the exchanges; the product box takes an active product of its exchange only.
                    TextBoxExchange exchange = ClientTest.find<TextBoxExchange>(chart, "txtExchange");
                    // Two rows come from the two inserted exchanges, and index 0 is HKEX.
                    Assert.Equal(2, ((DataTable)exchange.DataSource).Rows.Count);
                    exchange.SelectedIndex = 0;
                    Assert.Equal("HKEX", exchange.Text);
                    TextBoxProduct product = ClientTest.find<TextBoxProduct>(chart, "txtStock");
                    product.exchangeCode = "HKF";
                    // A label is supplied so that validation has somewhere to write the product
                    // name.
                    product.labelName = new Label();
                    // " hsiz6 " is trimmed and upper-cased to HSIZ6 and accepted. The expired
                    // OLDZ5 and the unknown NOSUCH cancel validation and leave the box invalid.
                    CancelEventArgs validating = validate(product, " hsiz6 ");
                    Assert.False(validating.Cancel);
                    Assert.Equal("HSIZ6", product.Text);
                    Assert.Equal("Hang Seng Dec", product.labelName.Text);
                    Assert.True(product.isValidProduct());
                    Assert.True(validate(product, "OLDZ5").Cancel);
                    Assert.False(product.isValidProduct());
                    Assert.True(validate(product, "NOSUCH").Cancel);

                    // The product lookup is a view of its own: its grid reads again on F5.
                    using (ViewLookupProduct lookup = new ViewLookupProduct(false))
                    {
                        lookup.Show();
                        UIGrid grid = lookup.Controls.OfType<UIGrid>().Single();
                        // OnKeyDown is not public, so reflection calls it with F5, which makes the
                        // grid read again.
                        typeof(UIGrid).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.F5) });
                    }

                    // A download goes into the working folder under a name that cannot leave it.
                    string saved = page.download(new DownloadItem { SuggestedFileName = "../chart/data.csv" }, Encoding.UTF8.GetBytes("HSIZ6,24000"));
                    try
                    {
                        Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), ".._chart_data.csv"), saved);
                        Assert.Equal("HSIZ6,24000", File.ReadAllText(saved));
                    }
                    finally
                    {
                        File.Delete(saved);
                    }
                }
            }
            finally
            {
                // Each delete removes exactly the rows this test inserted, even when an assert
                // failed earlier.
                DataEngineTest.sql("delete from product_group_mapping where mapping_code = 'MELDAVIA' and exchange_code = 'HKF' and product_group = 'HSI'");
                DataEngineTest.sql("delete from exchange where exchange_code in ('HKF', 'HKEX')");
                DataEngineTest.sql("delete from product where product_id in ('HKF:HSIZ6', 'HKF:OLDZ5')");
            }
        }

        private static CancelEventArgs validate(TextBoxProduct a_box, string a_text)
        {
            a_box.Text = a_text;
            CancelEventArgs e = new CancelEventArgs();
            // OnValidating is not public. Calling it by reflection runs the box's validation on
            // the given args, and the caller reads Cancel from them.
            typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a_box, new object[] { e });
            return e;
        }
    }
}
