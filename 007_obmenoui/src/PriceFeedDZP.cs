/*
 * Hosts web price-quote pages inside embedded Chromium views, and builds chart URLs for a MELDAVIA
 * chart session. PriceFeedMELDAVIA2 holds one exchange and product pair and translates it through
 * a product-group table that initMapping loads, or through a small fallback dictionary. It posts
 * the translated pair to a session URL and puts the returned session id into the chart URL. The
 * parameterless constructors of the three views set up CEF, load a quote page and register a
 * bridge object under "external", whose processCommand only stores the command in a single slot. A
 * background thread polls that slot every 50 ms and runs the command on the UI thread through
 * base.processCommand.
 */
using lib.ui.form;
using lib.ui.appform;
using lib.ui;
using lib.util;
using lib.service;
using lib.info;
using lib.data;
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Net;
using System.Windows.Forms;
using mts.info;
using System.Data.SqlTypes;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Threading;
using CefSharp;
using CefSharp.WinForms;

namespace obmeno.ui
{
    /// <summary>
    /// Keeps the exchange and product chosen through setExchangeProduct, and turns them into the
    /// codes the chart service expects.
    /// </summary>
    public class PriceFeedMELDAVIA2
    {
        /// <summary>
        /// Both fields must be set through setExchangeProduct before the mapping properties are
        /// read, because those properties call Substring on product_id.
        /// </summary>
        string exchange = null;
        string product_id = null;

        /// <summary>
        /// Keyed "exchange_code:product_group"; for example, exchange "X" with product "ABC24"
        /// looks up "X:ABC".
        /// </summary>
        Dictionary<string, DataRow> productGrpMapping = new Dictionary<string, DataRow>();
        /// <summary>
        /// Used only to add a number from 1 to 99 to the end of RHSID, because the upper bound of
        /// Next is exclusive.
        /// </summary>
        Random rnd = new Random();

        //! product/exchange code mapping
        public string mappingExchange
        {
            get
            {
                // The product group is product_id without its last two characters, so a product_id
                // shorter than two characters throws here.
                string prod_grp = product_id.Substring(0, product_id.Length - 2);

                if(productGrpMapping.ContainsKey(exchange + ":" + prod_grp))
                {
                    DataRow r = productGrpMapping[exchange + ":" + prod_grp];
                    return r["mapping_exchange"].ToString();
                }
                else
                {
                    // Used only when no group row matches, so a matching row always wins over
                    // codeDict.
                    if (codeDict.ContainsKey(exchange))
                        return codeDict[exchange];
                    return exchange;
                }
            }
        }

        public string mappingProductID
        {
            get
            {
                // With a row present, the group part is replaced and the last two characters are
                // kept: product "ABC24" with mapped group "XYZ" gives "XYZ24".
                string prod_grp = product_id.Substring(0, product_id.Length - 2);
                
                if (productGrpMapping.ContainsKey(exchange + ":" + prod_grp))
                {
                    DataRow r = productGrpMapping[exchange + ":" + prod_grp];
                    return Library.toString(r["mapping_product_group"]) + product_id.Substring(product_id.Length - 2, 2);
                }
                else
                {
                    // Without a row, only one leading '0' is removed: "0700" becomes "700", and
                    // "00700" becomes "0700".
                    return ((!Library.isEmpty(product_id))&&(product_id[0] == '0')) ? product_id.Substring(1) : product_id;
                }
            }
        }

        //! initialize product code mapping
        public void initMapping()
        {
            // Fills the lookup from the stored procedure for mapping code "MELDAVIA". Rows that
            // share a key overwrite earlier ones, and the dictionary is not cleared, so calling
            // this again merges the new rows into the old.
            IDBEngine dbEngine = (IDBEngine)ObjectRepository.getServerService(ServiceNames.DB_ENGINE);
            ParameterRow parRow = new ParameterRow();
            parRow.addParameter("mapping_code", "MELDAVIA");
            DataTable tbl = dbEngine.retrieveTable("PatsOrderRouter.GetProductGroupMapping", parRow);
            foreach (DataRow row in tbl.Rows)
            {
                productGrpMapping[row["exchange_code"] + ":" + row["product_group"]] = row;
            }
        }

