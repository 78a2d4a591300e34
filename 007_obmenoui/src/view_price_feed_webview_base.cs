/*
 * Shows price feed pages in WebView2 controls. ViewPriceFeedWebViewBase holds the shared flow: a
 * subclass's initializeUI passes its own WebView2 and install panel to initBrowser. initBrowser
 * does nothing when the virtual getPriceFeedUrl returns an empty string; otherwise it initializes
 * the control and navigates it to that URL, and if the WebView2 runtime is missing it shows the
 * install panel instead. The three subclasses differ in where getPriceFeedUrl reads its address
 * from. Page script can call back through the COM-visible CallbackObjectForJs, whose messages
 * reach the view's virtual processCommand by way of the main form.
 */
using System;
using System.Collections.Generic;
using lib.ui.form;
using lib.common;
using lib.client;
using lib.ui.control;
using obmeno.client;
using System.Web.Script.Serialization;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using obmeno.control;
using System.Diagnostics;

namespace obmeno.ui
{
    public class ViewPriceFeedBSUSChrome : ViewPriceFeedWebViewBase
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Panel pnl_InstallComponent;
        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.LinkLabel lb_Retry;
        private System.Windows.Forms.Label lb_Info1;
        private System.Windows.Forms.Label lb_Info2;
        private System.Windows.Forms.Label lb_Info3;
        private System.Windows.Forms.Label lb_Info4;

        public ViewPriceFeedBSUSChrome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands this view's designer-created webView and pnl_InstallComponent to the shared base
        /// flow; each subclass has the same body.
        /// </summary>
        public override void initializeUI()
        {
            initBrowser(webView, pnl_InstallComponent);
        }

        protected override string getPriceFeedUrl()
        {
            var l_uriStr = string.Empty;

            l_uriStr = this.AppSetting.ChromeBSUSHtmlUrl;

            return l_uriStr;
        }

        private void showLoading(object e, params object[] a_param)
        {
            UIHelpers.showHint(this.Language("n8rKApIL"), 5); // Loading ...
            this.lb_Retry.Enabled = true;
            this.lb_Retry.Visible = true;
        }

