/*
 * A WinForms view that hosts an embedded Chromium browser in a single-cell table layout and loads
 * a page into it. The constructor sizes the base view, registers the CefSharp AnyCPU assembly
 * resolver once through a shared static flag, and initializes Cef if needed. It then creates the
 * browser, enables legacy JavaScript binding, adds it to the layout and loads the URL, logging any
 * exception instead of rethrowing it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using lib.info;
using lib.service;
using lib.util;
using obmeno.control;
using mts.info;
using obmeno.ui2.ui;
using CefSharp;
using CefSharp.WinForms;
using System.Security.Cryptography;

namespace obmeno.ui
{
    #region View Class
    [ComVisible(true)]
    public class ViewWebPage : ViewPriceFeed
    {
        private static readonly string default_url = "https://www.trading-portal.example/zh/indexAction";

        #region Constructor

        /// <summary>
        /// Parameterless form used when no address is given; it delegates to the string constructor
        /// with default_url.
        /// </summary>
        public ViewWebPage() : this(default_url)
        {
        }

        public ViewWebPage(String l_url)
        {
            // Must run first, so that tableLayoutPanel exists before the browser is added to it
            // below.
            InitializeComponent();
            base.init(610, 390);
            // The flag lives on a shared config class, so later views skip registering the
            // resolver again.
            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // Cef is initialized once per process; any later view reuses that runtime.
                if (!Cef.IsInitialized)
                {
                    var a_settings = new CefSettings();
                    Cef.Initialize(a_settings);
                }

                // Created with an empty address; the real URL is loaded only after the control is
                // in the layout.
                this.CBrowser = new ChromiumWebBrowser("")
                {
                    Dock = DockStyle.Fill,
                };

                this.CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;

                this.tableLayoutPanel.Controls.Add(this.CBrowser);
                this.debugOut("on load url = " + l_url);
                this.CBrowser.Load(l_url);
            }
            catch (Exception ex)
            {
                // The constructor still returns normally, so the view may exist without a working
                // browser.
                this.debugOut("exception {0}", ex.Message);
            }
        }
        #endregion
        #region Working Method

        private void debugOut(object a_msg, params object[] a_param)
        {
            Library.debugOut(this, a_msg, a_param);
        }

        #endregion

        #region Event Handler

        protected virtual void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }


        protected virtual void ViewWebPage_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }


        #endregion

        #region Generated Code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // ViewWebPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewWebPage";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewWebPage_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.ComponentModel.IContainer components = null;
        private ChromiumWebBrowser CBrowser;
        #endregion Generated Code
    }
    #endregion
}