        public void debugOut(object a_msg, params object[] a_param)
        {
            Library.debugOut(this, a_msg, a_param);
        }

        //! Set exchange/product_id
        public void setExchangeProduct(string a_exchange, string a_product_id)
        {
            exchange = a_exchange;
            product_id = a_product_id;
        }

        //! Get Chart URL
        public string getChartUrl()
        {
            // Works in two steps: it asks the session endpoint for an id using a locally made
            // RHSID, then builds the chart URL around that returned id.
            MTSCommonClientSetting client = MTSClientInfo.CurrentCommonClientSetting;
            string url_session = client.ServerSetting.UrlMELDAVIAChartSession;
            string url_chart = client.ServerSetting.UrlMELDAVIAChart;
            ISecurityService service = (ISecurityService)ObjectRepository.getServerService(ServiceNames.SECURITY);
            IDictionary remarks = service.getUserRemarks();

            // The user id is the site and the logon user joined by an underscore.
            string pid = AppInfo.CurrentSecuritySession.site + "_" + ClientInfo.CurrentLogonUser;

            // A millisecond timestamp in the format "yyyy-MM-dd:HH:mm:ss:fff", followed directly
            // by the random number with no separator.
            string RHSID = DateTime.Now.ToString("yyyy-MM-dd:HH:mm:ss:fff") + rnd.Next(1,100);

            string SessionID = getSessionID(url_session, pid, RHSID);

            // The RHSID query value here is the session id returned by the server, not the RHSID
            // generated above.
            string full_url = string.Format(url_chart + "?pid={0}&RHSID={1}", pid, SessionID);

            return full_url;
        }

        public void reloadChart()
        {
            // Opens the chart function form and hands it the current exchange and product, so
            // setExchangeProduct should be called first.
            UIFunctionForm form = UIMainForm.activeMainForm.startFunction("MTS.PriceFeedMELDAVIAChart");
            sp.IChart chart_view = (sp.IChart)form.view;

            chart_view.setExchangeProduct(exchange, product_id);
            chart_view.loadChart();
        }

        /// <summary>
        /// Sends a synchronous form-encoded POST and returns the whole response body, read to its
        /// end, as the session id. Network errors are not caught here.
        /// </summary>
        private string getSessionID(string a_url, string a_pid, string a_RHSID)
        {
            WebRequest objWebRequest = WebRequest.Create(a_url);
            objWebRequest.Method = "POST";
            objWebRequest.ContentType = "application/x-www-form-urlencoded";

            Stream objStream = objWebRequest.GetRequestStream();

            // mappingExchange and mappingProductID are recomputed each time they are read. The
            // values go into the body without URL encoding.
            string parameter = string.Format("pid={0}&RHSID={1}&ex={2}&symbol={3}&type=0", a_pid, a_RHSID, mappingExchange, mappingProductID);
            // The feature flag, or the mapped exchange "BD", switches to the ctrCd form. For
            // example, mapped product "XYZ24" on "BD" gives ctrCd=XYZ24.BD with infTy=0.
            if (MTSClientInfo.CurrentFeature.EnableNewMeldaviaChartParam)
            {
                parameter = string.Format("pid={0}&RHSID={1}&ex={2}&ctrCd={3}&infTy=0", a_pid, a_RHSID, mappingExchange, mappingProductID + "." + mappingExchange);
            }
            else if (mappingExchange == "BD")
            {
                parameter = string.Format("pid={0}&RHSID={1}&ex={2}&ctrCd={3}&infTy=0", a_pid, a_RHSID, mappingExchange, mappingProductID + "." + mappingExchange);
            }

            // The body is encoded as ASCII, so any non-ASCII character in a code becomes '?'.
            byte[] byteArray = Encoding.ASCII.GetBytes(parameter);
            objStream.Write(byteArray, 0, byteArray.Length);

            // The request stream is closed before GetResponse so that the request is sent with the
            // full body.
            objStream.Close();

            StreamReader objStreamReader = new StreamReader(objWebRequest.GetResponse().GetResponseStream());

            string strData = objStreamReader.ReadToEnd();

            return strData;
        }