        private void lb_Retry_LinkClicked(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs o)
        {
            this.liBtnRetry_LinkClicked();
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// webView is added to Controls before pnl_InstallComponent, so it sits in front of the
        /// fill-docked panel. The base initBrowser brings the panel forward only when the runtime
        /// is missing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pnl_InstallComponent = new System.Windows.Forms.Panel();
            this.lb_Title = new System.Windows.Forms.Label();
            this.lb_Retry = new System.Windows.Forms.LinkLabel();
            this.lb_Info1 = new System.Windows.Forms.Label();
            this.lb_Info2 = new System.Windows.Forms.Label();
            this.lb_Info3 = new System.Windows.Forms.Label();
            this.lb_Info4 = new System.Windows.Forms.Label();
            this.pnl_InstallComponent.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Name = "webView";
            // 
            // pnl_InstallComponent
            // 
            this.pnl_InstallComponent.Controls.Add(this.lb_Title);
            this.pnl_InstallComponent.Controls.Add(this.lb_Retry);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info1);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info2);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info3);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info4);
            this.pnl_InstallComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_InstallComponent.Name = "pnl_InstallComponent";
            // 
            // lb_Title
            // 
            this.lb_Title.Name = "lb_Title";
            // 
            // lb_Retry
            // 
            this.lb_Retry.Name = "lb_Retry";
            this.lb_Retry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lb_Retry_LinkClicked);
            // 
            // lb_Info1
            // 
            this.lb_Info1.Name = "lb_Info1";
            // 
            // lb_Info2
            // 
            this.lb_Info2.Name = "lb_Info2";
            // 
            // lb_Info3
            // 
            this.lb_Info3.Name = "lb_Info3";
            // 
            // lb_Info4
            // 
            this.lb_Info4.Name = "lb_Info4";
            // 
            // ViewPriceFeedBSUSChrome
            // 
            this.Controls.Add(this.webView);
            this.Controls.Add(this.pnl_InstallComponent);
            this.Name = "ViewPriceFeedBSUSChrome";
            this.pnl_InstallComponent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    public class ViewPriceFeedLv1 : ViewPriceFeedWebViewBase
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Panel pnl_InstallComponent;
        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.LinkLabel lb_Retry;
        private System.Windows.Forms.Label lb_Info1;
        private System.Windows.Forms.Label lb_Info2;
        private System.Windows.Forms.Label lb_Info3;
        private System.Windows.Forms.Label lb_Info4;

        public ViewPriceFeedLv1()
        {
            InitializeComponent();
        }

        public override void initializeUI()
        {
            initBrowser(webView, pnl_InstallComponent);
        }

        protected override string getPriceFeedUrl()
        {
            var l_uriStr = string.Empty;

            l_uriStr = this.AppSetting.ChromeLV1HtmlUrl;

            return l_uriStr;
        }

        private void showLoading(object e, params object[] a_param)
        {
            UIHelpers.showHint(this.Language("n8rKApIL"), 5); // Loading ...
            this.lb_Retry.Enabled = true;
            this.lb_Retry.Visible = true;
        }

        private void lb_Retry_LinkClicked(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs o)
        {
            this.liBtnRetry_LinkClicked();
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pnl_InstallComponent = new System.Windows.Forms.Panel();
            this.lb_Title = new System.Windows.Forms.Label();
            this.lb_Retry = new System.Windows.Forms.LinkLabel();
            this.lb_Info1 = new System.Windows.Forms.Label();
            this.lb_Info2 = new System.Windows.Forms.Label();
            this.lb_Info3 = new System.Windows.Forms.Label();
            this.lb_Info4 = new System.Windows.Forms.Label();
            this.pnl_InstallComponent.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Name = "webView";
            // 
            // pnl_InstallComponent
            // 
            this.pnl_InstallComponent.Controls.Add(this.lb_Title);
            this.pnl_InstallComponent.Controls.Add(this.lb_Retry);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info1);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info2);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info3);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info4);
            this.pnl_InstallComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_InstallComponent.Name = "pnl_InstallComponent";
            // 
            // lb_Title
            // 
            this.lb_Title.Name = "lb_Title";
            // 
            // lb_Retry
            // 
            this.lb_Retry.Name = "lb_Retry";
            this.lb_Retry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lb_Retry_LinkClicked);
            // 
            // lb_Info1
            // 
            this.lb_Info1.Name = "lb_Info1";
            // 
            // lb_Info2
            // 
            this.lb_Info2.Name = "lb_Info2";
            // 
            // lb_Info3
            // 
            this.lb_Info3.Name = "lb_Info3";
            // 
            // lb_Info4
            // 
            this.lb_Info4.Name = "lb_Info4";
            // 
            // ViewPriceFeedLv1
            // 
            this.Controls.Add(this.webView);
            this.Controls.Add(this.pnl_InstallComponent);
            this.Name = "ViewPriceFeedLv1";
            this.pnl_InstallComponent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    public class ViewPriceFeedOtherChrome : ViewPriceFeedWebViewBase
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private lib.ui.control.UILabel lbl_Status;
        private System.Windows.Forms.Panel pnl_InstallComponent;
        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.Label lb_Hint;
        private System.Windows.Forms.LinkLabel lb_Retry;
        private System.Windows.Forms.Label lb_Info1;
        private System.Windows.Forms.Label lb_Info2;
        private System.Windows.Forms.Label lb_Info3;

        public ViewPriceFeedOtherChrome()
        {
            InitializeComponent();
        }

        public override void initializeUI()
        {
            initBrowser(webView, pnl_InstallComponent);
        }

        protected override string getPriceFeedUrl()
        {
            var l_uriStr = string.Empty;

			// Only whether the port parameter exists with a non-empty param_value matters here. A
			// missing row or an empty value selects ChromeHtmlUrl; otherwise ChromeLV1HtmlUrl is
			// used.
			var l_redisDb = ClientCacheWorker.Instance.CurrentDataset.Lookup(ClientCacheTableName.Redis_Parameter).FindByKey(obmeno.ClientCacheKey.REDIS_PARAM_WEBVIEW_PRICE_FEED_PORT);
			if (l_redisDb == null || (string.IsNullOrEmpty(l_redisDb.AsString("param_value"))))
			{
                l_uriStr = this.AppSetting.ChromeHtmlUrl;
            }
			else
            {
			    l_uriStr = this.AppSetting.ChromeLV1HtmlUrl;
            }
            return l_uriStr;
        }

        private void showLoading(object e, params object[] a_param)
        {
            UIHelpers.showHint(this.Language("n8rKApIL"), 5); // Loading ...
            this.lb_Retry.Enabled = true;
            this.lb_Retry.Visible = true;
        }

        private void lb_Retry_LinkClicked(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs o)
        {
            this.liBtnRetry_LinkClicked();
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// lbl_Status is added last and docked Top. WinForms docks the last-added control first, so
        /// the status label takes the top strip and the Fill panel takes what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.lbl_Status = new lib.ui.control.UILabel();
            this.pnl_InstallComponent = new System.Windows.Forms.Panel();
            this.lb_Title = new System.Windows.Forms.Label();
            this.lb_Hint = new System.Windows.Forms.Label();
            this.lb_Retry = new System.Windows.Forms.LinkLabel();
            this.lb_Info1 = new System.Windows.Forms.Label();
            this.lb_Info2 = new System.Windows.Forms.Label();
            this.lb_Info3 = new System.Windows.Forms.Label();
            this.pnl_InstallComponent.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Name = "webView";
            // 
            // lbl_Status
            // 
            this.lbl_Status.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_Status.Name = "lbl_Status";
            // 
            // pnl_InstallComponent
            // 
            this.pnl_InstallComponent.Controls.Add(this.lb_Title);
            this.pnl_InstallComponent.Controls.Add(this.lb_Hint);
            this.pnl_InstallComponent.Controls.Add(this.lb_Retry);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info1);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info2);
            this.pnl_InstallComponent.Controls.Add(this.lb_Info3);
            this.pnl_InstallComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_InstallComponent.Name = "pnl_InstallComponent";
            // 
            // lb_Title
            // 
            this.lb_Title.Name = "lb_Title";
            // 
            // lb_Hint
            // 
            this.lb_Hint.Name = "lb_Hint";
            // 
            // lb_Retry
            // 
            this.lb_Retry.Name = "lb_Retry";
            this.lb_Retry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lb_Retry_LinkClicked);
            // 
            // lb_Info1
            // 
            this.lb_Info1.Name = "lb_Info1";
            // 
            // lb_Info2
            // 
            this.lb_Info2.Name = "lb_Info2";
            // 
            // lb_Info3
            // 
            this.lb_Info3.Name = "lb_Info3";
            // 
            // ViewPriceFeedOtherChrome
            // 
            this.Controls.Add(this.webView);
            this.Controls.Add(this.pnl_InstallComponent);
            this.Controls.Add(this.lbl_Status);
            this.Name = "ViewPriceFeedOtherChrome";
            this.pnl_InstallComponent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }




    public class ViewPriceFeedWebViewBase : UIFunctionFormView
    {
        private DateTime m_LastTime;
        private OrderInputFormFactory orderInputFm;
        private bool _isBrowserInitDone = false;
        private string _previousCommand = string.Empty;
        private CoreWebView2Environment m_webViewEnv;
        /// <summary>
        /// Created in the constructor and exposed to page script under the name "callbackObj" by
        /// WebView2AddHostObject.
        /// </summary>
        protected ViewPriceFeedWebViewBase.CallbackObjectForJs callbackObj;
        
        private void btn_Update_ClickEventHandler(object e, params object[] a_param)
        {
           
        }


        /// <summary>
        /// Returns the client_setting of the Function_Setup row keyed by SP_HYBRID_PRICEFEED. It
        /// returns an empty string when the row is missing or the setting is empty. Navigate
        /// appends a path directly to this value, so the stored value needs a trailing slash.
        /// </summary>
        protected virtual string getBaseWebUrl()   //pricefeed internal or public
        {
            string l_html = string.Empty;
            var l_db = ClientCacheWorker.Instance.CurrentDataset.Lookup(ClientCacheTableName.Function_Setup).FindByKey(obmeno.ClientSpFunctionType.SP_HYBRID_PRICEFEED);
            if (l_db != null && (!string.IsNullOrEmpty(l_db.AsString("client_setting"))))
            {
                l_html = l_db.AsString("client_setting");
            }
            return l_html;
        }
        
        /// <summary>
        /// Builds client_setting + URL-encoded function type + "/" + product name, choosing
        /// SP_HYBRID_PRICEFEED when AppClosedWorker.IsLastDay is true and SP_PRICEFEED otherwise.
        /// With client_setting "S", an encoded type "T" and product "P", the result is "ST/P". An
        /// empty result makes initBrowser return before touching the control.
        /// </summary>
        protected virtual string getPriceFeedUrl()  //hot, price feed or price chart
        {
            string l_html = string.Empty;
            var l_db = ClientCacheWorker.Instance.CurrentDataset.Lookup(ClientCacheTableName.Function_Setup).FindByKey(obmeno.ClientSpFunctionType.SP_HYBRID_PRICEFEED);
            if (l_db != null && (!string.IsNullOrEmpty(l_db.AsString("client_setting"))))
            {
                l_html = $"{l_db.AsString("client_setting")}{System.Web.HttpUtility.UrlEncode(AppClosedWorker.IsLastDay ? obmeno.ClientSpFunctionType.SP_HYBRID_PRICEFEED : obmeno.ClientSpFunctionType.SP_PRICEFEED)}/{this.AppSetting.dbHead.ProductName}";
            }
            return l_html;
        }

        /// <summary>
        /// Builds the token from the product name and the current UTC time formatted as
        /// yyMMddHHmmss, so the timestamp changes every second. clientID does not enter the
        /// calculation.
        /// </summary>
        protected virtual string GenerateToken(string clientID)
        {
            var l_name = this.AppSetting.dbHead.ProductName;
            var l_timestamp = System.DateTime.UtcNow.ToString("yyMMddHHmmss");
            return OtpHelper.GeneratePriceFeedToken(l_name, l_timestamp);
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it, and only
        /// WebView2RuntimeNotFoundException is caught here. On that exception the install panel is
        /// made visible and raised above the webView. potencyTextToLanguage runs afterwards in both
        /// the success case and the missing-runtime case.
        /// </summary>
        protected virtual async void initBrowser(Microsoft.Web.WebView2.WinForms.WebView2 webViewObj, System.Windows.Forms.Panel pnlInstallComponent)
        {
            if (string.IsNullOrEmpty(this.getPriceFeedUrl()))
                return;
            try
            {
                await this.initializeWebView(webViewObj, pnlInstallComponent);
            }
            catch (WebView2RuntimeNotFoundException ex)
            {
                AppSectionLogger.Debug($"{Utils.CurrentMethodFullName} >>> WebView2 runtime not found: {ex.Message}");
                pnlInstallComponent.Visible = true;
                pnlInstallComponent.BringToFront();
            }
            this.potencyTextToLanguage();
        }

        protected virtual async Task initializeWebView(Microsoft.Web.WebView2.WinForms.WebView2 webviewObj, System.Windows.Forms.Panel pnlInstallComponent) {
            if (webviewObj == null)
                return;

            // Outside a debugger, the control is set to private mode and given
            // --disable-application-cache. Under a debugger these properties are left alone, and a
            // default environment is created explicitly instead.
            bool l_isDebugging = System.Diagnostics.Debugger.IsAttached;
            if (!l_isDebugging)
            {
                if (webviewObj.CreationProperties == null)
                    webviewObj.CreationProperties = new CoreWebView2CreationProperties();
                webviewObj.CreationProperties.AdditionalBrowserArguments = "--disable-application-cache";
                webviewObj.CreationProperties.IsInPrivateModeEnabled = true;
            }

            // When CreationProperties are set, the environment is created from them by the control.
            CoreWebView2Environment webViewEnv = l_isDebugging ? await CoreWebView2Environment.CreateAsync() : null;

            // CreationProperties are read only when the core is first created, so they are set
            // before this await.
            await webviewObj.EnsureCoreWebView2Async(webViewEnv);
            // Keeps the environment the control actually uses, whichever branch created it.
            m_webViewEnv = webviewObj.CoreWebView2.Environment;

            if (!l_isDebugging)
            {

                // n may run to 15, but every pass either breaks or throws. A pass with n of 0 that
                // succeeds sizes the control to 100 by 100, reads Handle to force its window to be
                // created, detaches it from this view's Controls, navigates to the price feed page
                // and breaks. Only if that pass throws does the loop log, wait 3000 ms and run the
                // n of 1 branch, which docks the control inside pnlInstallComponent and refreshes
                // it. Any later pass breaks at once, so there are at most three passes.
                uint n = 0;
                while (n < 15)
                {
                    try
                    {
                        if (n == 0)
                        {
                            webviewObj.Height = 100;
                            webviewObj.Width = 100;
                            var l_hWnd = webviewObj.Handle;
							this.Controls.Remove(webviewObj);

							NavigateToPriceFeedPage(webviewObj);
                        }
						else if (n == 1)
						{
							pnlInstallComponent.Controls.Add(webviewObj);
							webviewObj.Dock = System.Windows.Forms.DockStyle.Fill;
							webviewObj.Refresh();
						}
						break;
                    }
                    catch (Exception ex)
                    {
                        AppSectionLogger.Debug($"{Utils.CurrentMethodFullName} >>> EnsureCoreWebView2Async Exception: {ex.Message}");
                        await Task.Delay(3000);
                        
                    }
                    ++n;
                }
            }
            else
            {
                // if debugging, use this if block instead of above block
                AppSectionLogger.Debug($"{Utils.CurrentMethodFullName} >>> Debugger detected! ");
                webviewObj.Dock = System.Windows.Forms.DockStyle.Fill;
                onFrNotifyWebview2InitComplete(webviewObj, pnlInstallComponent);
            }
        }

        /// <summary>
        /// Returns quietly on a disposed view. A UTC yyyyMMddHHmmss timestamp is added as the time
        /// query value, so the address changes every second. When the BrowserAppName command-line
        /// value is "APP" in any letter case, the caller's uri is the base; otherwise getBaseWebUrl
        /// supplies it. The path is appended without a separator, so the base must end in "/".
        /// </summary>
        protected virtual void Navigate(Microsoft.Web.WebView2.WinForms.WebView2 webViewObj, string uri)
        {
            if (this.IsDisposed)
                return;
            var l_currentTime = System.DateTime.UtcNow.ToString("yyyyMMddHHmmss");

            if (Utils.getProcessCommandLineArgValue("BrowserAppName").ToUpper() == "APP")
            {
                var l_url = $"{uri}system/noticeviewh5version/url?time={l_currentTime}";
                webViewObj.Source = new Uri(l_url);
            }
            else
			{
                var l_url = $"{this.getBaseWebUrl()}system/noticeviewh5version/url?time={l_currentTime}";
            webViewObj.Source = new Uri(l_url);
            }
        }

        /// <summary>
        /// Also returns on a disposed view. new Uri throws if getPriceFeedUrl yields an empty or
        /// relative address, and the retry loop in initializeWebView catches and logs that
        /// exception.
        /// </summary>
        protected virtual void NavigateToPriceFeedPage(Microsoft.Web.WebView2.WinForms.WebView2 webViewObj)
        {
			if (this.IsDisposed)
				return;
			string l_url = "";
                l_url = $"{this.getPriceFeedUrl()}";
            webViewObj.Source = new Uri(l_url);
		}

        

		/// <summary>
		/// Marking the request handled keeps WebView2 from opening a popup; the address goes to
		/// UIHelpers.showHelpByBrowser instead.
		/// </summary>
		protected virtual void webView_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            AppSectionLogger.Debug($"{Utils.CurrentMethodFullName}" + e.Uri);

            UIHelpers.showHelpByBrowser(e.Uri);
            e.Handled = true;
        }

        /// <summary>
        /// CoreWebView2 must already exist, so this works only after EnsureCoreWebView2Async has
        /// completed.
        /// </summary>
        protected virtual void WebView2AddHostObject(Microsoft.Web.WebView2.WinForms.WebView2 webViewObj)
        {
            webViewObj.CoreWebView2.AddHostObjectToScript("callbackObj", callbackObj);
        }

        protected virtual void CallbackObjectProcessCommand(string l_status)
        {
        }

        /// <summary>
        /// Virtual so derived views can act on messages arriving through CallbackObjectForJs; this
        /// version only logs them.
        /// </summary>
        public virtual void processCommand(string a_command)
        {
            AppSectionLogger.Debug("processCommand >>> " + a_command);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ViewPriceFeedWebViewBase
            // 
            this.Name = "ViewPriceFeedWebViewBase";
            this.ResumeLayout(false);
        }

        public ViewPriceFeedWebViewBase()
        {
            InitializeComponent();
            // Created after InitializeComponent, so every subclass has a callback object before
            // its initializeUI runs.
            callbackObj = new CallbackObjectForJs(this);
        }

        /// <summary>
        /// WebView2 host objects must be COM-visible with an IDispatch interface, which ComVisible
        /// together with ClassInterfaceType.AutoDual provides.
        /// </summary>
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.AutoDual)]
        public class CallbackObjectForJs
        {
            private ViewPriceFeedWebViewBase _form2;
            public CallbackObjectForJs(ViewPriceFeedWebViewBase l_form)
            {
                _form2 = l_form;
            }

            /// <summary>
            /// Called from page script. The message is passed through UIHelpers.invokeAnyWay with
            /// the main form as the target, and invokeProcessCommand then hands it to the owning
            /// view's processCommand. A non-string argument arrives there as null because of the as
            /// cast.
            /// </summary>
            public void processCommand(string msg)
            {
                AppSectionLogger.Debug(Utils.CurrentMethodFullName + $" >>>[{msg}]");
				UIHelpers.invokeAnyWay(lib.client.ClientGlobal.MainForm, invokeProcessCommand, msg);
			}

            private void invokeProcessCommand(object e, params object[] a_param)
            {
                this._form2.processCommand( a_param[0] as string);
            }
        }
    }
}
