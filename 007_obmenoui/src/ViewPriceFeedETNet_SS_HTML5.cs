/*
 * Hosts a Chromium browser in a price-feed view and opens the ETNET_SS real-time quote page with
 * an encrypted login parameter. The parameterless constructor fetches a token from the probe
 * endpoint and encrypts the quote user name and password from the security service's user remarks,
 * together with the language. It joins these with the token, encrypts the result again and loads
 * RTQuotes.aspx with it as GTSToken. Page script sends commands through the "external" adapter
 * into a pending-command field that a polling thread hands to the UI thread, and
 * SetProductToPriceFeed drives the page the other way.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;
using lib.ui;
using lib.util;
using lib.data;
using lib.info;
using lib.client;

using lib.service;
using lib.exception;

using mts.info;
using obmeno.control;
using System.Data;
using System.IO.Ports;
using CefSharp;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.IO;


namespace obmeno.ui {
	#region ViewPriceFeedETNet_SS_HTML5 class

	[ComVisible(true)]
	public class ViewPriceFeedETNet_SS_HTML5: ViewPriceFeed  {   

		private TableLayoutPanel tableLayoutPanel;
		private CefSharp.WinForms.ChromiumWebBrowser CBrowser;
		private Thread pc;
		private const int keysize = 256;
		private string command_this = "DONE";
		private System.ComponentModel.IContainer components = null;
		private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("<INIT_VECTOR_16B>");
		
		private obmeno.control.OrderInputFormFactory orderInputViewFactory = new obmeno.control.OrderInputFormFactory();

		/// <summary>
		/// The size string is "width,height", e.g. "640,460". This constructor creates no browser
		/// and no polling thread.
		/// </summary>
		public ViewPriceFeedETNet_SS_HTML5(string a_size): base() {
			// to fix the heading lost
			InitializeComponent ();
			base.init(Library.toInt(a_size.Split(',') [0]),Library.toInt(a_size.Split(',') [1]));
			
		}

		public ViewPriceFeedETNet_SS_HTML5(): base() {
			// to fix the heading lost
			InitializeComponent ();
			base.init(640,460);

			// Subscribed once per process; the shared flag stops other views from repeating it.
			if (!obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
			{
				CefRuntime.SubscribeAnyCpuAssemblyResolver();
				obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
			}
						
			try
			{
				if (!Cef.IsInitialized)
				{
					CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
					Cef.Initialize(settings, performDependencyCheck: true, browserProcessHandler: null);
				}
				
				// A relative start address; the final Load call navigates to the full URL built
				// below.
				CBrowser = new CefSharp.WinForms.ChromiumWebBrowser("/obmeno.web/RTQuotes_ETNet_GetToken.aspx");

				CBrowser.Dock = DockStyle.Fill;

				
				CefSharpSettings.WcfEnabled = true;
				CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
                // Page script reaches the view through this adapter, registered under "external"
                // with legacy binding.
                CBrowser.JavascriptObjectRepository.Register("external", new ProcessComdClassETNet_SS(this), false, BindingOptions.DefaultBinder);
				
				tableLayoutPanel.Controls.Add(CBrowser);

				MTSCommonClientSetting cs = MTSClientInfo.CurrentCommonClientSetting;
				
				string urlPath = "/obmeno.web/RTQuotes.aspx";
				
				// Site SELVINIA leaves TLS 1.0 out of the allowed protocols, while other sites
				// allow 1.0 through 1.2; the setting is process-wide.
				if (lib.info.AppInfo.CurrentSecuritySession.site == "SELVINIA") {
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;						
				} else {
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;					
				}

				string getUrl = "/obmeno.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
				string urlString = getBaseWebUrl() + getUrl;
				var request = (HttpWebRequest)WebRequest.Create(urlString);
				var response = (HttpWebResponse)request.GetResponse();
				// Get the response stream  
				StreamReader reader = new StreamReader(response.GetResponseStream());
				// The whole response body is the token; a failed request jumps to the catch and no
				// quote page is loaded.
				string token = reader.ReadToEnd();
				

				lib.service.ISecurityService service = (ISecurityService)lib.util.ObjectRepository.getServerService(ServiceNames.SECURITY);
				// The remarks supply the ETNET_RTQUOTE_USER and ETNET_RTQUOTE_PWD values encrypted
				// below.
				IDictionary remarks = service.getUserRemarks();


				string login_param = "";
				
				string login_user = "";
				string login_password = "";
				string login_lang ="";
				
				
				login_user = AESEncrypt(Library.toString( remarks["ETNET_RTQUOTE_USER"]), "<AES_PASSPHRASE>");
				// A password remark that counts as empty is replaced by "", which still encrypts
				// to one padding block, or 24 Base64 characters.
				login_password = AESEncrypt(Library.toString(Library.isEmpty(remarks["ETNET_RTQUOTE_PWD"]) ? "" : remarks["ETNET_RTQUOTE_PWD"] ), "<AES_PASSPHRASE>");
				login_lang = AESEncrypt(ClientInfo.CurrentLanguage, "<AES_PASSPHRASE>");
				
				// Four parts joined by "#####" in fixed order: token, user, password, language;
				// the joined string is then encrypted once more.
				login_param = token + "#####" + login_user + "#####" + login_password + "#####" + login_lang;
				login_param = AESEncrypt(login_param, "<AES_PASSPHRASE>");

				// Escaping keeps the Base64 characters '+', '/' and '=' intact in the query
				// string.
				urlPath = urlPath + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=ETNET_SS&GTSToken=" + Uri.EscapeDataString(login_param) ;
				
				string fullUri = getBaseWebUrl() + urlPath;
				// Only the part before '?' is logged, so the login parameter stays out of the
				// debug output.
				debugOut("on load url = " + fullUri.Split('?')[0]);
				CBrowser.Load(fullUri);
			} catch (Exception ex) {
				debugOut("exception {0}", ex.Message);
			}  

			// Started after the try/catch, so it runs even when browser setup failed.
			pc = new Thread(new ThreadStart(this.processCommandCron));
			pc.Start();
		}

		/// <summary>
		/// Every 50 ms, queues a delegate on the UI thread while a command is pending;
		/// Interlocked.Exchange lets only one queued delegate take the command and call
		/// processCommand.
		/// </summary>
		public void processCommandCron()
		{
			while (pc.IsAlive)
			{
				if (command_this != "DONE")
				{
					this.BeginInvoke(new MethodInvoker(() =>
					{
						string cc = Interlocked.Exchange(ref command_this, "DONE");
						if (cc != "DONE") processCommand(cc);
					}));
				};
				
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Records the command for the polling loop, replacing any command not yet handled.
		/// </summary>
		public void updateCommand(string a_command)
		{
			command_this = a_command;
		}


		public string sEncrypt(string plainText, string passPhrase)
		{
			// Encoding
			byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
			// Initialization and Encryption
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(passPhrase, null);
			byte[] pBytes = pdb.GetBytes(keysize / 8);
			using (RijndaelManaged sa = new RijndaelManaged() { Mode = CipherMode.CBC })
			{
				using (ICryptoTransform ct = sa.CreateEncryptor(pBytes, initVectorBytes))
				{
					using (MemoryStream ms = new MemoryStream())
					{
						using (CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write))
						{
							cs.Write(plainTextBytes, 0, plainTextBytes.Length);
							cs.FlushFinalBlock();
							byte[] cipherTextBytes = ms.ToArray();
							return Convert.ToBase64String(cipherTextBytes);
						}
					}
				}
			}
		}


						
		private void debugOut(object a_msg, params object[] a_param) {
			Library.debugOut (this, a_msg, a_param);
		}

		/// <summary>
		/// Aborts the polling thread as the view closes.
		/// </summary>
		private void ViewPriceFeedQuotePowerHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(pc != null && pc.IsAlive) pc.Abort();
		}

		private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Derives a 16-byte key with Rfc2898DeriveBytes (fixed salt, 65536 iterations), giving
		/// AES-128 in CBC mode with PKCS7 padding and a fixed IV, so equal inputs encrypt
		/// identically.
		/// </summary>
		private static ICryptoTransform GetCryptoTransform(AesCryptoServiceProvider csp, bool encrypting, string key)
		{
			csp.Mode = CipherMode.CBC;
			csp.Padding = PaddingMode.PKCS7;

			var spec = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(key),
				Encoding.UTF8.GetBytes("<ZENTEDEX_SALT>"), 65536);

			var key1 = spec.GetBytes(16);

			csp.IV = Encoding.UTF8.GetBytes("<AES_IV_16BYTES>");
			csp.Key = key1;
			if (encrypting)
			{
				return csp.CreateEncryptor();
			}
			return csp.CreateDecryptor();
		}

		/// <summary>
		/// Returns Base64 of the padded ciphertext; a 5-byte input becomes 16 bytes, or 24
		/// characters.
		/// </summary>
		public string AESEncrypt(string raw, string key)
		{
			using (var csp = new AesCryptoServiceProvider())
			{
				var ct = GetCryptoTransform(csp, true, key);
				var inputBuffer = Encoding.UTF8.GetBytes(raw);
				var output = ct.TransformFinalBlock(inputBuffer, 0, inputBuffer.Length);
				var encryptedText = Convert.ToBase64String(output);
				return encryptedText;
			}
		}

		/// <summary>
		/// Runs ChangeStock('code') in the page asynchronously, e.g. code 00700 gives
		/// ChangeStock('00700');. Nothing is sent when the browser was never created, as with the
		/// sized constructor.
		/// </summary>
		public override void SetProductToPriceFeed(string a_exchange, string a_product_code)
		{
			if (this.CBrowser != null)
			{
				string n = "ChangeStock('" + a_product_code + "');";
				CBrowser.ExecuteScriptAsync(n);
			}
		}

		#region Code generated by the Form Designer.

		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// BeforeExit is wired here, so either constructor's view aborts the polling thread on
		/// close.
		/// </summary>
		private void InitializeComponent() {	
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
	#endregion

	#region adapter

    /// <summary>
    /// The object page script calls as "external"; it forwards each command to the view's
    /// updateCommand.
    /// </summary>
    public class ProcessComdClassETNet_SS
    {
        private ViewPriceFeedETNet_SS_HTML5 me;
        public ProcessComdClassETNet_SS(ViewPriceFeedETNet_SS_HTML5 me)
        {
            this.me = me;
        }
        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }

	#endregion
}
