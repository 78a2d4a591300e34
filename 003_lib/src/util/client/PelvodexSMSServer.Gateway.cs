using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace lib.util.client
{
	/// <summary>
	/// The gateway exchange: one connection per message, which carries the API code, the phone
	/// number, language, code, reference, params, resend flag (Y/N) and text separated by '|' and
	/// ended by ETX; the reply, ended the same way, gives the gateway reference.
	/// </summary>
	public partial class PelvodexSMSServer
	{
		public PelvodexSMSServer() : base( "PELVODEX")
		{
			this.InitializeComponent();
		}

		private void init()
		{
			this.seqNumLock = new object();
			this.processingItems = Hashtable.Synchronized( new Hashtable());
			this.funcProcess = new WaitCallback( this.process);
			this.encoding = Encoding.UTF8;
			this.separator = '|';
			this.endOfMsg = '\u0003';
			this.timeout = 30 * 1000;
		}

		private void process( object a_state)
		{
			SMSMessage msg = (SMSMessage) a_state;
			try
			{
				using ( TcpClient client = new TcpClient( this.host, this.port))
				{
					NetworkStream stream = client.GetStream();
					string request = String.Join( this.separator.ToString(), this.getApiCode(), this.getRawPhoneNumber( msg.Mobile), msg.Lang,
						msg.Code, msg.Reference, msg.Params, msg.IsResend ? "Y" : "N", msg.Msg) + this.endOfMsg;
					byte[] data = this.encoding.GetBytes( request);
					stream.Write( data, 0, data.Length);

					MemoryStream reply = new MemoryStream();
					int b;
					while ( ( b = stream.ReadByte()) >= 0 && b != this.endOfMsg)
						reply.WriteByte( (byte) b);
					msg.Response = this.decodeVendorRef( this.encoding.GetString( reply.ToArray()));
				}
			}
			catch ( Exception ex)
			{
				msg.Exception = ex;
			}
			finally
			{
				msg.setResponseReady();
			}
		}
	}
}
