/*
 * Builds an encrypted-token quote URL and opens it in an external browser process instead of
 * hosting it in the view. The parameterless constructor initializes the Chromium runtime if it is
 * not yet initialized and fetches a server token. It encrypts the token together with user remarks
 * and the language, stores the resulting URL in Dest_Url and starts the external process, then
 * moves that process's window to the top-left corner. The first paint of the table panel runs
 * CloseForm. A background thread polls command_this every 50 ms and forwards each command stored
 * by updateCommand to the UI thread.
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
    public class ViewPriceFeedTSCIHTML5 : ViewPriceFeed
    {
        #region Constructor

        /// <summary>
        /// Size is given as "width,height", so "610,390" gives 610 and 390. This overload neither
        /// opens the URL nor starts pc.
        /// </summary>
        public ViewPriceFeedTSCIHTML5(String a_size)
        {
            InitializeComponent();
            base.init(Library.toInt(a_size.Split(',')[0]), Library.toInt(a_size.Split(',')[1]));
        }

        public ViewPriceFeedTSCIHTML5()
        {
            InitializeComponent();
            base.init(610, 390);
            if (!ViewPriceFeedHTML5Config.ResolvedCefRuntime)
            {
                CefRuntime.SubscribeAnyCpuAssemblyResolver(null);
                ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
            }
            try
            {
                if (!Cef.IsInitialized)
                {
                    var a_settings = new CefSettings();
                    // This switch only applies if this view is the first to initialize the
                    // runtime; an already initialized runtime keeps its earlier settings.
                    a_settings.CefCommandLineArgs.Add("allow-running-insecure-content", "1");
                    Cef.Initialize(a_settings);
                }

                // Unlike the QuotePower view, this path is never switched by site.
                string l_url = "/mts.web/RTQuotes.aspx";


                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                   | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; //啟用Tls1.2

                var i_url = "/mts.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
                var i_url_GTS = this.getBaseWebUrl() + i_url;

                var request = (HttpWebRequest)WebRequest.Create(i_url_GTS);

                // Runs synchronously in the constructor, and the full response body becomes the
                // first token segment.
                var responseString = new StreamReader(request.GetResponse().GetResponseStream()).ReadToEnd();

                ISecurityService l_ss = (ISecurityService)ObjectRepository.getServerService(ServiceNames.SECURITY);
                System.Collections.IDictionary obj_userRemarks = l_ss.getUserRemarks();

                string token = "";
                string tscOctaUserCode = "";
                string tscOctaLoginPwd = "";
                string _acceptLang = "";

                tscOctaUserCode = AESEncrypt(Library.toString(obj_userRemarks["TSCI_USER"]), "YOUR_AES_PASSPHRASE");
                tscOctaLoginPwd = AESEncrypt(Library.toString(obj_userRemarks["TSCI_PWD"]), "YOUR_AES_PASSPHRASE");
                _acceptLang = AESEncrypt(ClientInfo.CurrentLanguage, "YOUR_AES_PASSPHRASE");

                // The segments are joined as serverToken#####encUser#####encPwd#####encLang, and
                // the result is encrypted again as a whole.
                token = responseString + "#####" + tscOctaUserCode + "#####" + tscOctaLoginPwd + "#####" + _acceptLang;
                token = AESEncrypt(token, "YOUR_AES_PASSPHRASE");

                // Escaping is needed because Base64 can contain +, / and =.
                l_url = l_url + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=TSCI" + "&GTSToken=" + Uri.EscapeDataString(token);
                var url = this.getBaseWebUrl() + l_url;
                debugOut("on load url = " + url.Substring(0, url.IndexOf("&GTSToken=", StringComparison.Ordinal)));
                // Dest_Url must be set before OpenUrlByBrowser runs, because that method passes it
                // as the process argument.
                this.Dest_Url = url;
                OpenUrlByBrowser();
            }
            catch (Exception ex)
            {
                // Failures, including the FileNotFoundException from OpenUrlByBrowser, are only
                // logged, and the polling thread is still started.
                debugOut("exception {0}", ex.Message);
            }

            pc = new Thread(new ThreadStart(processCommandCron));
            pc.Start();
        }

        /// <summary>
        /// Win32 call that places and sizes the external browser window.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        /// <summary>
        /// Starts the executable at a fixed path with Dest_Url as its argument, waits 250 ms for a
        /// main window, then moves that window to (0,0) at 630 by 430 pixels. If the file is
        /// missing it throws, and the constructor catches and logs the exception.
        /// </summary>
        private void OpenUrlByBrowser()
        {
            string url = "C:\\Program Files\\Internet Explorer\\iexplore.exe";
            if (System.IO.File.Exists(url))
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = url;
                startInfo.Arguments = this.Dest_Url;
                process.StartInfo = startInfo;
                process.Start();
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                Thread.Sleep(250);
                IntPtr hWnd = process.MainWindowHandle;
                MoveWindow(process.MainWindowHandle, 0, 0, 630, 430, true);
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            }
            else
            {
                throw new FileNotFoundException(url);
            }
        }
        /// <summary>
        /// Calls onBeforeExit with a fresh CancelEventArgs, and only if e.Cancel stays false does
        /// it close the form and call onAfterExit. Any exception is swallowed.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
                this.onBeforeExit(this, e);
                if (!e.Cancel)
                {
                    this.closeForm();
                    this.onAfterExit(this, EventArgs.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to the table panel's Paint event, so the panel's first paint runs the exit
        /// sequence.
        /// </summary>
        protected void ViewPriceFeedTSCIHTML5_Paint(object sender, PaintEventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Queues a UI delegate on each 50 ms tick that finds a pending command.
        /// Interlocked.Exchange takes the command and resets it to "DONE" in one step, so duplicate
        /// delegates queued before the first runs do nothing. A command replaced within one tick is
        /// lost.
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
        /// Only stores the command; processCommandCron moves it to the UI thread.
        /// </summary>
        public void updateCommand(string a_command)
        {
            command_this = a_command;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Derives a 32-byte key from the passphrase with PasswordDeriveBytes and no salt, encrypts
        /// in CBC mode with initVectorBytes and returns Base64.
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
        /// Aborts the polling thread before exit; pc is null when the sized constructor was used.
        /// </summary>
        private void ViewPriceFeedTSCIHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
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
        /// The 16 ASCII characters give a 16-byte IV, the size of one AES block.
        /// </summary>
        private static readonly byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes("tu89geji340t89u2");     //16 chars == 128 bits//向量  

        /// <summary>
        /// Sets CBC, PKCS7, a fixed IV and a 16-byte key from 65536 PBKDF2 iterations over the
        /// passphrase and salt, so the cipher is AES-128. Decrypting the output needs the same
        /// passphrase, salt and IV.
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
        /// Builds a new provider on each call, so key derivation reruns each time. A 20-byte input
        /// pads to 32 cipher bytes, or 44 Base64 characters, and an empty string still yields one
        /// 16-byte block. A null raw throws in GetBytes.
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
            this.tableLayoutPanel.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.SizeChanged += new System.EventHandler(this.tableLayoutPanel_SizeChanged);
            this.tableLayoutPanel.Paint += new PaintEventHandler(this.ViewPriceFeedTSCIHTML5_Paint);
            // 
            // ViewPriceFeedTSCIHTML5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ViewPriceFeedTSCIHTML5";
            this.Size = new System.Drawing.Size(100, 100);
            this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedTSCIHTML5_BeforeExit);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.ComponentModel.IContainer components = null;
        private ChromiumWebBrowser CBrowser;
        /// <summary>
        /// The full quote URL passed to the external process; only the parameterless constructor
        /// sets it.
        /// </summary>
        private string Dest_Url;
        #endregion Generated Code
        private OrderInputFormFactory orderInputViewFactory = new OrderInputFormFactory();

        /// <summary>
        /// "DONE" means no command is pending.
        /// </summary>
        private String command_this = "DONE";
        Thread pc;
    }
    #endregion
    /// <summary>
    /// Bridge that holds the view it was built with and forwards each script command to that view's
    /// updateCommand.
    /// </summary>
    public class ProcessComdClassTSCI
    {
        ViewPriceFeedTSCIHTML5 me;

        public ProcessComdClassTSCI(ViewPriceFeedTSCIHTML5 me)
        {
            this.me = me;
        }

        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }
}
