/*
 * Hosts a Chromium browser inside a price-feed view, signs the quote page in with an encrypted
 * login parameter, and passes commands from the page back to the UI thread. The default
 * constructor initialises CEF once per process and registers a bridge object under the name
 * "external". It then sets the process-wide TLS protocols and fetches a token over HTTP. The token
 * is encrypted together with the user's remark credentials and language, and the result goes into
 * the query string of the page it loads. Commands from the page land in a shared string slot
 * through the bridge; a background thread polls that slot every 50 ms and posts the latest command
 * to the UI thread, while stock changes flow the other way as injected script.
 */
using obmeno.control;
using mts.info;
using obmeno.ui2.ui;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using lib.util;
using lib.info;
using lib.service;
using CefSharp;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
namespace obmeno.ui
{
    /// <summary>
    /// Exposed to COM; the view owns the embedded browser, the polling thread and the single-slot
    /// command buffer they share.
    /// </summary>
    [ComVisible(true)]
    public class ViewPriceFeedETNetHTML5 : obmeno.ui.ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Created only by the default constructor; it stays null after the sizing constructor or
        /// if setup throws before assignment, which is why SetProductToPriceFeed checks it.
        /// </summary>
        private CefSharp.WinForms.ChromiumWebBrowser CBrowser;
        /// <summary>
        /// Polling thread started at the end of the default constructor and aborted from the
        /// BeforeExit handler.
        /// </summary>
        private Thread pc;
        private System.ComponentModel.IContainer components = null;
        #region ctor

        /// <summary>
        /// Expects a_size as "width,height", e.g. "800,600" gives init(800, 600); a value without a
        /// comma throws on the second index. This path only sizes the view and creates no browser
        /// or polling thread.
        /// </summary>
        public ViewPriceFeedETNetHTML5(string a_size)
        {
            InitializeComponent();
            init(lib.util.Library.toInt(a_size.Split(',')[0]), lib.util.Library.toInt(a_size.Split(',')[1]));
        }

