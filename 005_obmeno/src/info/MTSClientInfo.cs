/*
 * Reads the client's web addresses and feature switches from its appSettings through
 * lib.util.EnvInfo.getProp, each with a default, and looks up product rows by SQL key through
 * ClientInfo.CurrentDBEngine. Every setting here goes through MTSServerSetting.setting.
 * MTSClientInfo holds one static MTSCommonClientSetting and one MTSClientSetting, so those values
 * are read when MTSClientInfo is first used and kept from then on. The three product lookups share
 * product. It needs ClientInfo.CurrentDBEngine to be set beforehand, as GTSClientStartup.startup
 * does, and it throws instead of returning null when nothing matches.
 */
using System;
using System.Data;
using lib.data;
using lib.info;

namespace mts.info
{
    /// <summary>
    /// The web addresses of the product's web server that the client's views load; each from the
    /// client's appSettings (setting of the same name), defaulting to this machine.
    /// </summary>
    public class MTSServerSetting
    {
        /// <summary>
        /// These initializers run on each construction, so a new MTSServerSetting reads the
        /// settings again rather than sharing the static instance's values.
        /// </summary>
        public string UrlBaseWeb = setting("UrlBaseWeb", "http://127.0.0.1");
        public string UrlRTQuotes = setting("UrlRTQuotes", "/mts.web/RTQuotes.aspx");
        public string UrlRTQuotesAAStock = setting("UrlRTQuotesAAStock", "/mts.web/RTQuotes_AAStocks.aspx");
        public string UrlMELDAVIAChartSession = setting("UrlMELDAVIAChartSession", "http://127.0.0.1/mts.web/MeldaviaChartSession.aspx");
        public string UrlMELDAVIAChart = setting("UrlMELDAVIAChart", "http://127.0.0.1/mts.web/MeldaviaChart.aspx");

        /// <summary>
        /// This is the single reader that the settings in this file go through; the default is
        /// returned when the setting is absent.
        /// </summary>
        internal static string setting(string a_name, string a_default)
        {
            return lib.util.EnvInfo.getProp(a_name, a_default);
        }
    }

    public class MTSCommonClientSetting
    {
        public MTSServerSetting ServerSetting = new MTSServerSetting();
    }

    /// <summary>
    /// The features of the client's system, from its appSettings.
    /// </summary>
    public class MTSSystemFeature
    {
        public string UrlDelayQuote_eng = MTSServerSetting.setting("UrlDelayQuote_eng", "http://127.0.0.1/mts.web/DelayQuote.aspx?lang=eng");
        public string UrlDelayQuote_big5 = MTSServerSetting.setting("UrlDelayQuote_big5", "http://127.0.0.1/mts.web/DelayQuote.aspx?lang=big5");
        public string UrlDelayQuote_gb = MTSServerSetting.setting("UrlDelayQuote_gb", "http://127.0.0.1/mts.web/DelayQuote.aspx?lang=gb");
        public string UrlPelvodexFundPriceQuote = MTSServerSetting.setting("UrlPelvodexFundPriceQuote", "/mts.web/FundPriceQuote.aspx?");
        public string UrlFEPriceQuoteEng = MTSServerSetting.setting("UrlFEPriceQuoteEng", "http://127.0.0.1/mts.web/FEPriceQuote.aspx?lang=eng");
        public string UrlFEPriceQuoteBig5 = MTSServerSetting.setting("UrlFEPriceQuoteBig5", "http://127.0.0.1/mts.web/FEPriceQuote.aspx?lang=big5");
        public string UrlFEPriceQuoteGb = MTSServerSetting.setting("UrlFEPriceQuoteGb", "http://127.0.0.1/mts.web/FEPriceQuote.aspx?lang=gb");
        public string UrlOtherRTQuote = MTSServerSetting.setting("UrlOtherRTQuote", "http://127.0.0.1/mts.web/OtherRTQuote.aspx");
        /// <summary>
        /// Only the exact lower-case text "true" switches this on, so "True" or "1" leave it false.
        /// </summary>
        public bool EnableMeldaviaMarketData = MTSServerSetting.setting("EnableMeldaviaMarketData", "false") == "true";
        public bool EnableNewMeldaviaChartParam = MTSServerSetting.setting("EnableNewMeldaviaChartParam", "false") == "true";
    }