        /// <summary>
        /// Fallback exchange translation, for example "BMD" to "BD", which then also selects the
        /// ctrCd parameter form in getSessionID.
        /// </summary>
        Dictionary<string, string> codeDict = new Dictionary<string,string>() { { "HKF", "HKFE" }, {"BMD", "BD"} };
    }

    /// <summary>
    /// Quote view whose page URL depends on the client language. Page commands reach it through
    /// ViewFEPriceFeedHTML5WVClass.
    /// </summary>
    [ComVisible(true)]
    public class ViewFEPriceFeedHTML5 : obmeno.ui.ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        private ChromiumWebBrowser CBrowser;
        private string l_rt_url;
        private Thread pc;
        private control.OrderInputFormFactory orderInputViewFactory = new obmeno.control.OrderInputFormFactory();
        /// <summary>
        /// A single command slot; "DONE" means empty. A new command written before the poller picks
        /// up the old one replaces it.
        /// </summary>
        private string command_this = "DONE";
        /// <summary>
        /// Set while a queued command is waiting or running on the UI thread.
        /// </summary>
        private bool quotingPriceToOrder = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// a_size is "width,height"; for example, "800,600" gives init(800, 600). This constructor
        /// creates no browser and starts no polling thread.
        /// </summary>
        public ViewFEPriceFeedHTML5(string a_size)
        {
            InitializeComponent();

            base.init(Library.toInt(a_size.Split(',')[0]), Library.toInt(a_size.Split(',')[1]));
        }

        public ViewFEPriceFeedHTML5()
        {
            InitializeComponent();

            base.init(610, 390);

            // The static flag is shared with the other views, so the AnyCPU resolver is subscribed
            // only once per process.
            if (!ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // CEF can be initialized only once per process, so later views reuse the runtime
                // already started.
                if (!Cef.IsInitialized)
                {
                    CefSettings cSettings = new CefSettings();
                    Cef.Initialize(cSettings, true, null);
                }

                // Created with an empty address; the real page is loaded further down through
                // Load.
                CBrowser = new ChromiumWebBrowser(""){ Dock = DockStyle.Fill };
                CefSharpSettings.WcfEnabled = true;
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // Legacy binding exposes the bridge to page script under the name "external", so
                // the page can call processCommand without binding it first.
                CBrowser.JavascriptObjectRepository.Register("external", new ViewFEPriceFeedHTML5WVClass(this), false, BindingOptions.DefaultBinder);
                tableLayoutPanel.Controls.Add(CBrowser);

                // "big5" and "gb" choose their own URLs; any other language value falls back to
                // the English URL.
                if (ClientInfo.CurrentLanguage == "big5")
                {
                    l_rt_url = MTSClientInfo.CurrentFeature.UrlFEPriceQuoteBig5;
                }
                else if (ClientInfo.CurrentLanguage == "gb")
                {
                    l_rt_url = MTSClientInfo.CurrentFeature.UrlFEPriceQuoteGb;
                }
                else
                {
                    l_rt_url =MTSClientInfo.CurrentFeature.UrlFEPriceQuoteEng;
                }
                debugOut("on load url = " + l_rt_url);
                
                CBrowser.Load(l_rt_url);
            }
            catch(Exception e)
            {
                // Setup failures are only logged. The view stays without a page, but the polling
                // thread below still starts.
                debugOut("exception {0}",e.Message);
            }
            pc = new Thread(processCommandCron);
            pc.Start();
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
            Library.debugOut(this, a_msg, a_param);
        }