        public ViewPriceFeedETNetHTML5()
        {

            InitializeComponent();
            init(640, 460);
            // The static flag in ViewPriceFeedHTML5Config keeps each new view from subscribing the
            // AnyCPU assembly resolver again.
            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // CEF can be initialised only once per process and must be initialised before any
                // ChromiumWebBrowser is created, so later views reuse the running instance.
                if (!CefSharp.Cef.IsInitialized)
                {
                    CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
                    CefSharp.Cef.Initialize(settings, performDependencyCheck: true, browserProcessHandler: null);


                }
                // The relative start address is replaced by the full URL passed to Load at the end
                // of this block.
                CBrowser = new CefSharp.WinForms.ChromiumWebBrowser("/mts.web/RTQuotes_ETNet.aspx")
                {
                    Dock = DockStyle.Fill,
                };
                CefSharp.CefSharpSettings.WcfEnabled = true;
                // Legacy binding exposes the registered object to page script directly, so the
                // page can call external.processCommand without binding it first; registering
                // before Load lets the first page see it.
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                CBrowser.JavascriptObjectRepository.Register("external", new ProcessComdClassETNet(this), isAsync: false, options: CefSharp.BindingOptions.DefaultBinder);
                tableLayoutPanel.Controls.Add(CBrowser);

                String urlPath = "/mts.web/RTQuotes.aspx";

                // ServicePointManager.SecurityProtocol is process-wide, so this applies to every
                // later HttpWebRequest, including the token request below; the compared site gets
                // TLS 1.1 and 1.2 only, all others also TLS 1.0.
                if (AppInfo.CurrentSecuritySession.site == "SELVINIA")
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                }
                else
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                }

                string getUrl = "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
                String urlString = base.getBaseWebUrl() + getUrl;
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(urlString);
                // Synchronous GET on the constructing thread; the whole response body is taken as
                // the token, and a failure jumps to the catch before the page loads.
                string theToken = new System.IO.StreamReader(webRequest.GetResponse().GetResponseStream()).ReadToEnd();
                debugOut("UrlPelvodexQuoteGetToken received, length = " + theToken.Length);

                var service = (ISecurityService)ObjectRepository.getServerService(ServiceNames.SECURITY);
                IDictionary m_share_setting = service.getUserRemarks();
                String login_param = "";
                String login_user = "";
                String login_password = "";
                String login_lang = "";


                // Each field is encrypted and Base64-encoded on its own; Base64 never contains
                // '#', so the "#####" separators cannot occur inside the user, password or
                // language fields.
                login_user = AESEncrypt(Library.toString(m_share_setting["ETNET_RTQUOTE_USER"]), "AES_PASSPHRASE_PLACEHOLDER");
                // An empty password remark is replaced with an empty string before conversion.
                login_password = AESEncrypt(Library.toString((Library.isEmpty(m_share_setting["ETNET_RTQUOTE_PWD"]))?"":m_share_setting["ETNET_RTQUOTE_PWD"]), "AES_PASSPHRASE_PLACEHOLDER");
                login_lang = AESEncrypt(ClientInfo.CurrentLanguage, "AES_PASSPHRASE_PLACEHOLDER"); ;
                // Joined as token#####user#####password#####language; the whole string is then
                // encrypted a second time.
                login_param = theToken + "#####" + login_user + "#####" + login_password + "#####" + login_lang;

                // Escaping is required because Base64 output uses '+', '/' and '=', which would
                // otherwise be read as query-string syntax.
                login_param = Uri.EscapeDataString(AESEncrypt(login_param, "AES_PASSPHRASE_PLACEHOLDER"));

                urlPath = urlPath + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=ETNET&GTSToken=" + login_param;
                string url = base.getBaseWebUrl() + urlPath;

                // The login parameter is masked as "***" so the log does not carry it.
                debugOut("on load url = " + url.Replace(login_param, "***"));
                CBrowser.Load(url);
            }
            catch (Exception ex)
            {
                // Any failure in browser setup, token fetch or encryption is only logged;
                // construction continues and the polling thread still starts.
                debugOut("exception {0}", ex.Message);
            }

            // Started only after pc is assigned, because the loop reads pc.IsAlive.
            pc = new Thread(new ThreadStart(processCommandCron));
            pc.Start();
        }
        #endregion

        #region processcommand
        OrderInputFormFactory orderInputViewFactory = new OrderInputFormFactory();
        /// <summary>
        /// "DONE" marks an empty slot, so a page command equal to "DONE" is never processed.
        /// </summary>
        string command_this = "DONE";
        /// <summary>
        /// Runs on pc itself, so pc.IsAlive stays true and the loop ends only when the thread is
        /// aborted.
        /// </summary>
        public void processCommandCron()
        {
            while (pc.IsAlive)
            {
                // Claims the pending command and resets the slot in one atomic step, so each
                // stored command is dispatched once; if the page sends two commands within one 50
                // ms sleep, only the later one is processed.
                string commond_last = Interlocked.Exchange(ref this.command_this, "DONE");
                if (commond_last != "DONE")
                {
                    // BeginInvoke queues processCommand on the UI thread without blocking this
                    // loop.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.processCommand(commond_last);
                    }));

                }
                Thread.Sleep(50);
            }

        }
        /// <summary>
        /// Called through the bridge; a plain overwrite, so the last command written before the
        /// next poll wins.
        /// </summary>
        public void updateCommand(String a_command)
        {
            this.command_this = a_command;

        }
        #endregion

        #region cryption
        //AES 
        private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");
        private const int keysize = 256;
        public string sEncrypt(string plainText, string passPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null);
            byte[] keyBytes = password.GetBytes(keysize / 8);
            using (RijndaelManaged symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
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

        //AES BLOCK 128 CBC PKCS7
        private static ICryptoTransform GetCryptoTransform(AesCryptoServiceProvider csp, bool encrypting, string key)
        {
            // A 16-byte AES-128 key is derived with PBKDF2 over 65536 iterations from the
            // passphrase and a fixed salt, so the same passphrase always gives the same key; with
            // the fixed IV, equal inputs encrypt to equal output.
            const int densityCount = 65536;

            string iv = "SALT_PLACEHOLDER";
            string key2 = "IV_PLACEHOLDER16";
            var deriveBytes = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv), densityCount);
            byte[] byteKey = deriveBytes.GetBytes(16);

            csp.Mode = CipherMode.CBC;
            csp.Padding = PaddingMode.PKCS7;
            // The IV string must encode to exactly 16 UTF-8 bytes, the AES block size, or this
            // assignment throws.
            csp.IV = Encoding.UTF8.GetBytes(key2);
            csp.Key = byteKey;
            if (encrypting)
            {
                return csp.CreateEncryptor();
            }

            return csp.CreateDecryptor();
        }

        /// <summary>
        /// Encodes raw as UTF-8, encrypts with PKCS7 padding and returns Base64: a 5-byte input
        /// pads to 16 bytes, giving 24 characters, while a 16-byte input gains a full padding
        /// block, giving 32 bytes and 44 characters.
        /// </summary>
        public string AESEncrypt(string raw, string key)
        {
            using (var csp = new AesCryptoServiceProvider())
            {
                var encryptor = GetCryptoTransform(csp, true, key);
                byte[] bytIn = Encoding.UTF8.GetBytes(raw);
                byte[] bytOut = encryptor.TransformFinalBlock(bytIn, 0, bytIn.Length);

                string encrypted = Convert.ToBase64String(bytOut);
                return encrypted;
            }
        }
        #endregion



        /// <summary>
        /// Backslashes are escaped before apostrophes so the code sits inside a single-quoted
        /// script literal: O'K becomes ChangeStock('O\'K');. Reversing the order would double the
        /// backslashes just added. Null is sent as an empty string, and nothing runs until the
        /// browser exists.
        /// </summary>
        public override void SetProductToPriceFeed(String a_exchange, string a_product_code)
        {
            if (CBrowser != null)
            {
                String cmd = "ChangeStock('" + (a_product_code ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "');";
                CBrowser.ExecuteScriptAsync(cmd);
            }

        }

        #region int
        private void debugOut(object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut(this, a_msg, a_param);
        }

        private void ViewPriceFeedQuotePowerHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The polling loop has no other exit, so the host's exit signal aborts it here.
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 140);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.SizeChanged += new System.EventHandler(this.tableLayoutPanel_SizeChanged);
            // 
            // ViewPriceFeedQuotePowerHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPriceFeedQuotePowerHTML5";
            this.Size = new System.Drawing.Size(100, 140);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedQuotePowerHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }


    /// <summary>
    /// Registered as "external" in the page; processCommand only stores the command in the view's
    /// slot, and the polling thread does the dispatch.
    /// </summary>
    public class ProcessComdClassETNet
    {
        ViewPriceFeedETNetHTML5 me;
        public ProcessComdClassETNet(ViewPriceFeedETNetHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(String a_command)
        {
            me.updateCommand(a_command);
        }

    }
}
