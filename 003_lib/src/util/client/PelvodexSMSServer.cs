/*
 * Hands SMS messages to a gateway in the background while the caller waits. start splits the host
 * info into host and port and calls init. sendSMS wraps the arguments in an SMSMessage and gives
 * it a sequence number. It registers the message in processingItems and queues it to the thread
 * pool through funcProcess. It then blocks on the message until it is signalled or the timeout
 * passes. The entry is always removed afterwards, and a stored exception is rethrown. Subclasses
 * change only getHostInfo and getApiCode.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace lib.util.client
{
	/// <summary>
	/// SMS server which hands the messages to the SMS gateway in the background
	/// and waits for the gateway response.
	/// </summary>
	public partial class PelvodexSMSServer : SMSServerBase
	{
		#region -- private fields --

		private string site;
		private string host;
		private int port;
		private string pwd;
		private string encryptPwd;
		private IContainer components;
		private WaitCallback funcProcess;
		private IDictionary processingItems;
		private int timeout;
		private int seqNum;
		private object seqNumLock;
		private Encoding encoding;
		private char separator;
		private char endOfMsg;
		private bool _DEBUG;

		#endregion -- private fields --

		#region -- private method --

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		private void debugOut( object a_msg, params Object[] a_param)
		{
			if ( a_param != null && a_param.Length > 0)
				System.Diagnostics.Debug.WriteLine( a_msg.ToString(), a_param);
			else
				System.Diagnostics.Debug.WriteLine( a_msg);
		}

		private int getSeqNum()
		{
			lock ( this.seqNumLock)
			{
				this.seqNum++;
				return this.seqNum;
			}
		}

		#endregion -- private method --

		#region -- public, protected method --

		public override void start( string a_site)
		{
			this.site = a_site;

			// host info is given as "host:port"
			string hostInfo = this.getHostInfo( a_site);
			if ( hostInfo != null)
			{
				// For "gw:9000" the host is "gw" and the port is 9000. Without a colon, only the
				// host is set and the port keeps its value. A non-numeric port makes TryParse set
				// it to 0.
				string[] parts = hostInfo.Split( ':');
				this.host = parts[0];
				if ( parts.Length > 1)
					int.TryParse( parts[1], out this.port);
			}

			this.init();
		}

		protected virtual string getHostInfo( string a_site)
		{
			return EnvInfo.getProp( "SMS_GATEWAY", "sms.example:9000");
		}

		protected virtual string getApiCode()
		{
			return "API_CODE_PLACEHOLDER";
		}

		/// <summary>
		/// Keep the digits of the phone number only
		/// </summary>
		public override string getRawPhoneNumber( string a_phone)
		{
			// A null number is returned as null; otherwise every non-digit is dropped, so "(12)
			// 34-5" becomes "12345".
			if ( a_phone == null)
				return null;

			StringBuilder sb = new StringBuilder();
			foreach ( char c in a_phone)
			{
				if ( Char.IsDigit( c))
					sb.Append( c);
			}

			return sb.ToString();
		}

		public override string sendSMS( string a_mobile, string a_msg, string a_lang, string a_code, string a_ref, string a_params, bool a_resend)
		{
			SMSMessage msg = new SMSMessage( a_mobile, a_msg, a_lang, a_code, a_ref, a_params, a_resend);
			msg.SeqNum = this.getSeqNum();

			this.processingItems[msg.SeqNum] = msg;
			try
			{
				ThreadPool.QueueUserWorkItem( this.funcProcess, msg);
				// Returns once the message is signalled or timeout milliseconds have passed. If
				// neither Response nor Exception was set by then, the method returns null.
				msg.waitForResponse( this.timeout);
			}
			finally
			{
				// The entry is removed in finally, so it is dropped even when queuing or waiting
				// throws.
				this.processingItems.Remove( msg.SeqNum);
			}

			if ( msg.Exception != null)
				throw msg.Exception;

			return msg.Response;
		}

		#endregion -- public, protected method --
	}
}