        /// <summary>
        /// pc.IsAlive is true for the running thread itself, so the loop lasts until BeforeExit
        /// aborts it. A 50 ms pass can queue another BeginInvoke before the UI runs the first one;
        /// Interlocked.Exchange lets only the first invocation take the command, and the others see
        /// "DONE" and skip.
        /// </summary>
        public void processCommandCron()
        {
            while (pc.IsAlive)
            {
                if (command_this != "DONE")
                {
                    quotingPriceToOrder = true;
                    this.BeginInvoke(new MethodInvoker(()=>
                    {
                        string a_command = Interlocked.Exchange(ref command_this, "DONE");
                        if (a_command != "DONE") base.processCommand(a_command);
                        quotingPriceToOrder = false;
                    }));
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Called from the bridge on a CEF thread. It only stores the command; running it is left
        /// to processCommandCron.
        /// </summary>
        public void updateCommand(string a_command)
        {
            command_this = a_command;
        }
        


        /// <summary>
        /// Stops the polling loop, which otherwise never ends by itself.
        /// </summary>
        private void ViewFEPriceFeedHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container before base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single-cell table that fills the view, hosts the browser, and hooks BeforeExit
        /// to stop the poller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.SizeChanged += new System.EventHandler(this.tableLayoutPanel_SizeChanged);
            // 
            // ViewFEPriceFeedHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewFEPriceFeedHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewFEPriceFeedHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Object registered as "external" for page script. It forwards each call into the view's
    /// single command slot.
    /// </summary>
    public class ViewFEPriceFeedHTML5WVClass
    {
        private ViewFEPriceFeedHTML5 me;
        public ViewFEPriceFeedHTML5WVClass(ViewFEPriceFeedHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }

    /// <summary>
    /// Fund quote view. Before loading its page it fetches a token and passes it in the query
    /// string.
    /// </summary>
    [ComVisible(true)]
    public class ViewPelvodexFundPriceFeedHTML5 : obmeno.ui.ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        private ChromiumWebBrowser CBrowser;
        private Thread pc;
        private control.OrderInputFormFactory orderInputViewFactory = new obmeno.control.OrderInputFormFactory();
        private string command_this = "DONE";
        private bool quotingPriceToOrder = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// a_size is "width,height"; this constructor sets only the size, with no browser and no
        /// poller.
        /// </summary>
        public ViewPelvodexFundPriceFeedHTML5(string a_size)
        {
            InitializeComponent();

            base.init(Library.toInt(a_size.Split(',')[0]), Library.toInt(a_size.Split(',')[1]));
        }

        public ViewPelvodexFundPriceFeedHTML5()
        {
            InitializeComponent();

            base.init(610, 390);

            if (!ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                if (!Cef.IsInitialized)
                {
                    CefSettings cSettings = new CefSettings();
                    Cef.Initialize(cSettings, true, null);
                }

                CBrowser = new ChromiumWebBrowser("") { Dock = DockStyle.Fill };
                CefSharpSettings.WcfEnabled = true;
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                CBrowser.JavascriptObjectRepository.Register("external", new ViewPelvodexFundPriceFeedWVClass(this), false, BindingOptions.DefaultBinder);
                tableLayoutPanel.Controls.Add(CBrowser);


                // A synchronous GET on the constructor's thread. If it fails, the catch below logs
                // the error and no page is loaded.
                string path = "/mts.web/Web2/app/probe.aspx?action=getInvestPlusToken";
                string full_url = base.getBaseWebUrl() + path;
                var webRequest = (HttpWebRequest)WebRequest.Create(full_url);
                var sToken = new StreamReader(webRequest.GetResponse().GetResponseStream()).ReadToEnd();

                string urlBase = base.getBaseWebUrl() + MTSClientInfo.CurrentFeature.UrlPelvodexFundPriceQuote;
                // Parameters are added with "&", so the configured quote URL has to contain its
                // own "?" already.
                string l_rt_url = string.Format("{0}&site={1}&language={2}&token={3}", urlBase, AppInfo.CurrentSecuritySession.site, ClientInfo.CurrentLanguage, sToken);
                // Only the base URL is logged, so the token stays out of the log.
                debugOut("on load url = " + urlBase);

                CBrowser.Load(l_rt_url);
            }
            catch (Exception e)
            {
                debugOut("exception {0}", e.Message);
            }
            pc = new Thread(processCommandCron);
            pc.Start();
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
            Library.debugOut(this, a_msg, a_param);
        }

        /// <summary>
        /// Same polling scheme as the FE view: Interlocked.Exchange lets only one queued UI
        /// invocation run a given command.
        /// </summary>
        public void processCommandCron()
        {
            while (pc.IsAlive)
            {
                if (command_this != "DONE")
                {
                    quotingPriceToOrder = true;
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        string a_command = Interlocked.Exchange(ref command_this, "DONE");
                        if (a_command != "DONE") base.processCommand(a_command);
                        quotingPriceToOrder = false;
                    }));
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Called from the page bridge; a newer command overwrites one not yet taken.
        /// </summary>
        public void updateCommand(string a_command)
        {
            command_this = a_command;
        }

        /// <summary>
        /// Aborts the polling thread when the view is about to exit.
        /// </summary>
        private void ViewPelvodexFundPriceFeedHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container, then the base view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Single-cell layout hosting the browser, with BeforeExit wired to stop the poller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.SizeChanged += new System.EventHandler(this.tableLayoutPanel_SizeChanged);
            // 
            // ViewPelvodexFundPriceFeedHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPelvodexFundPriceFeedHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPelvodexFundPriceFeedHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Bridge exposed to the fund page as "external"; it only stores the command in the view.
    /// </summary>
    public class ViewPelvodexFundPriceFeedWVClass
    {
        private ViewPelvodexFundPriceFeedHTML5 me;
        public ViewPelvodexFundPriceFeedWVClass(ViewPelvodexFundPriceFeedHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }

    /// <summary>
    /// Quote view whose page receives a token and login values that are encrypted together into one
    /// GTSToken query value.
    /// </summary>
    [ComVisible(true)]
    public class ViewPriceFeedAAStockHTML5 : obmeno.ui.ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        private ChromiumWebBrowser CBrowser;
        private Thread pc;

        /// <summary>
        /// Gives sEncrypt a 32-byte key (256 / 8).
        /// </summary>
        private const int keysize = 256;
        /// <summary>
        /// Fixed IV bytes for sEncrypt, taken from an ASCII string.
        /// </summary>
        static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

        private control.OrderInputFormFactory orderInputViewFactory = new obmeno.control.OrderInputFormFactory();
        private string command_this = "DONE";
        private bool quotingPriceToOrder = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// a_size is "width,height"; no browser or poller is created here.
        /// </summary>
        public ViewPriceFeedAAStockHTML5(string a_size)
        {
            InitializeComponent();

            base.init(Library.toInt(a_size.Split(',')[0]), Library.toInt(a_size.Split(',')[1]));
        }

        public ViewPriceFeedAAStockHTML5()
        {
            InitializeComponent();

            base.init(610, 390);

            if (!ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                if (!Cef.IsInitialized)
                {
                    CefSettings cSettings = new CefSettings();
                    Cef.Initialize(cSettings, true, null);
                }

                // The initial address is replaced by the full URL loaded at the end of the
                // constructor.
                CBrowser = new ChromiumWebBrowser("/mts.web/RTQuotes_AAStocks_HKFrame_Delay.aspx") { Dock = DockStyle.Fill };
                CefSharpSettings.WcfEnabled = true;
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                CBrowser.JavascriptObjectRepository.Register("external", new ProcessComdClass(this), false, BindingOptions.DefaultBinder);
                tableLayoutPanel.Controls.Add(CBrowser);

                MTSCommonClientSetting client = MTSClientInfo.CurrentCommonClientSetting;
                string l_rt_url = client.ServerSetting.UrlRTQuotesAAStock;
                if ( AppInfo.CurrentSecuritySession.site == "CALLELIX")
                {
                    l_rt_url = "/mts.web/RTQuotes_AAStocks_HKFrame_Delay.aspx";//special case to restore url if client is CALLELIX
                }

                // This setting is process-wide and applies to every later ServicePointManager
                // connection, not just the token request.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

                string path = "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
                string full_url = base.getBaseWebUrl() + path;
                var webRequest = (HttpWebRequest)WebRequest.Create(full_url);
                // The token is read synchronously and becomes the first field of the login
                // parameter.
                var sToken = new StreamReader(webRequest.GetResponse().GetResponseStream()).ReadToEnd();

                ISecurityService service = (ISecurityService)ObjectRepository.getServerService(ServiceNames.SECURITY);
                IDictionary remarks = service.getUserRemarks();

                string login_param = "";
                string login_user = "";
                string login_password = "";
                string login_lang = "";

                // dynamic MDDC quote
                if (MTSClientInfo.CurrentFeature.EnableMeldaviaMarketData)
                {
                    DataTable tbl = new DataTable();

                    ParameterRow parRow = new ParameterRow();
                    parRow.addParameter("cacc_user_code", ClientInfo.CurrentLogonUser);
                    if (Library.isEmpty(""))
                    {
                        parRow.addNullParameter("cacc_user_type");
                    }
                    else
                    {
                        parRow.addParameter("cacc_user_type", "");
                    }
                    tbl = ClientInfo.CurrentDBEngine.retrieveTable("MeldaviaMktData.GetPriceQuoteAccess", parRow);

                    DataRow aa_row = null;
                    foreach (DataRow row in tbl.Rows)
                    {
                        if (row["iv_code"].ToString() == "AASTOCK")
                        {
                            aa_row = row;
                            break;
                        }
                    }
                    if (aa_row != null)
                    {
                        login_user = AESEncrypt(Library.toString(aa_row["login_id"]), "AES_KEY_PLACEHOLDER");
                        login_password = AESEncrypt(Library.toString(aa_row["password"]), "AES_KEY_PLACEHOLDER");
                    }
                }

                // AESEncrypt of an empty string still returns 24 Base64 characters (one padded
                // block), so this fallback to user remarks runs only when no row was used, not
                // when a row holds empty values.
                if (login_user == "" && login_password == "")
                {
                    login_user = AESEncrypt(Library.toString(remarks["AASTOCK_RTQUOTE_USER"]), "AES_KEY_PLACEHOLDER");
                    login_password = AESEncrypt(Library.toString(remarks["AASTOCK_RTQUOTE_PWD"]), "AES_KEY_PLACEHOLDER");
                }
                login_lang = AESEncrypt(ClientInfo.CurrentLanguage, "AES_KEY_PLACEHOLDER");
                // The four encrypted fields are joined with "#####", encrypted again as one
                // string, and then URI-escaped because Base64 can contain '+', '/' and '='.
                login_param = sToken + "#####" + login_user + "#####" + login_password + "#####" + login_lang;
                login_param = Uri.EscapeDataString(AESEncrypt(login_param, "AES_KEY_PLACEHOLDER"));

                // The configured path gets site, iv and GTSToken appended, then the base web URL
                // is put in front of it.
                l_rt_url = l_rt_url + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=AASTOCK&GTSToken=" + login_param;

                string full_url2 = base.getBaseWebUrl() + l_rt_url;
                // login_param is masked before logging.
                debugOut("on load url = " + full_url2.Replace(login_param, "****"));

                CBrowser.Load(full_url2);

            }
            catch (Exception e)
            {
                debugOut("exception {0}", e.Message);
            }
            pc = new Thread(processCommandCron);
            pc.Start();
        }

        /// <summary>
        /// Polls every 50 ms; the swap in the UI callback lets only one invocation run each
        /// command.
        /// </summary>
        public void processCommandCron()
        {
            while (pc.IsAlive)
            {
                if (command_this != "DONE")
                {
                    quotingPriceToOrder = true;
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        string a_command = Interlocked.Exchange(ref command_this, "DONE");
                        if (a_command != "DONE") base.processCommand(a_command);
                        quotingPriceToOrder = false;
                    }));
                }
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Called from ProcessComdClass on a CEF thread; it only stores the command.
        /// </summary>
        public void updateCommand(string a_command)
        {
            command_this = a_command;
        }
        /// <summary>
        /// Derives a 32-byte key from passPhrase with PasswordDeriveBytes and no salt, then
        /// encrypts with Rijndael in CBC mode. CreateEncryptor needs the IV to match the block
        /// size, which is 16 bytes by default.
        /// </summary>
        public string sEncrypt(string plainText, string passPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            var password = new PasswordDeriveBytes(passPhrase, null);
            var keyBytes = password.GetBytes(keysize / 8);
            using (var symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;

                using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                using (var memoryStream = new MemoryStream())
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // FlushFinalBlock writes the padded last block; without it the ciphertext in
                    // the MemoryStream would be incomplete.
                    cryptoStream.FlushFinalBlock();
                    byte[] cipherTextBytes = memoryStream.ToArray();

                    return Convert.ToBase64String(cipherTextBytes);
                }
            }
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
            Library.debugOut(this, a_msg, a_param);
        }

        /// <summary>
        /// Ends the polling thread when the view exits.
        /// </summary>
        private void ViewPriceFeedAAStockHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets up AES-128 in CBC mode with PKCS7 padding. The key is 16 bytes from PBKDF2 with
        /// 65536 iterations, and the derivation runs again on every call. The constructor calls
        /// AESEncrypt four times on every path: two login fields, the language, and the joined
        /// string.
        /// </summary>
        private static ICryptoTransform GetCryptoTransform(AesCryptoServiceProvider csp, bool encrypting, string key)
        {
            csp.Mode = CipherMode.CBC;
            csp.Padding = PaddingMode.PKCS7;

            var salt = "SALT_PLACEHOLDER";
            var IV = "IV_PLACEHOLDER16";

            var spec = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(salt), 65536);
            // 128 / 8 = 16 key bytes, so the key size is set to AES-128.
            var bytes = spec.GetBytes(128 / 8); //get bytes

            csp.IV = Encoding.UTF8.GetBytes(IV);
            csp.Key = bytes;

            if (encrypting)
            {
                return csp.CreateEncryptor();
            }
            return csp.CreateDecryptor();
        }

        /// <summary>
        /// Encrypts the UTF-8 bytes in one final block and returns Base64. For example, a 5-byte
        /// input pads to 16 bytes and gives 24 characters.
        /// </summary>
        public string AESEncrypt(string raw, string key)
        {
            using (var csp = new AesCryptoServiceProvider())
            {
                var ct = GetCryptoTransform(csp, true, key);
                byte[] rawBytes = Encoding.UTF8.GetBytes(raw);
                byte[] finalBytes = ct.TransformFinalBlock(rawBytes, 0, rawBytes.Length);

                string s = Convert.ToBase64String(finalBytes);  

                return s;
            }
        }

        public override void SetProductToPriceFeed(string a_exchange, string a_product_code)
        {
            // Product changes are ignored until the browser exists, and while a page command is
            // queued or running.
            if (CBrowser != null && !quotingPriceToOrder)
            {
                // Backslashes are escaped before quotes so that the backslash added for a quote is
                // not doubled: O'X becomes O\'X inside the single-quoted script literal.
                string safe_code = (a_product_code ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                string js = "ChangeStock('" + safe_code + "');";
                CBrowser.ExecuteScriptAsync(js);
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Single-cell layout that hosts the browser; BeforeExit is wired to stop the poller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.SizeChanged += new System.EventHandler(this.tableLayoutPanel_SizeChanged);
            // 
            // ViewPriceFeedAAStockHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPriceFeedAAStockHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedAAStockHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

    /// <summary>
    /// Bridge exposed to the AAStock page as "external"; each call only updates the view's command
    /// slot.
    /// </summary>
    public class ProcessComdClass
    {
        private ViewPriceFeedAAStockHTML5 me;
        public ProcessComdClass(ViewPriceFeedAAStockHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }
}
