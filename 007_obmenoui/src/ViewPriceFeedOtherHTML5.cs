/*
 * A WinForms price-feed view that hosts an embedded Chromium browser and loads a quote page whose
 * address comes from the current client's system settings. The CEF runtime and its assembly
 * resolver are set up at most once per process, guarded by static flags, so later instances reuse
 * them. A background thread polls a single pending command string every 50 ms and posts it to the
 * UI thread, where it is atomically swapped back to "DONE" and passed to processCommand. Callers
 * queue work through updateCommand, and the BeforeExit handler aborts the polling thread. Two
 * helpers turn a string and passphrase into Base64 ciphertext.
 */
using obmeno.control;
using mts.info;
using obmeno.ui2.ui;
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
namespace obmeno.ui
{
    [ComVisible(true)]
    public class ViewPriceFeedOtherHTML5 : obmeno.ui.ViewPriceFeed
    {
        private TableLayoutPanel tableLayoutPanel;
        private CefSharp.WinForms.ChromiumWebBrowser CBrowser;
        private Thread pc;
        private System.ComponentModel.IContainer components = null;
        #region ctor

        /// <summary>
        /// a_size is "width,height", so "800,600" gives init(800, 600). A value without a comma
        /// makes index [1] throw. This overload creates neither the browser nor the polling thread.
        /// </summary>
        public ViewPriceFeedOtherHTML5(string a_size)
        {
            InitializeComponent();
            init(lib.util.Library.toInt(a_size.Split(',')[0]), lib.util.Library.toInt(a_size.Split(',')[1]));
        }

        /// <summary>
        /// Uses a fixed 610x390 size, then builds the browser and starts the command poller.
        /// </summary>
        public ViewPriceFeedOtherHTML5()
        {
            InitializeComponent();
            init(610, 390);

            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                // Cef.Initialize may run only once per process, so later instances skip it and
                // share the existing runtime.
                if (!CefSharp.Cef.IsInitialized)
                {
                    CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
                    CefSharp.Cef.Initialize(settings, performDependencyCheck: true, browserProcessHandler: null);
                }

                // This starting address is replaced almost at once by the Load call below with the
                // configured quote URL.
                CBrowser = new CefSharp.WinForms.ChromiumWebBrowser("http://pricefeed.example/q_/login")
                {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                };
                CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                tableLayoutPanel.Controls.Add(CBrowser);
                MTSSystemFeature sysfeature = MTSClientInfo.CurrentClientSetting.MTSSystemFeature;
                string url = sysfeature.UrlOtherRTQuote;
                debugOut("on load url = " + url);
                CBrowser.Load(url);
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the view stays without a working browser while
                // the poll thread below still starts.
                debugOut("exception {0}", ex.Message);
            }
            // pc is assigned before Start because processCommandCron reads pc.IsAlive in its own
            // loop condition.
            pc = new Thread(new ThreadStart(processCommandCron));
            pc.Start();

        }
        #endregion

        #region processcommand
        OrderInputFormFactory orderInputViewFactory = new OrderInputFormFactory();
        /// <summary>
        /// "DONE" is the sentinel for no pending command and is compared by string value
        /// throughout.
        /// </summary>
        string command_this = "DONE";
        public void processCommandCron()
        {
            while (pc.IsAlive)
            {
                if (this.command_this != "DONE")
                {
                    // BeginInvoke does not block, so several posts can queue before any runs.
                    // Interlocked.Exchange lets only the first see the command; the rest get
                    // "DONE" and do nothing.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        string commond_last = Interlocked.Exchange(ref command_this, "DONE");
                        if (commond_last != "DONE") this.processCommand(commond_last);
                    }));

                }
                Thread.Sleep(50);
            }

        }
        /// <summary>
        /// Overwrites any command still pending, so two updates within one 50 ms poll run only the
        /// later one.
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
        /// <summary>
        /// Derives the key from passPhrase with no salt and uses a fixed IV, so the same input
        /// always gives the same Base64 output.
        /// </summary>
        public string sEncrypt(string plainText, string passPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null);
            // 256 / 8 = 32 bytes, giving a 256-bit key.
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
                            // Writes the final padded block into memoryStream; ToArray would miss
                            // it otherwise.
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
            // PBKDF2 with 65536 iterations and a fixed salt yields 16 bytes, an AES-128 key.
            const int densityCount = 65536;

            string iv = "SALT_PLACEHOLDER";
            string key2 = "IV_PLACEHOLDER16";
            var deriveBytes = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv), densityCount);
            byte[] byteKey = deriveBytes.GetBytes(16);

            csp.Mode = CipherMode.CBC;
            csp.Padding = PaddingMode.PKCS7;
            // AES needs a 16-byte IV, so this string must encode to exactly 16 UTF-8 bytes or the
            // setter throws.
            csp.IV = Encoding.UTF8.GetBytes(key2);
            csp.Key = byteKey;
            // One setup serves both directions; false yields a decryptor with the same key and IV.
            if (encrypting)
            {
                return csp.CreateEncryptor();
            }

            return csp.CreateDecryptor();
        }

        /// <summary>
        /// A single TransformFinalBlock call encrypts and PKCS7-pads the whole input at once.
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

        #region int
        private void debugOut(object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut(this, a_msg, a_param);
        }

        private void ViewPriceFeedOtherHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stops the polling thread so its loop does not keep posting to a closing control.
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
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedOtherHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
