/*
 * Holds one SMS request and lets a caller wait for its result. The caller blocks in
 * waitForResponse. Another thread that sets Response or Exception and then calls setResponseReady
 * wakes it. The sequence number is set by the sender and used as its dictionary key.
 */
using System;
using System.Threading;

namespace lib.util.client
{
	/// <summary>
	/// SMS message waiting for the response of the gateway
	/// </summary>
	public class SMSMessage
	{
		private string _mobile;
		private string _msg;
		private string _lang;
		private string _code;
		private string _ref;
		private string _params;
		private bool _resend;
		/// <summary>
		/// Auto-reset, so one Set releases one wait and resets. A Set made before the wait is kept,
		/// and the later wait returns at once.
		/// </summary>
		private AutoResetEvent _responseReady;
		private Exception _exception;
		private int _seqNum;
		private string _response;

		public SMSMessage( string a_mobile, string a_msg, string a_lang, string a_code, string a_ref, string a_params, bool a_resend)
		{
			this._mobile = a_mobile;
			this._msg = a_msg;
			this._lang = a_lang;
			this._code = a_code;
			this._ref = a_ref;
			this._params = a_params;
			this._resend = a_resend;
			this._responseReady = new AutoResetEvent( false);
		}

		/// <summary>
		/// Short form with no code, reference or params and with resend false.
		/// </summary>
		public SMSMessage( string a_mobile, string a_msg, string a_lang)
			: this( a_mobile, a_msg, a_lang, null, null, null, false)
		{
		}

		public int SeqNum
		{
			get { return this._seqNum; }
			set { this._seqNum = value; }
		}

		public Exception Exception
		{
			get { return this._exception; }
			set { this._exception = value; }
		}

		public string Response
		{
			get { return this._response; }
			set { this._response = value; }
		}

		public string Mobile
		{
			get { return this._mobile; }
		}

		public string Msg
		{
			get { return this._msg; }
		}

		public string Lang
		{
			get { return this._lang; }
		}

		public string Code
		{
			get { return this._code; }
		}

		public string Reference
		{
			get { return this._ref; }
		}

		public string Params
		{
			get { return this._params; }
		}

		public bool IsResend
		{
			get { return this._resend; }
		}

		public void waitForResponse( int a_timeout_msec)
		{
			// The wait result is discarded, so a timeout can only be told from a signal by
			// Response and Exception still being unset.
			this._responseReady.WaitOne( a_timeout_msec, false);
		}

		public void setResponseReady()
		{
			this._responseReady.Set();
		}
	}
}
