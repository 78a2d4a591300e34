/*
 * Chart view that hosts an embedded Chromium browser, with an exchange combo and a product box for
 * picking the instrument. loadChart resolves the typed product, including shortcuts, and passes
 * the exchange and product to the PriceFeedMELDAVIA2 instance; the URL it returns is loaded into
 * the browser. The chart loads from the Search button, from Enter or a modified, validated product
 * box, and from restored settings. Changing the exchange clears the product box and copies the
 * exchange into txtStock.exchangeCode. Settings are saved as XML holding the two codes.
 */
using System;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using obmeno.ui2.ui;

namespace obmeno.ui.sp
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ViewMELDAVIAChart2 : lib.ui.form.UIFunctionFormView, IChart
    {
        /// <summary>
        /// Assigned only when the constructor's try block reaches it. An exception there is only
        /// logged, and the view is still built.
        /// </summary>
        ChromiumWebBrowser CBrowser;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button1;
        protected obmeno.control2.TextBoxProduct txtStock;
        private control2.TextBoxExchange txtExchange;
        /// <summary>
        /// Holds the selected exchange and product and builds the chart URL from them. Its mapping
        /// is set up in the constructor.
        /// </summary>
        private PriceFeedMELDAVIA2 feed = new PriceFeedMELDAVIA2();
        public ViewMELDAVIAChart2()
        {
            InitializeComponent();
            // A shared flag ensures the AnyCpu resolver is subscribed only once across all
            // instances of these views.
            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                // Check out the following documentation for more details: https://github.com/cefsharp/CefSharp/wiki/Trouble-Shooting#all-cpu-architecture-issues
                // This only works for the Nuget AnyCpu build and won't resolve .Net architecure issues
                CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // CEF is initialised once per process, and later views reuse it.
                if (!CefSharp.Cef.IsInitialized)
                {
                    CefSettings settings = new CefSettings();
                    CefSharp.Cef.Initialize(settings);
                }
                // The browser fills the outer table next to the input row and starts on the feed's
                // login page.
                CBrowser = new ChromiumWebBrowser("http://chart-feed.example/q_/login")
                {
                    Dock = DockStyle.Fill,
                };
                // Lets pages bind objects registered in the JavascriptObjectRepository without an
                // explicit bind call.
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // Downloads go through DownloadHandler into the working directory.
                CBrowser.DownloadHandler = new DownloadHandler();
                tableLayoutPanel.Controls.Add(CBrowser);
                feed.initMapping();
            }
            catch (Exception ex)
            {
                debugOut("exception {0}", ex.Message);
            }
        }
        public override void initializeUI()
        {
            base.initializeUI();
            // The exchange combo is initialised first, so any default exchange is in its Text
            // before it is copied into txtStock.
            txtExchange.initializeUI();
            txtStock.lookupExchangeKey = this.txtExchange.lookupKey;
            txtStock.exchangeCode = this.txtExchange.Text;
            this.tbExit.Visible = false;
        }
        void debugOut(Object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut(this, a_msg, a_param);
        }
        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }
        private void button1_Click(object sender, EventArgs e)
        {
            this.loadChart();
        }

        private void txtStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                loadChart();
            }
        }
        public void loadChart()
        {
            try
            {
                // Both codes are required. If either is empty, nothing loads, but the finally
                // block still refocuses the product box.
                if (!lib.util.Library.isEmpty(txtStock.Text) && !lib.util.Library.isEmpty(txtExchange.Text))
                {
                    string exchangeCode = txtExchange.Text;
                    string productCode = mts.info.MTSInfo.formatProductCode(exchangeCode, txtStock.Text);
                    // The formatted code is mapped through the shortcut table and formatted again.
                    // The result is the product code sent to the feed.
                    string compoundProduct = mts.info.MTSInfo.formatProductCode(exchangeCode, mts.info.MTSClientInfo.getProductCodeFromShortcut(exchangeCode, productCode));
                    var row = mts.info.MTSClientInfo.getProductByCode(exchangeCode, compoundProduct);
                    setExchangeProduct(txtExchange.Text, compoundProduct);
                }

            }
            catch (Exception ex)
            {
                lib.util.ClientLib.errHandle(this, ex);
            }
            finally
            {
                //select input text to fast enter new stock
                this.txtStock.SelectAll();
                // Runs even after an error, so the user can type the next code at once.
                lib.util.ClientLib.setFocus(this, this.txtStock);
            }
        }
        /// <summary>
        /// Called by showLookup before it writes the code. If setting Value raises ValueChanged,
        /// that handler's clearText runs first and does not wipe the picked code.
        /// </summary>
        private void txtStock_LookupValueChanging(object sender, lib.ui.events.LookupValueChangingEventArgs e)
        {
            // get exchange from product selected.
            txtStock.exchangeCode = e.selectedRow["exchange_code"].ToString();
            this.txtExchange.Value = txtStock.exchangeCode; //update exchange text-box
        }
        protected void setupExchangeInfo(string a_exchange)
        {
            txtStock.exchangeCode = a_exchange;
        }
        /// <summary>
        /// The feed is updated first, and the product text is filled only when empty. The URL is
        /// read after the exchange is set up.
        /// </summary>
        public void setExchangeProduct(string a_exchg, string a_product)
        {
            feed.setExchangeProduct(a_exchg, a_product);
            if(lib.util.Library.isEmpty(this.txtStock.Text))
            {
                this.txtStock.Text = a_product;
            }
            this.txtExchange.Text = a_exchg;
            this.setupExchangeInfo(a_exchg);
            string url = feed.getChartUrl();
            // assign the good url here!
            CBrowser.Load(url);
        }

        private void txtStock_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtStock_Validated(object sender, EventArgs e)
        {
            // Reloads only when the product text was edited.
            if(this.txtStock.isValueModified())
            {
                this.loadChart();
            }
        }

        /// <summary>
        /// An exchange change clears any product resolved for the old exchange.
        /// </summary>
        private void txtExchange_LookupValueChanged(object sender, lib.ui.events.LookupValueChangedEventArgs e)
        {
            string exchangeCode = txtExchange.Text;
            txtStock.clearText();
            setupExchangeInfo(exchangeCode);
        }
        private void txtExchange_ValueChanged(object sender, EventArgs e)
        {
            string exchangeCode = txtExchange.Text;
            txtStock.clearText();
            setupExchangeInfo(exchangeCode);
        }
        /// <summary>
        /// Clears first so the old label and valid id are reset. The chart is not loaded here.
        /// </summary>
        public void setChartInput(string a_exchg, string a_product)
        {
            txtStock.clearText();
            txtStock.Text = a_product;
            this.setupExchangeInfo(a_exchg);
            this.txtExchange.Text = a_exchg;
        }
        public class Setting
        {
            public string product_code;
            public string exchange_code;
        }
        public override string getMiscSettings()
        {
            Setting setting = new Setting();
            // Empty values are left null and are omitted from the XML.
            if (!lib.util.Library.isEmpty(txtStock.Text)) setting.product_code = txtStock.Text;
            if (!lib.util.Library.isEmpty(txtExchange.Text)) setting.exchange_code = txtExchange.Text;
            return lib.util.Library.toXml(setting);
            
        }
        public override void setMiscSettings(string a_setting)
        {
            var setting = (Setting)lib.util.Library.readObjectFromXml(a_setting, typeof(Setting));
            if (setting != null)
            {
                // The chart is restored only when both codes were saved. Errors are reported
                // instead of failing the restore.
                if (!lib.util.Library.isEmpty(setting.product_code) && !lib.util.Library.isEmpty(setting.exchange_code))
                {
                    try {
                        setChartInput(setting.exchange_code, setting.product_code);
                        loadChart();  // after setting
                    }
                    catch (Exception ex)
                    {
                        lib.util.ClientLib.errHandle(this, ex);
                    }
                }
            }
        }
    }
}
