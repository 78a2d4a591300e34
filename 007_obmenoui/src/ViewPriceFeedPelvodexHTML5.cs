/*
 * Hosts an embedded Chromium browser that shows a real-time quote page and lets the page's script
 * send commands back to the control. The parameterless constructor sets up the browser runtime
 * once per process and exposes a command object to script as "external". It then fetches a token
 * from the server and looks up the logged-on user's quote access row. When a matching row exists,
 * it folds the encrypted credentials into the page URL. A background thread polls the
 * `command_this` field every 50 ms and passes any pending command to `processCommand` on the UI
 * thread, while `updateCommand` writes that field.
 */
using CefSharp.WinForms;
using lib.service;
using lib.util;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace obmeno.ui
{
    #region << HTML 5 Control Class >>


    [System.Runtime.InteropServices.ComVisible(true)]
    public class ViewPriceFeedPelvodexHTML5 : ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Created only by the parameterless constructor; with the sizing constructor it stays null
        /// and no page or polling thread is started.
        /// </summary>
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
        /// `a_size` is "width,height", so "800,600" gives init(800, 600); a value without a comma
        /// throws IndexOutOfRangeException.
        /// </summary>
        public ViewPriceFeedPelvodexHTML5(string a_size)
        {
            InitializeComponent();

            // call init
            this.init(Library.toInt((a_size.Split(','))[0]), Library.toInt((a_size.Split(','))[1]));
        }

        public ViewPriceFeedPelvodexHTML5()
        {
            InitializeComponent();
            // Fixed default view size of 610 by 390.
            this.init(610, 390);

            // ensure only register to AppDomain.CurrentDomain.AssemblyResolve once
            if (!obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                // The static flag keeps the assembly resolver from being subscribed again when
                // several of these views are created.
                CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            // Any failure from here to the page load is only logged, and the polling thread below
            // is still started.
            try
            {
                // initialize stuff
                if (!CefSharp.Cef.IsInitialized)
                {
                    var settings = new CefSharp.WinForms.CefSettings();

                    // The runtime can be initialised only once per process, so later instances
                    // reuse it.
                    CefSharp.Cef.Initialize(settings, true, null);
                }

                // Initial address only; it is replaced by the `Load` call once the quote URL has
                // been built.
                CBrowser = new ChromiumWebBrowser("http://quotehost.example/q_/login")
                {
                    Dock = DockStyle.Fill
                };

                // need to do this so javascript can access components
                CefSharp.CefSharpSettings.WcfEnabled = true;
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // Legacy binding plus synchronous registration let page script call the command
                // object directly under the name "external".
                CBrowser.JavascriptObjectRepository.Register("external", new ProcessPelvodexComdClass(this), false, CefSharp.BindingOptions.DefaultBinder);
                tableLayoutPanel.Controls.Add(CBrowser);
                var commonSetting = mts.info.MTSClientInfo.CurrentCommonClientSetting;
                // Treated as a path, because the base web URL is prefixed to it before loading.
                var rtQuote = commonSetting.ServerSetting.UrlRTQuotes;

                // Set before the token request so that the HTTPS connection can negotiate any of
                // these TLS versions.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                    | System.Net.SecurityProtocolType.Tls11 
                    | System.Net.SecurityProtocolType.Tls12 ;

                var param1 = "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
                var tokenurl = getBaseWebUrl() + param1;
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(tokenurl);

                // Synchronous call on the constructing thread; the whole response body is taken as
                // the token.
                var token = new System.IO.StreamReader(request.GetResponse().GetResponseStream()).ReadToEnd();
                
                var securityService = (ISecurityService)ObjectRepository.getServerService(lib.info.ServiceNames.SECURITY);
                var passwords = securityService.getUserRemarks();

                DataTable tab = new DataTable();
                lib.data.ParameterRow pr = new lib.data.ParameterRow();
                pr.addParameter("cacc_user_code", lib.info.ClientInfo.CurrentLogonUser);
                if (Library.isEmpty(""))
                {
                    pr.addNullParameter("cacc_user_type");
                }
                else
                {
                    pr.addParameter("cacc_user_type", ""); //cacc_user_type
                }
                // Returns the quote access rows for the current logon user.
                tab = lib.info.ClientInfo.CurrentDBEngine.retrieveTable("MeldaviaMktData.GetPriceQuoteAccess", pr);

                DataRow rData = null;
                // Only the first row with the matching `iv_code` is used; if none matches, the URL
                // is loaded without the query string.
                foreach (DataRow row in tab.Rows)
                {
                    if (row["iv_code"].ToString() == "AYERSQUOTES")
                    {
                        rData = row;
                        break;
                    }
                }
                if (rData != null)
                {
                    string newtoken = ""; string username = ""; string password = ""; string language = ""; string ivcode = "";
                    // Each field is encrypted on its own, then the joined string is encrypted
                    // again.
                    username = AESEncrypt(Library.toString(rData["login_id"]), "AES_KEY_PLACEHOLDER");
                    password = AESEncrypt(Library.toString(rData["password"]), "AES_KEY_PLACEHOLDER");
                    ivcode  = AESEncrypt(Library.toString(rData["iv_broker_code"]), "AES_KEY_PLACEHOLDER");
                    var param = AESEncrypt(Library.toString(rData["iv_param"]), "AES_KEY_PLACEHOLDER");
                    language = AESEncrypt(lib.info.ClientInfo.CurrentLanguage, "AES_KEY_PLACEHOLDER");
                    var ayerurl = Library.toString(rData["rt_quote_page_url"]);
                    // Fields are joined with "#####" in this order: token, username, password,
                    // language, ivcode, param; so token "T" and fields a..e give
                    // "T#####a#####b#####c#####d#####e".
                    newtoken = token + "#####" + username + "#####" + password + "#####" + language + "#####" + ivcode + "#####" + param;

                    newtoken = AESEncrypt(newtoken, "AES_KEY_PLACEHOLDER");
                    // Escaping is needed because Base64 output can contain '+', '/' and '='.
                    rtQuote = rtQuote + "?site=" + lib.info.AppInfo.CurrentSecuritySession.site + "&iv=AYERSQUOTES&loginurl=" + Uri.EscapeDataString(ayerurl) + "&GTSToken=" + Uri.EscapeDataString(newtoken);
                }
                var url = getBaseWebUrl() + rtQuote;
                // Only the part before '?' is logged, so the token and site parameters stay out of
                // debug output.
                debugOut("on load url = " + url.Split('?')[0]);
                CBrowser.Load(url);
            }
            catch (System.Exception ex)
            {
                debugOut("exception {0}", ex.Message);
            }

            // initialize our process thread here
            pc = new System.Threading.Thread(processCommandCron);
            // Started after `pc` is assigned, because the thread's loop reads `pc.IsAlive`.
            pc.Start();
        }

        /// <summary>
        /// <para>Polls for a pending command and processes it on the UI thread.</para>
        /// </summary>
        public void processCommandCron()
        {
            // The loop runs on `pc` itself, so this test stays true until the thread is aborted in
            // `BeforeExit` or an exception escapes.
            while (pc.IsAlive)
            {
                if (this.command_this != "DONE")
                {
                    // The same pending command may queue several delegates before the UI thread
                    // runs one.
                    this.BeginInvoke(new MethodInvoker(delegate ()
                    {
                        // Exchange claims the command and resets it to "DONE" in one step, so only
                        // the first queued delegate runs it and later ones see "DONE".
                        string command = System.Threading.Interlocked.Exchange(ref this.command_this, "DONE");
                        if (command != "DONE") processCommand(command);
                    }));
                }

                // Sets the polling interval. If `updateCommand` is called twice within one 50 ms
                // window, only the second command is run.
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
        /// <summary>
        /// Derives a 32-byte key from the passphrase with no salt, then encrypts the UTF-8 text in
        /// CBC mode with the class's static IV and returns Base64.
        /// </summary>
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
            Library.debugOut(this, a_msg, a_param);
        }

        private void ViewPriceFeedPelvodexHTML5_BeforeExit(object sender, CancelEventArgs e)
        {
            // Stops the polling loop when the view is closing.
            if (pc != null && pc.IsAlive) pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Must encode to 16 bytes, the AES block size, to serve as a CBC IV.
        /// </summary>
        private static readonly byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER16");

        /// <summary>
        /// Derives a 16-byte AES-128 key with PBKDF2 over 65536 iterations on each call, so the six
        /// `AESEncrypt` calls in the constructor run the derivation six times.
        /// </summary>
        private static System.Security.Cryptography.ICryptoTransform GetCryptoTransform(System.Security.Cryptography.AesCryptoServiceProvider csp, bool encrypting, string key)
        {
            csp.Mode = System.Security.Cryptography.CipherMode.CBC; csp.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            string key2 = "IV_PLACEHOLDER16";
            string salt = "SALT_PLACEHOLDER";
            var Password = new System.Security.Cryptography.Rfc2898DeriveBytes(System.Text.Encoding.UTF8.GetBytes(key), System.Text.Encoding.UTF8.GetBytes(salt), 65536);
            byte[] key1 = Password.GetBytes(16);
            // The IV string must encode to exactly 16 UTF-8 bytes, or setting `csp.IV` throws.
            csp.IV = System.Text.Encoding.UTF8.GetBytes(key2);
            csp.Key = key1;
            if (encrypting)
                return csp.CreateEncryptor();
            return csp.CreateDecryptor();
        }
        /// <summary>
        /// PKCS7 pads up to a whole block, so 5 input bytes give 16 cipher bytes (24 Base64
        /// characters) and 16 input bytes give 32 (44 characters).
        /// </summary>
        public string AESEncrypt(string raw, string key)
        {
            using (var csp = new System.Security.Cryptography.AesCryptoServiceProvider())
            {
                System.Security.Cryptography.ICryptoTransform encryptor = GetCryptoTransform(csp, true, key);
                byte[] inputBuffer = System.Text.Encoding.UTF8.GetBytes(raw);
                byte[] output = encryptor.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
                string Base64String = Convert.ToBase64String(output);
                return Base64String;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Releases the designer container first, then the base control's resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single-cell table panel that fills the view and later holds the browser, and
        /// wires `BeforeExit` to the thread shutdown.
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
            // ViewPriceFeedPelvodexHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPriceFeedPelvodexHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedPelvodexHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