    public class MTSClientSetting
    {
        public MTSSystemFeature MTSSystemFeature = new MTSSystemFeature();
    }

    /// <summary>
    /// The client's settings, and its products read by SQL key through the client's engine.
    /// </summary>
    public class MTSClientInfo
    {
        /// <summary>
        /// Static initializers run once, so settings changed after the first use of MTSClientInfo
        /// are not seen through these instances.
        /// </summary>
        public static MTSCommonClientSetting CurrentCommonClientSetting = new MTSCommonClientSetting();
        public static MTSClientSetting CurrentClientSetting = new MTSClientSetting();

        public static MTSSystemFeature CurrentFeature
        {
            get { return CurrentClientSetting.MTSSystemFeature; }
        }

        public static string getUserDefaultExchangeCode()
        {
            // The default is an empty string, not null, so callers that test for null never see a
            // missing setting.
            return MTSServerSetting.setting("DefaultExchange", "");
        }

        public static string getStationOrderInputChannel()
        {
            return MTSServerSetting.setting("OrderInputChannel", "");
        }

        /// <summary>
        /// A shortcut "code#n" stands for the product code before the '#'.
        /// </summary>
        public static string getProductCodeFromShortcut(string a_exchange, string a_code)
        {
            // Only the first '#' counts: "0005#2" gives "0005" and "A#B#C" gives "A". A code
            // without '#' comes back unchanged, and a null code throws NullReferenceException
            // here.
            int _hash = a_code.IndexOf('#');
            return _hash < 0 ? a_code : a_code.Substring(0, _hash);
        }

        public static DataRow getProductById(string a_product_id)
        {
            // The null second name makes product send the single parameter product_id.
            return product("MTSClientInfo.GetProductById", "product_id", a_product_id, null, null);
        }

        public static DataRow getProductByCode(string a_exchange, string a_code)
        {
            return product("MTSClientInfo.GetProductByCode", "exchange_code", a_exchange, "product_code", a_code);
        }

        public static DataRow getFirstProductByCode(string a_code)
        {
            return product("MTSClientInfo.GetFirstProductByCode", "product_code", a_code, null, null);
        }

        /// <summary>
        /// The row must have a "name" column, or the indexer throws; a DBNull value gives an empty
        /// string.
        /// </summary>
        public static string getProductNameFromProductGroup(DataRow a_row)
        {
            return a_row["name"].ToString();
        }

        /// <summary>
        /// The product's row; a product that does not exist is an error.
        /// </summary>
        private static DataRow product(string a_sql_key, string a_name, string a_value, string a_name2, string a_value2)
        {
            // The parameter names must match those that the query under a_sql_key expects.
            ParameterRow _param = new ParameterRow();
            _param.add(a_name, a_value);
            // The second pair is added only when a second name is given, so the one-key lookups
            // send one parameter.
            if (a_name2 != null)
                _param.add(a_name2, a_value2);
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable(a_sql_key, _param);
            // The message names the value or values looked for, for example "=Product HK:0005"
            // when the exchange is "HK" and the code is "0005".
            if (_table.Rows.Count == 0)
                throw new lib.exception.AppException("Error.NotFound", "=Product " + a_value + (a_value2 == null ? "" : ":" + a_value2));
            // The row returned is the first row of a copy of the table, so it no longer belongs to
            // the engine's table. Any further matching rows are dropped.
            return _table.Copy().Rows[0];
        }
    }

    public class MTSInfo
    {
        /// <summary>
        /// A product code as the products keep it: trimmed and in upper case.
        /// </summary>
        public static string formatProductCode(string a_exchange, string a_code)
        {
            // Null becomes an empty string; " hk.0005 " gives "HK.0005". ToUpper follows the
            // current culture.
            return (a_code ?? "").Trim().ToUpper();
        }
    }
}
