/*
 * A sending component that relays HeaderMessageSocketReader events with itself as sender, in the
 * same pattern as SocketDataReceiver. sendData is the virtual entry point for writing byte arrays
 * to a host and port. createSocketConnector returns null as written, and connectors is a
 * per-instance Hashtable.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace lib.streaming
{
	public class SocketDataSender : Component
	{
		public event HeaderMessageSocketReaderEventHandler HeaderReceived;

		public event HeaderMessageSocketReaderEventHandler MessageReceived;

		public event HeaderMessageSocketReaderEventHandler SocketDisconnected;

		/// <summary>
		/// A plain Hashtable, so access from several threads needs a lock around it.
		/// </summary>
		private IDictionary connectors = new Hashtable();

		private HeaderMessageSocketReader msgReader;
		private System.ComponentModel.IContainer components;

		public SocketDataSender(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			
			InitializeComponent();
		}
		
		public SocketDataSender()
		{
			
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
		
		/// <summary>
		/// Returns null, so any caller must handle a null connector.
		/// </summary>
		private SocketConnector createSocketConnector( string a_host,
		                                               int a_port )
		{
			return ( null );
		}
		
		/// <summary>
		/// Implements of sending to server. 
		/// may be send to http server/ back end server/ port forwarder server
		/// </summary>
		public virtual void sendData( string a_host, int a_port, params byte[][] a_data )
		{
		}


		private void msgReader_HeaderReceived(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			// Without subscribers the header event is dropped; the reader's arguments are passed
			// through unchanged with this component as sender.
			if ( HeaderReceived != null )
				HeaderReceived( this, e );
		}
		
		private void msgReader_MessageReceived(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			if ( MessageReceived != null )
				MessageReceived( this, e );
		}

		private void msgReader_SocketDisconnected(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			// Relays disconnects the same way, so subscribers never see the reader object as
			// sender.
			if ( SocketDisconnected != null )
				SocketDisconnected( this, e );
		}
	}
	
}
