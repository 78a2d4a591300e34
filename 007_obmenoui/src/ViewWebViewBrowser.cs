/*
 * Wraps a WebView2 control in a fill-docked panel and navigates it as soon as it is constructed.
 * The constructor sets FunctionPrefixName before InitializeComponent and Navigate, because
 * Navigate uses the prefix to decide how the address is built. Separately, initBrowser attaches
 * the navigation and initialization handlers, ensures the core with a caller-supplied environment
 * and then hooks new-window requests. Those requests are sent to UIHelpers.showHelpByBrowser
 * instead of a WebView2 popup. getWebVew exposes the inner control to callers.
 */
using System;
using lib.ui.form;
using lib.ui.widget;
using lib.common;
using lib.client;
using lib.ui.control;
using System.Web.Script.Serialization;
using Microsoft.Web.WebView2.WinForms;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using obmeno.control;

namespace obmeno.ui {
    public class ViewWebViewBrowser : UIFunctionFormView {
        public string FunctionPrefixName { get; set; }
        public bool EnableNewBrowser { get; set; }
        private System.ComponentModel.IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Panel panel_WebViewBrowser;
        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.LinkLabel lb_Retry;
        private System.Windows.Forms.Label lb_Info1;
        private System.Windows.Forms.Label lb_Info2;
        private System.Windows.Forms.Label lb_Info3;
        private System.Windows.Forms.Label lb_Info4;

        public Microsoft.Web.WebView2.WinForms.WebView2 getWebVew()
        {
            return webView;
        }

        public ViewWebViewBrowser(string functionPrefixName, string url, bool enableNewBrowser, CoreWebView2Environment webViewEnv) {
            EnableNewBrowser = enableNewBrowser;
            this.FunctionPrefixName = functionPrefixName;

            InitializeComponent();

            this.Navigate(url);

        }

        /// <summary>
        /// Expects the first extra argument to be an HtmlComponent; with no argument or another
        /// type, widths are left unchanged. The component's bar and display panels are set two
        /// pixels narrower than this view, so a width of 800 gives 798.
        /// </summary>
        private void panel_WebViewBrowser_Resize(object e, params object[] a_param) {
            if (a_param.Length > 0) {
                var uiHtmlComponent = a_param[0] as HtmlComponent;
                if (object.ReferenceEquals(uiHtmlComponent, null))
                    return;
                if (uiHtmlComponent.panel_Bar != null)
                    uiHtmlComponent.panel_Bar.Width = this.Width - 2;
                if (uiHtmlComponent.panel_HTMLDisplayPanel != null)
                    uiHtmlComponent.panel_HTMLDisplayPanel.Width = this.Width - 2;
            }
        }

        private async void initBrowser(string url, CoreWebView2Environment webViewEnv) {
            await this.initializeWebView(webViewEnv);
            this.potencyTextToLanguage();
        }

        /// <summary>
        /// Handlers are attached before EnsureCoreWebView2Async so that InitializationCompleted is
        /// not missed. A null control, or any exception during initialization, ends the setup
        /// without subscribing NewWindowRequested, and the exception is only logged.
        /// </summary>
        private async Task initializeWebView(CoreWebView2Environment webViewEnv) { 
            if (webView == null)
                return;

            webView.NavigationStarting += webView_NavigationStarting;
            webView.NavigationCompleted += webView_NavigationCompleted;
            webView.CoreWebView2InitializationCompleted += webView_CoreWebView2InitializationCompleted;

			try
			{
				AppSectionLogger.Debug($"{lib.common.Utils.CurrentMethodFullName} >>> webView22.EnsureCoreWebView2Async(v_myCoreWebView2Environment)");
				await webView.EnsureCoreWebView2Async(webViewEnv);
                webView.CoreWebView2.NewWindowRequested += this.webView_NewWindowRequested;
			}
			catch
			{
				AppSectionLogger.Debug($"{lib.common.Utils.CurrentMethodFullName} >>> EnsureCoreWebView2Async exception!");
			}
		}

        private void webView_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
        {
            AppSectionLogger.Debug($"webView221_NewWindowRequested  " + e.Uri);
            UIHelpers.showHelpByBrowser(e.Uri);
            e.Handled = true;

        }

        /// <summary>
        /// uri must be an absolute address, because the Uri constructor throws on a null, empty or
        /// relative string. With an empty prefix, or an address containing "white-board"
        /// (case-sensitive), the address is used unchanged. Otherwise Utils.CurrentMethodSection,
        /// when relative, is resolved against it. A base ending in "/" keeps its last segment and
        /// one without it loses it: ".../app/" plus "x" gives ".../app/x", but ".../app" plus "x"
        /// gives ".../x".
        /// </summary>
        public void Navigate(string uri) {
            if (string.IsNullOrEmpty(this.FunctionPrefixName))
            {
                this.webView.Source = new Uri(uri);
            }
            else if (uri.Contains("white-board"))
            {
                this.webView.Source = new Uri(uri);
            }
            else
            {
                this.webView.Source = new Uri(new Uri($"{uri}"),Utils.CurrentMethodSection);
            }
        }

        private void webView_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e) {
            AppSectionLogger.Debug($"webView_NavigationStarting  " + this);

        }

        private void webView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e) 
        {
            AppSectionLogger.Debug($"webView_NavigationCompleted  " + this);
        }
        private void webView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e) {
            AppSectionLogger.Debug($"webView_CoreWebView2InitializationCompleted  " + this);

            UIHelpers.invokeAnyWay(this, showLoading);
        }

        /// <summary>
        /// Reached through invokeAnyWay from initialization completion. It shows the localized hint
        /// with a value of 5 and turns on the retry link, which calls the inherited
        /// liBtnRetry_LinkClicked.
        /// </summary>
        void showLoading(object e, params object[] a_param)
        {
            UIHelpers.showHint(this.Language("n8rKApIL"), 5); // Loading ...
            this.lb_Retry.Enabled = true;
            this.lb_Retry.Visible = true;
        }



		private void lb_Retry_LinkClicked(object e, System.Windows.Forms.LinkLabelLinkClickedEventArgs o) {
            this.liBtnRetry_LinkClicked();
        }

        #region IDisposable
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.panel_WebViewBrowser = new System.Windows.Forms.Panel();
            this.lb_Title = new System.Windows.Forms.Label();
            this.lb_Retry = new System.Windows.Forms.LinkLabel();
            this.lb_Info1 = new System.Windows.Forms.Label();
            this.lb_Info2 = new System.Windows.Forms.Label();
            this.lb_Info3 = new System.Windows.Forms.Label();
            this.lb_Info4 = new System.Windows.Forms.Label();
            this.panel_WebViewBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Name = "webView";
            // 
            // panel_WebViewBrowser
            // 
            this.panel_WebViewBrowser.Controls.Add(this.webView);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Title);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Retry);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Info1);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Info2);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Info3);
            this.panel_WebViewBrowser.Controls.Add(this.lb_Info4);
            this.panel_WebViewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_WebViewBrowser.Name = "panel_WebViewBrowser";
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
            // ViewWebViewBrowser
            // 
            this.Controls.Add(this.panel_WebViewBrowser);
            this.Name = "ViewWebViewBrowser";
            this.panel_WebViewBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
