/*
 * Queues batches of e-mails for sending in the background. Each queueSend call takes a new
 * sequence number under a lock, stores its arguments in processingItems under that number, and
 * hands the number to a thread-pool work item through funcProcess. The number, as text, is
 * returned to the caller as the reference of the queued item. start records the site and calls
 * init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;

using lib.data;
using lib.info;

namespace lib.util.client
{
	/// <summary>
	/// E-statement mailer which queues the e-mails and sends them in the background.
	/// </summary>
	public partial class PelvodexEStmtMailer : EStmtMailerBase
	{
		#region -- private fields --

		private string site;
		private IContainer components;
		private WaitCallback funcProcess;
		private IDictionary processingItems;
		private int seqNum;
		private object seqNumLock;
		private EmailServer emailServer;
		private Encoding encoding;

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

		/// <summary>
		/// The increment and read happen under seqNumLock, so concurrent callers never get the same
		/// number; if seqNum is 4, one caller gets 5 and the next gets 6.
		/// </summary>
		private int getSeqNum()
		{
			lock ( this.seqNumLock)
			{
				this.seqNum++;
				return this.seqNum;
			}
		}

		#endregion -- private method --

		#region -- public method --

		public override void start( string a_site)
		{
			this.site = a_site;
			this.init();
		}

		/// <summary>
		/// Queue the e-mails for sending, returns the reference of the queued item
		/// </summary>
		public override string queueSend( ParameterRow a_param, string a_smtp_server, string a_smtp_user_and_pwd, IList<Email> a_emails, string a_attach_server_path, string a_securityMode, int a_timeout)
		{
			int seq = this.getSeqNum();

			// The entry is stored before the work item is queued, so it already exists when the
			// work item receives seq; the array keeps the parameters in their declared order.
			this.processingItems[seq] = new object[] { a_param, a_smtp_server, a_smtp_user_and_pwd, a_emails, a_attach_server_path, a_securityMode, a_timeout };
			ThreadPool.QueueUserWorkItem( this.funcProcess, seq);

			this.debugOut( "PelvodexEStmtMailer::queueSend: queued item {0}.", seq);

			return seq.ToString();
		}

		public override string queueSend( ParameterRow a_param, string a_smtp_server, string a_smtp_user_and_pwd, Email a_email, string a_attach_server_path, string a_securityMode, int a_timeout)
		{
			// A single e-mail is wrapped in a one-element list and goes through the list overload,
			// so it gets its own sequence number and dictionary entry in the same way.
			List<Email> emails = new List<Email>();
			emails.Add( a_email);

			return this.queueSend( a_param, a_smtp_server, a_smtp_user_and_pwd, emails, a_attach_server_path, a_securityMode, a_timeout);
		}

		#endregion -- public method --
	}
}
