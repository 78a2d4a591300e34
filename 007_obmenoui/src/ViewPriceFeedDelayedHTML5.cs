/*
 * Hosts a Chromium browser inside a price-feed view and loads a delayed-quote page chosen by the
 * client's current language. Commands are passed in through updateCommand, which only stores the
 * latest string in a shared field. A background thread polls that field and hands each pending
 * command to the UI thread for processCommand. The parameterless constructor sets up the browser
 * and starts that thread, and the BeforeExit handler aborts the thread when the view closes.
 */
using CefSharp.WinForms;
using lib.util;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace obmeno.ui
{
    #region << HTML 5 Control Class >>


    /// <summary>
    /// The browser fills the single-cell table panel, and the polling thread lives as long as the
    /// view.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ViewPriceFeedDelayedHTML5 : ViewPriceFeed
    {
        

        private TableLayoutPanel tableLayoutPanel;
        private ChromiumWebBrowser CBrowser;
        private System.Threading.Thread pc;
        private const int keysize = 256;
        private control.OrderInputFormFactory orderInputViewFactory = new control.OrderInputFormFactory();

        /// <summary>
        /// <para>Defines the intial valie of 'command_this' variable.</para>
        /// </summary>
        private string command_this = "DONE";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// a_size is "width,height", so "800,600" calls init(800, 600), and a string with no comma
        /// throws on index [1]. This overload creates no browser and starts no polling thread.
        /// </summary>
        public ViewPriceFeedDelayedHTML5(string a_size)
        {
            // Must run first so that tableLayoutPanel exists before anything is added to it.
            InitializeComponent();

            // call init
            this.init(Library.toInt((a_size.Split(','))[0]), Library.toInt((a_size.Split(','))[1]));
        }

        public ViewPriceFeedDelayedHTML5()
        {
            InitializeComponent();
            // Default size when no size string is given.
            this.init(610, 390);

            // ensure only register to AppDomain.CurrentDomain.AssemblyResolve once
            if (!obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                // The static config flag makes sure the resolver is subscribed only once, even if
                // several views are created.
                CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // initialize stuff
                if (!CefSharp.Cef.IsInitialized)
                {
                    var settings = new CefSharp.WinForms.CefSettings();

                    // Cef can be initialized only once per process, so later views reuse the
                    // existing runtime.
                    CefSharp.Cef.Initialize(settings, true, null);
                }

                CBrowser = new ChromiumWebBrowser("http://quotehost.example/q_/login")
                {
                    Dock = DockStyle.Fill
                };

                // need to do this so javascript can access components
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // The browser is placed in the panel that InitializeComponent created and fills
                // it.
                tableLayoutPanel.Controls.Add(CBrowser);
                var commonSetting = mts.info.MTSClientInfo.CurrentCommonClientSetting;
                var url = mts.info.MTSClientInfo.CurrentFeature.UrlDelayQuote_big5;

                var language = lib.info.ClientInfo.CurrentLanguage;
                var param = new Hashtable();

                // "eng", "big5" and "gb" each pick their own template, and any other value, such
                // as "jp", falls back to the English URL. The template is expanded with an empty
                // parameter table.
                if (language == "eng")
                {
                    url = lib.convert.TemplateConvertor.convertTemplate(mts.info.MTSClientInfo.CurrentFeature.UrlDelayQuote_eng, param);
                }
                else if (language == "big5")
                {
                    url = lib.convert.TemplateConvertor.convertTemplate(mts.info.MTSClientInfo.CurrentFeature.UrlDelayQuote_big5, param);
                }
                else if (language == "gb")
                {
                    url = lib.convert.TemplateConvertor.convertTemplate(mts.info.MTSClientInfo.CurrentFeature.UrlDelayQuote_gb, param);
                }
                else
                {
                    url = lib.convert.TemplateConvertor.convertTemplate(mts.info.MTSClientInfo.CurrentFeature.UrlDelayQuote_eng, param);
                }
                
                debugOut("on load url = " + url);
                CBrowser.Load(url);
            }
            catch (Exception ex)
            {
                // Any failure while setting up or loading the browser is only logged with its
                // message. The constructor then goes on to start the polling thread.
                debugOut("exception {0}", ex.Message);
            }

            // initialize our process thread here
            pc = new System.Threading.Thread(processCommandCron);
            // pc is assigned before Start, so the loop in processCommandCron can read pc.IsAlive
            // from its first pass.
            pc.Start();
        }

        /// <summary>
        /// <para>Polls for a pending command and processes it on the UI thread.</para>
        /// </summary>
        public void processCommandCron()
        {
            // The loop runs on pc itself, so IsAlive stays true until the thread is aborted in
            // BeforeExit.
            while (pc.IsAlive)
            {
                if (this.command_this != "DONE")
                {
                    // The loop can queue several delegates before the UI thread runs the first
                    // one, because the field still holds the command until a delegate resets it.
                    this.BeginInvoke(new MethodInvoker(delegate ()
                    {
                        // The atomic swap resets the field to "DONE", so only the first queued
                        // delegate sees the command. Any later delegates get "DONE" and do
                        // nothing, and each command is processed once.
                        string command = System.Threading.Interlocked.Exchange(ref this.command_this, "DONE");
                        if (command != "DONE") processCommand(command);
                    }));
                }

                // Commands are picked up at most every 50 ms. If updateCommand is called twice
                // within one interval, only the second string is processed.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// <para>Updates the current command request.</para>
        /// <para><b>Type:</b> Void</para>
        /// </summary>
        /// <param name="a_command">Current string of the command</param>
        public void updateCommand(string a_command) { this.command_this = a_command; }

        #region << sEncrypt / Unused >>
        public string sEncrypt(string plainText, string passPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            var derivedPassword = new PasswordDeriveBytes(passPhrase, null);
            byte[] Key = derivedPassword.GetBytes(32);
            using (var symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(Key, initVectorBytes))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                            cryptoStream.FlushFinalBlock();
                            byte[] cipherTextBytes = memoryStream.ToArray();
                            return Convert.ToBase64String(cipherTextBytes);
                        }
                    }
                }
            }
        }
        #endregion

        /*
        Method to out debug string with this view as the category
    */
        private void debugOut(object a_msg, params object[] a_param)
        {
            // Passes this view as the debug category, and a_param fills placeholders such as "{0}"
            // in a_msg.
            Library.debugOut(this, a_msg, a_param);
        }

        private void ViewPriceFeedDelayedHTML5_BeforeExit(object sender, CancelEventArgs e)
        {
            // Aborting the thread ends the polling loop, so no further BeginInvoke calls are
            // posted to a closing view.
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {

        }

        private static readonly byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

        private static ICryptoTransform GetCryptoTransform(AesCryptoServiceProvider csp, bool encrypting, string key)
        {
            csp.Mode = CipherMode.CBC; csp.Padding = PaddingMode.PKCS7;
            string key2 = "IV_PLACEHOLDER16";
            string salt = "SALT_PLACEHOLDER";
            var Password = new System.Security.Cryptography.Rfc2898DeriveBytes(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(salt), 65536);
            byte[] key1 = Password.GetBytes(16);
            csp.IV = System.Text.Encoding.UTF8.GetBytes(key2);
            csp.Key = key1;
            if (encrypting)
                return csp.CreateEncryptor();
            return csp.CreateDecryptor();
        }
        public string AESEncrypt(string raw, string key)
        {
            using (var csp = new AesCryptoServiceProvider())
            {
                ICryptoTransform encryptor = GetCryptoTransform(csp, true, key);
                byte[] inputBuffer = Encoding.UTF8.GetBytes(raw);
                byte[] output = encryptor.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
                string Base64String = Convert.ToBase64String(output);
                return Base64String;
            }
        }

        /// <summary>
        /// Releases the designer container along with the base control's resources.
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
        /// Builds a one-row, one-column panel docked to fill the view. The browser is added to it
        /// later by the constructor.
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
            // ViewPriceFeedDelayedHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPriceFeedPelvodexHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedDelayedHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
