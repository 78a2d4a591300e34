/*
 * Hosts an embedded Chromium browser in a price-feed view and loads a quote page whose URL carries
 * an encrypted login token. The parameterless constructor sets up the browser runtime if it is not
 * yet initialized. It then fetches a server token over HTTP, joins it with AES-encrypted user
 * remarks and the client language, encrypts the whole and appends it to the URL. Page script calls
 * back through a registered bridge object, which only stores the command in command_this; a
 * background thread polls that field every 50 ms and hands each pending command to the UI thread.
 * SetProductToPriceFeed pushes a product code the other way by running page script.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lib.info;
using lib.service;
using lib.util;
using obmeno.control;
using mts.info;
using obmeno.ui2.ui;
using CefSharp;
using CefSharp.WinForms;
using System.IO;
using System.Security.Cryptography;
using System.Net;

namespace obmeno.ui
{
    #region View Class
    [ComVisible(true)]
    public class ViewPriceFeedQuotePowerHTML5 : ViewPriceFeed
    {
        #region Constructor

        /// <summary>
        /// Takes the size as "width,height", so "800,600" splits into 800 and 600. This overload
        /// only sizes the view: no browser is created and the polling thread is not started, so pc
        /// stays null.
        /// </summary>
        public ViewPriceFeedQuotePowerHTML5(String a_size)
        {
            InitializeComponent();
            base.init(Library.toInt(a_size.Split(',')[0]), Library.toInt(a_size.Split(',')[1]));
        }

        public ViewPriceFeedQuotePowerHTML5()
        {
            InitializeComponent();
            base.init(640, 460);
            // A shared flag guards the assembly resolver subscription, so it happens once per
            // process however many views are created.
            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // Cef.Initialize may run only once per process, so later views reuse the runtime
                // set up by the first one.
                if (!Cef.IsInitialized)
                {
                    var a_settings = new CefSettings();
                    Cef.Initialize(a_settings);
                }

                // The browser is added to the panel before the token request, so if that request
                // throws, the browser stays at this initial address.
                this.CBrowser = new ChromiumWebBrowser(@"/mts.web/RTQuotes_QuotePower.aspx")
                {
                    Dock = DockStyle.Fill,
                };

                CefSharpSettings.WcfEnabled = true;
                this.CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // With legacy binding on, page script reaches the bridge object under the global
                // name external, and its processCommand calls land in updateCommand.
                this.CBrowser.JavascriptObjectRepository.Register("external", new ProcessComdClassQPI(this), false, BindingOptions.DefaultBinder);

                this.tableLayoutPanel.Controls.Add(this.CBrowser);

                MTSCommonClientSetting a_setting = MTSClientInfo.CurrentCommonClientSetting;

                string l_url = "/mts.web/RTQuotes.aspx";

                // One site code switches the page to the QuotePower page; every other site keeps
                // the general quote page.
                if (AppInfo.CurrentSecuritySession.site == "CALLELIX")
                {
                    l_url = "/mts.web/RTQuotes_QuotePower.aspx";
                }

                // This setting is process-wide and applies to every later HttpWebRequest, not only
                // the token request below.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                   | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; //啟用Tls1.2

                var i_url = "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
                var i_url_GTS = this.getBaseWebUrl() + i_url;

                var request = (HttpWebRequest)WebRequest.Create(i_url_GTS);

                // The request runs synchronously inside the constructor, and the whole response
                // body becomes the first token segment.
                var responseString = new StreamReader(request.GetResponse().GetResponseStream()).ReadToEnd();

                ISecurityService l_ss = (ISecurityService)ObjectRepository.getServerService(ServiceNames.SECURITY);
                System.Collections.IDictionary obj_userRemarks = l_ss.getUserRemarks();

                string token = "";
                string tscOctaUserCode = "";
                string tscOctaLoginPwd = "";
                string _acceptLang = "";


                tscOctaUserCode = AESEncrypt(Library.toString(obj_userRemarks["QPOWER_RTQUOTE_USER"]), "YOUR_AES_PASSPHRASE");
                tscOctaLoginPwd = AESEncrypt(Library.toString(obj_userRemarks["QPOWER_RTQUOTE_PWD"]), "YOUR_AES_PASSPHRASE");
                _acceptLang = AESEncrypt(ClientInfo.CurrentLanguage, "YOUR_AES_PASSPHRASE");

                // The segments are joined as serverToken#####encUser#####encPwd#####encLang before
                // the outer encryption.
                token = responseString + "#####" + tscOctaUserCode + "#####" + tscOctaLoginPwd + "#####" + _acceptLang;
                token = AESEncrypt(token, "YOUR_AES_PASSPHRASE");


                // Base64 output can contain +, / and =, so the token is escaped before it becomes
                // a query value.
                l_url = l_url + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=QPOWER" + "&GTSToken=" + Uri.EscapeDataString(token);
                var url = this.getBaseWebUrl() + l_url;
                // The log keeps only the part before "&GTSToken=". That marker is always present
                // because it was appended just above, so IndexOf never returns -1 here.
                debugOut("on load url = " + url.Substring(0, url.IndexOf("&GTSToken=", StringComparison.Ordinal)));
                this.CBrowser.Load(url);
            }
            catch (Exception ex)
            {
                // Any failure, including the token request or the runtime setup, is only logged,
                // and the polling thread below is still started.
                debugOut("exception {0}", ex.Message);
            }

            pc = new Thread(new ThreadStart(processCommandCron));
            pc.Start();
        }



        /// <summary>
        /// Runs on pc and queues a UI-thread delegate on each 50 ms tick that finds a pending
        /// command. Interlocked.Exchange takes the command and resets the field to "DONE" in one
        /// step, so when several delegates queue before one runs, only the first processes it. A
        /// command overwritten by a newer one within a tick is never processed.
        /// </summary>
        public void processCommandCron()
        {
            while(pc.IsAlive)
            {
                if (command_this == "DONE")
                {

                }
                else
                {
                    this.BeginInvoke(new MethodInvoker(() => {
                        string tmp = Interlocked.Exchange(ref command_this, "DONE");
                        if (tmp != "DONE") this.processCommand(tmp);
                    }));

                }
                Thread.Sleep(50);
            }

        }


        /// <summary>
        /// Only stores the command, so it can be called off the UI thread; processCommandCron
        /// forwards it to processCommand on the UI thread.
        /// </summary>
        public void updateCommand(string a_command)
        {
            command_this = a_command;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Derives a 32-byte key (keysize / 8) from the passphrase with no salt, encrypts in CBC
        /// mode with the fixed initVectorBytes and returns Base64.
        /// </summary>
        public string sEncrypt(string plainText, string passPhrase)
        {
            // Convert the plainText string into a byte array.
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

            // Generate the key from the shared secret.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null);

            // Create a RijndaelManaged object
            // with the specified key and IV.
            byte[] keyBytes = password.GetBytes(keysize / 8);

            using (RijndaelManaged aesAlg = new RijndaelManaged())
            {
                aesAlg.Mode = CipherMode.CBC;

                // Create a encryptor to perform the stream transform.
                using (var encryptor = aesAlg.CreateEncryptor(keyBytes, initVectorBytes))
                {
                    byte[] encryptedBytes;

                    // Create the streams used for encryption.
                    using (var msEncrypt = new System.IO.MemoryStream())
                    {
                        using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                        {
                            //Write all data to the stream.
                            csEncrypt.Write(plainBytes, 0, plainBytes.Length);
                            csEncrypt.FlushFinalBlock();
                            encryptedBytes = msEncrypt.ToArray();
                            return Convert.ToBase64String(encryptedBytes);
                        }
                    }
                }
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
        /// <summary>
        /// Stops the polling thread before the view exits; the null check covers the sized
        /// constructor, which never creates pc.
        /// </summary>
        private void ViewPriceFeedQuotePowerHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pc != null && pc.IsAlive)
                pc.Abort();
        }

        private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion

        //连接GTS
        private const int keysize = 256;      //256-bit AES encryption
        /// <summary>
        /// The 16 ASCII characters give the 16 bytes that one 128-bit cipher block needs as its IV.
        /// </summary>
        private static readonly byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes("tu89geji340t89u2");     //16 chars == 128 bits//向量  

        /// <summary>
        /// Configures the provider with CBC, PKCS7, a fixed IV and a key from 65536 PBKDF2
        /// iterations over the passphrase and salt; 16 derived bytes make it AES-128. The
        /// encrypting flag picks an encryptor or a decryptor from the same settings, so decrypting
        /// needs the same passphrase, salt and IV.
        /// </summary>
        static ICryptoTransform GetCryptoTransform(AesCryptoServiceProvider csp, bool encrypting, string key)
        {
            // Tell the algorithm which mode and padding to use
            csp.Mode = CipherMode.CBC;
            csp.Padding = PaddingMode.PKCS7;
            string salt = "SALT_PLACEHOLDER";
            string iv = "Awd8siodjSdsd98x";
            Rfc2898DeriveBytes p = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(salt), 65536);
            byte[] key2 = p.GetBytes(16);
            //Key == the key and IV == Initialization vector - make life harder for hackers
            csp.IV = Encoding.UTF8.GetBytes(iv);
            //https://msdn.microsoft.com/en-us/library/system.security.cryptography.aes(v=vs.110).aspx
            csp.Key = key2;
            if (encrypting)
            {
                return csp.CreateEncryptor();
            }
            // Provide the object which does the decryption
            return csp.CreateDecryptor();
        }

        /// <summary>
        /// Each call builds a new provider and reruns key derivation. PKCS7 pads to the next
        /// 16-byte block: a 20-byte UTF-8 input gives 32 cipher bytes and 44 Base64 characters, and
        /// an empty string still gives 16 bytes. A null raw makes GetBytes throw.
        /// </summary>
        public string AESEncrypt(string raw, string key)
        {
            using (AesCryptoServiceProvider csp = new AesCryptoServiceProvider())
            {
                ICryptoTransform encryptor = GetCryptoTransform(csp, true, key); //转换 加密
                byte[] input = Encoding.UTF8.GetBytes(raw);  //转换 编码
                byte[] output = encryptor.TransformFinalBlock(input, 0, input.Length);//加密
                string encrypted = Convert.ToBase64String(output);
                return encrypted;
            }
        }
        #region Quotation

        public override void SetProductToPriceFeed(string a_exchange, string a_product_code)
        {
            if (this.CBrowser != null)
            {
                // Escapes backslashes first, then quotes and line breaks, so the code fits a
                // single-quoted script literal; A'B becomes ChangeStock('A\'B');. A null code
                // becomes an empty string.
                string l_code = (a_product_code ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
                string command = "ChangeStock('" + l_code + "');";
                this.CBrowser.ExecuteScriptAsync(command);
            }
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

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.ComponentModel.IContainer components = null;
        private ChromiumWebBrowser CBrowser;
        #endregion Generated Code

        private OrderInputFormFactory orderInputViewFactory = new OrderInputFormFactory();

        /// <summary>
        /// "DONE" marks that no command is pending; any other value waits for processCommandCron.
        /// </summary>
        private String command_this = "DONE";
        Thread pc;
     
    }
    #endregion
    /// <summary>
    /// Bridge object registered into the page as external; it holds the view and forwards each
    /// script command to updateCommand.
    /// </summary>
    public class ProcessComdClassQPI
    {
        ViewPriceFeedQuotePowerHTML5 me;
        public ProcessComdClassQPI(ViewPriceFeedQuotePowerHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }
}
