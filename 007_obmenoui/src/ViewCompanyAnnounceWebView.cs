/*
 * Hosts the company announcement page by nesting a ViewWebViewBrowser inside a fill-docked panel.
 * The constructor builds the designer controls first, because panel_HTMLDisplayPanel must exist
 * before the nested browser is added to it. It then reads the page address from the application
 * settings and hands it to the new browser, which navigates during its own construction. The class
 * also has its own WebView2 setup and handlers: once that core is ready, new-window requests go to
 * UIHelpers.showHelpByBrowser, and initialization completion shows a loading hint and the retry
 * link.
 */
using System;
using lib.ui.form;
using lib.common;
using lib.client;
using lib.ui.control;
using System.Web.Script.Serialization;
using Microsoft.Web.WebView2.WinForms;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using obmeno.control;

namespace obmeno.ui {
    public class ViewCompanyAnnounceWebView : UIFunctionFormView {

        private ViewWebViewBrowser webViewBrowser;
        private System.ComponentModel.IContainer components;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Panel panel_HTMLDisplayPanel;
        private System.Windows.Forms.Label lb_Title;
        private System.Windows.Forms.LinkLabel lb_Retry;
        private System.Windows.Forms.Label lb_Info1;
        private System.Windows.Forms.Label lb_Info2;
        private System.Windows.Forms.Label lb_Info3;
        private System.Windows.Forms.Label lb_Info4;

        public ViewCompanyAnnounceWebView() {
            InitializeComponent();

            var l_url = getWebViewUrl();
            // The address is looked up with SP_COMPANYANNOUNCE, but the nested browser is tagged
            // with SP_COMPANY_ANNOUNCE_NEW. Because that prefix is non-empty,
            // ViewWebViewBrowser.Navigate resolves the address against Utils.CurrentMethodSection
            // unless the address contains "white-board".
            webViewBrowser = new ViewWebViewBrowser(obmeno.ClientSpFunctionType.SP_COMPANY_ANNOUNCE_NEW, l_url, true, null);
			webViewBrowser.FunctionPrefixName = obmeno.ClientSpFunctionType.SP_COMPANY_ANNOUNCE_NEW;
            webViewBrowser.EnableNewBrowser = true;
			webViewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_HTMLDisplayPanel.Controls.Add(webViewBrowser);
        }

        private string getWebViewUrl() {
            var l_uriStr = this.AppSetting.getWebViewUrl(ClientSpFunctionType.SP_COMPANYANNOUNCE);
            return l_uriStr;
        }

        private void loadViewUrl() {
        }

        private async void initBrowser() {
            await this.initializeWebView();
            this.potencyTextToLanguage();
        }
        /// <summary>
        /// CoreWebView2 is null until EnsureCoreWebView2Async completes, so NewWindowRequested can
        /// only be subscribed after the await. The environment here is created with default
        /// settings.
        /// </summary>
        private async Task initializeWebView()
        {
            CoreWebView2Environment webViewEnv = await CoreWebView2Environment.CreateAsync();
            await webView.EnsureCoreWebView2Async(webViewEnv);
            webView.CoreWebView2.NewWindowRequested += webView_NewWindowRequested;
        }


        private void debugLog(string e) {
            AppSectionLogger.Debug($"{System.Reflection.MethodInfo.GetCurrentMethod().Name} ==>" +  e);
        }

        /// <summary>
        /// Setting Handled to true stops WebView2 from opening its own popup window and leaves the
        /// request to showHelpByBrowser.
        /// </summary>
        private void webView_NewWindowRequested(object e, CoreWebView2NewWindowRequestedEventArgs o) {
            debugLog("2707 webView222_NewWindowRequested  " + o.Uri);
            UIHelpers.showHelpByBrowser(o.Uri);
            o.Handled = true;
        }

        private void webView_NavigationStarting(object e, CoreWebView2NavigationStartingEventArgs o) {
            debugLog("webView_NavigationStarting  " + this);
        }

        private void webView_NavigationCompleted(object e, CoreWebView2NavigationCompletedEventArgs o) {
            debugLog("webView_NavigationCompleted  " + this);
        }
        private void webView_CoreWebView2InitializationCompleted(object e, CoreWebView2InitializationCompletedEventArgs o) {            
            debugLog("webView_CoreWebView2InitializationCompleted  " + this);

            UIHelpers.invokeAnyWay(this, showLoading);
        }
        /// <summary>
        /// Reached from initialization completion through UIHelpers.invokeAnyWay. It shows the
        /// localized hint with a value of 5 and makes the retry link clickable and visible, so the
        /// user can trigger the inherited liBtnRetry_LinkClicked.
        /// </summary>
        private void showLoading(object e, params object[] a_param) {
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
            this.panel_HTMLDisplayPanel = new System.Windows.Forms.Panel();
            this.lb_Title = new System.Windows.Forms.Label();
            this.lb_Retry = new System.Windows.Forms.LinkLabel();
            this.lb_Info1 = new System.Windows.Forms.Label();
            this.lb_Info2 = new System.Windows.Forms.Label();
            this.lb_Info3 = new System.Windows.Forms.Label();
            this.lb_Info4 = new System.Windows.Forms.Label();
            this.panel_HTMLDisplayPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Name = "webView";
            this.webView.NavigationStarting += new System.EventHandler<CoreWebView2NavigationStartingEventArgs>(this.webView_NavigationStarting);
            this.webView.NavigationCompleted += new System.EventHandler<CoreWebView2NavigationCompletedEventArgs>(this.webView_NavigationCompleted);
            this.webView.CoreWebView2InitializationCompleted += new System.EventHandler<CoreWebView2InitializationCompletedEventArgs>(this.webView_CoreWebView2InitializationCompleted);
            // 
            // panel_HTMLDisplayPanel
            // 
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Title);
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Retry);
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Info1);
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Info2);
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Info3);
            this.panel_HTMLDisplayPanel.Controls.Add(this.lb_Info4);
            this.panel_HTMLDisplayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_HTMLDisplayPanel.Name = "panel_HTMLDisplayPanel";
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
            // ViewCompanyAnnounceWebView
            // 
            this.Controls.Add(this.panel_HTMLDisplayPanel);
            this.Name = "ViewCompanyAnnounceWebView";
            this.panel_HTMLDisplayPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
