/*
 * Hosts a Chromium browser inside a price-feed view and logs it into a quote page for the MELDAVIA
 * source. The parameterless constructor fetches a token from the web server's probe endpoint. It
 * then reads the user's quote access row from the database, or a fallback row from
 * RTQuotes.GetURL, AES-encrypts each credential field, joins the fields with the token, encrypts
 * the joined string again and loads the quote page with it as the GTSToken query parameter. Page
 * script calls back through the object registered as "external", which stores a command string
 * that a polling thread hands to the UI thread for processCommand.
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
	#region ViewPriceFeedDZHIHTML5 class

	/// <summary>
	/// Its whole content is one docked browser; command_this is the state shared by the script
	/// adapter, the polling thread and the UI thread.
	/// </summary>
	[ComVisible(true)]
	public class ViewPriceFeedDZHIHTML5: ViewPriceFeed  {   

		private TableLayoutPanel tableLayoutPanel;
		private CefSharp.WinForms.ChromiumWebBrowser CBrowser;
		private Thread pc;
		private const int keysize = 256;
		/// <summary>
		/// Holds the latest command posted by page script, with "DONE" meaning nothing is pending;
		/// if several commands arrive within one poll, only the newest survives.
		/// </summary>
		private string command_this = "DONE";
		private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("<INIT_VECTOR_16B>");

		private obmeno.control.OrderInputFormFactory orderInputViewFactory = new obmeno.control.OrderInputFormFactory();	

		/// <summary>
		/// Takes the size as "width,height", e.g. "610,390", split on the comma with each half
		/// converted by Library.toInt. This constructor only builds the layout and sets the size;
		/// it creates no browser and starts no polling thread.
		/// </summary>
		public ViewPriceFeedDZHIHTML5(string a_size): base() {
			// to fix the heading lost
			InitializeComponent ();
			base.init(Library.toInt(a_size.Split(',') [0]),Library.toInt(a_size.Split(',') [1]));
			
		}

		public ViewPriceFeedDZHIHTML5(): base() {
			// to fix the heading lost
			InitializeComponent ();
			base.init(610,390);

			// The assembly resolver is subscribed once per process; the shared flag stops later
			// views from subscribing it again.
			if (!obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime)
			{
				CefRuntime.SubscribeAnyCpuAssemblyResolver();
				obmeno.ui2.ui.ViewPriceFeedHTML5Config.ResolvedCefRuntime = true;
			}

			
			try
			{
				// Cef.Initialize may run only once per process, so it is skipped when another view
				// has already started the runtime.
				if (!Cef.IsInitialized)
				{
					CefSharp.WinForms.CefSettings settings = new CefSharp.WinForms.CefSettings();
					Cef.Initialize(settings, performDependencyCheck: true, browserProcessHandler: null);
				}
				// The browser starts on this address; the Load call at the end of the try block
				// navigates it to the quote URL built below.
				CBrowser = new CefSharp.WinForms.ChromiumWebBrowser("http://pricehub.example/q_/login");

				CBrowser.Dock = DockStyle.Fill;
				CBrowser.DownloadHandler = new MeldaviaDownloadHandler();


				CefSharpSettings.WcfEnabled = true;
				CBrowser.JavascriptObjectRepository.Settings.LegacyBindingEnabled = true;
				// With legacy binding, page script reaches the adapter under the name "external"
				// and can call its processCommand method.
				CBrowser.JavascriptObjectRepository.Register("external", new ProcessMELDAVIAComdClass(this), false, BindingOptions.DefaultBinder);

				tableLayoutPanel.Controls.Add(CBrowser);

				MTSCommonClientSetting cs = MTSClientInfo.CurrentCommonClientSetting;
				
				// The quote page path comes from client settings; query parameters are appended
				// below and the base web URL is prefixed at the end.
				string urlPath = cs.ServerSetting.UrlRTQuotes;

				// Allows TLS 1.0 through 1.2 for the token request that follows;
				// ServicePointManager settings apply to the whole process.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
				
				string getUrl = "/obmeno.web/Web2/app/probe.aspx?action=PelvodexQuoteGetToken";
				string urlString = getBaseWebUrl() + getUrl;
				var request = (HttpWebRequest)WebRequest.Create(urlString);
				// The token is fetched synchronously and the whole response body is taken as the
				// token. A network failure jumps to the catch, leaving the browser on its start
				// address.
				var response = (HttpWebResponse)request.GetResponse();
				// Get the response stream  
				StreamReader reader = new StreamReader(response.GetResponseStream());
				string token = reader.ReadToEnd();


				lib.service.ISecurityService service = (ISecurityService)lib.util.ObjectRepository.getServerService(ServiceNames.SECURITY);
				IDictionary remarks = service.getUserRemarks();

				string login_user = "";
				string login_password = "";
				string login_url = "";
				string login_loginid = "";
				string login_lang = "";
				string login_env_code = "";
				string login_broker_code = "";
				
				ParameterRow pr2 = new ParameterRow();
				DataTable dt2 = new DataTable();
				pr2.addParameter("cacc_user_code", ClientInfo.CurrentLogonUser);
				if (Library.isEmpty(""))
				{
					pr2.addNullParameter("cacc_user_type");
				}
				else
				{
					pr2.addParameter("cacc_user_type", "");
				}

				// Lists the quote sources the logged-on user can access; only the first row whose
				// iv_code is "MELDAVIA" is used.
				dt2 = ClientInfo.CurrentDBEngine.retrieveTable("MeldaviaMktData.GetPriceQuoteAccess", pr2);

				DataRow dr_this = null;
				foreach (DataRow dr in dt2.Rows)
				{
					if (dr["iv_code"].ToString() == "MELDAVIA")
					{
						dr_this = dr;
						break;
					}
				}
					
				if (dr_this != null)
				{
					login_user = "";
					login_loginid = "";
					login_password = "";
					login_env_code = "";

					login_loginid = AESEncrypt(Library.toString(dr_this["login_id"]), "<AES_PASSPHRASE>");
					login_password = AESEncrypt(Library.toString(dr_this["password"]), "<AES_PASSPHRASE>");
					login_env_code = AESEncrypt(Library.toString(dr_this["iv_broker_code"]), "<AES_PASSPHRASE>");
					login_broker_code = AESEncrypt(Library.toString(dr_this["iv_param"]), "<AES_PASSPHRASE>");
					
					login_lang = AESEncrypt(ClientInfo.CurrentLanguage, "<AES_PASSPHRASE>");
					
					login_url = Library.toString(dr_this["rt_quote_page_url"]);
					// Six parts joined by "#####" in fixed order: token, login id, password,
					// language, then the values from iv_broker_code and iv_param. Apart from the
					// token, every part is Base64 and so cannot contain '#'.
					login_user = token + "#####" + login_loginid + "#####" + login_password + "#####" + login_lang + "#####" + login_env_code + "#####" + login_broker_code ;
					login_user = AESEncrypt(login_user, "<AES_PASSPHRASE>");
						

					// EscapeDataString is needed because Base64 output holds '+', '/' and '='; an
					// unescaped '+' would be read back as a space.
					urlPath = urlPath + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=MELDAVIA&loginurl=" + Uri.EscapeDataString(login_url) + "&GTSToken=" + Uri.EscapeDataString(login_user);					

				} 
				else
				{	
					// fall back to the delayed quote login when no access is set up
					ParameterRow pr = new ParameterRow();
					DataTable dt = new DataTable();
					pr.addParameter("iv_code", "MELDAVIA");
					pr.addParameter("rank", "1");
					pr.addParameter("exchange_code", "HKEX");
					dt = ClientInfo.CurrentDBEngine.retrieveTable("RTQuotes.GetURL", pr);				
					// Rows[0] throws when RTQuotes.GetURL returns no rows; the catch then logs the
					// message and no quote page is loaded.
					DataRow dr_this2 = dt.Rows[0];
										
					login_loginid = AESEncrypt("anonymous", "<AES_PASSPHRASE>");
					login_password = AESEncrypt("<DELAYED_QUOTE_PASSWORD>", "<AES_PASSPHRASE>");
					login_env_code = AESEncrypt(Library.toString(dr_this2["iv_broker_code"]), "<AES_PASSPHRASE>");
					login_broker_code = AESEncrypt(Library.toString(dr_this2["iv_param"]), "<AES_PASSPHRASE>");
					login_lang = AESEncrypt(ClientInfo.CurrentLanguage, "<AES_PASSPHRASE>");					
					login_url = Library.toString(dr_this2["rt_quote_page_url"]);
					login_user = token + "#####" + login_loginid + "#####" + login_password + "#####" + login_lang + "#####" + login_env_code + "#####" + login_broker_code ;
					login_user = AESEncrypt(login_user, "<AES_PASSPHRASE>");

					urlPath = urlPath + "?site=" + AppInfo.CurrentSecuritySession.site + "&iv=MELDAVIA&loginurl=" + Uri.EscapeDataString(login_url) + "&GTSToken=" + Uri.EscapeDataString(login_user);					
				}

				string fullUri = getBaseWebUrl() + urlPath;
				// Only the part before '?' is logged, so the encrypted login parameter stays out
				// of the debug output.
				debugOut("on load url = " + fullUri.Split('?')[0]);
				CBrowser.Load(fullUri);
			} catch (Exception ex) {
				debugOut("exception {0}", ex.Message);
			}  

			// This sits after the try/catch, so the polling thread starts even when browser setup
			// failed.
			pc = new Thread(new ThreadStart(this.processCommandCron));
			pc.Start();

		}

		/// <summary>
		/// Every 50 ms, if a command is pending, queues a delegate on the UI thread. The delegate
		/// takes the command and resets it to "DONE" in one Interlocked.Exchange, so when several
		/// delegates are queued before the first runs, only one calls processCommand and the others
		/// see "DONE".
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
		/// Called by ProcessMELDAVIAComdClass; it only records the command, overwriting any command
		/// still pending.
		/// </summary>
		public void updateCommand(string a_command)
		{
			command_this = a_command;
		}


		/// <summary>
		/// Derives a 32-byte key (keysize 256 / 8) from the passphrase with PasswordDeriveBytes and
		/// no salt, encrypts the UTF-8 text in CBC mode with the fixed initVectorBytes, and returns
		/// Base64.
		/// </summary>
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
		/// Aborts the polling thread as the view closes; without this its loop keeps running after
		/// the view is gone.
		/// </summary>
		private void ViewPriceFeedDZHIHTML5_BeforeExit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(pc != null && pc.IsAlive) pc.Abort();
		}

		private void tableLayoutPanel_SizeChanged(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Rfc2898DeriveBytes with a fixed salt and 65536 iterations turns the key string into 16
		/// bytes, so the cipher is AES-128 in CBC mode with PKCS7 padding and a fixed IV. The same
		/// key and text therefore always give the same output.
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
		/// PKCS7 pads the ciphertext to a multiple of 16 bytes: a 5-byte input such as "en-US"
		/// becomes 16 bytes, which is 24 Base64 characters, as does an empty string. The
		/// 65536-iteration key derivation runs again on each call.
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


		#region Code generated by the Form Designer.
				
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// BeforeExit is wired here, so views built by either constructor abort the polling thread
		/// on close.
		/// </summary>
		private void InitializeComponent() {	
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
			this.BeforeExit += new System.ComponentModel.CancelEventHandler(this.ViewPriceFeedDZHIHTML5_BeforeExit);
			this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
	#endregion

	#region adapter

	/// <summary>
	/// The adapter exposed to page script; it keeps the view and forwards each command to
	/// updateCommand.
	/// </summary>
	public class ProcessMELDAVIAComdClass
	{
		private ViewPriceFeedDZHIHTML5 me;		
		public ProcessMELDAVIAComdClass(ViewPriceFeedDZHIHTML5 me)
		{
			this.me = me;		
		}
		public void processCommand(string a_command)
		{
			me.updateCommand(a_command);			
		}
	}

	public class MeldaviaDownloadHandler : IDownloadHandler
	{
		public void OnBeforeDownload(IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
		{
			// Saves into the current working directory with a save dialog; GetFileName strips any
			// directory part from the suggested name.
			callback.Continue(System.IO.Directory.GetCurrentDirectory() + "\\" + System.IO.Path.GetFileName(downloadItem.SuggestedFileName), showDialog: true);
		}

		public void OnDownloadUpdated(IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
		{
			if (downloadItem.IsComplete || downloadItem.IsCancelled)
			{
				// Closes the whole browser once a download completes or is cancelled.
				browser.CloseBrowser(forceClose: true);
			};
		}
		public void OnBeforeDownload(CefSharp.IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
		{

		}

		public void OnDownloadUpdated(CefSharp.IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
		{

		}

		public bool CanDownload(CefSharp.IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
		{
			// Every download request is allowed.
			return true;
		}
	}

	#endregion	
}
