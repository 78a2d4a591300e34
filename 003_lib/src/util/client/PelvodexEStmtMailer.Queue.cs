/*
 * Sends each queued item's e-mails through a DefaultEmailServer in a server thread session for the
 * mailer's site, then takes the item off the processing table whether the sending worked or not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using lib.data;
using lib.info;
using lib.security;

namespace lib.util.client
{
	/// <summary>
	/// The queue's worker: each queued item is sent through the e-mail server, which logs it, and
	/// then leaves the queue.
	/// </summary>
	public partial class PelvodexEStmtMailer
	{
		public PelvodexEStmtMailer() : base( "PELVODEX")
		{
			this.InitializeComponent();
		}

		private void init()
		{
			this.seqNumLock = new object();
			this.processingItems = Hashtable.Synchronized( new Hashtable());
			this.funcProcess = new WaitCallback( this.process);
			this.emailServer = new DefaultEmailServer();
			this.encoding = Encoding.UTF8;
		}

		private void process( object a_state)
		{
			// Items are object arrays keyed by the state: the ParameterRow at 0, the Email list at
			// 3, and the other values passed to sendEmail in index order.
			object[] item = (object[]) this.processingItems[a_state];
			SecurityServiceUtil.startServerThreadSession( this, this.site);
			try
			{
				// An e-mail that throws stops the rest of that item's list; the error only goes to
				// the debug output.
				foreach ( Email email in (IList<Email>) item[3])
					( (EmailServerBase) this.emailServer).sendEmail( (string) item[1], (string) item[2], email, (string) item[4], (string) item[5], (int) item[6], (ParameterRow) item[0], this.site);
			}
			catch ( Exception ex)
			{
				this.debugOut( "PelvodexEStmtMailer::process: item {0} failed: {1}", a_state, ex.Message);
			}
			finally
			{
				this.processingItems.Remove( a_state);
			}
		}
	}
}
