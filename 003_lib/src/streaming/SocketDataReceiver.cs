/*
 * Republishes the header, message and disconnect events of a HeaderMessageSocketReader under this
 * component's name, so subscribers see the receiver as the sender. headerSize is read straight
 * from the assigned SocketListener.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lib.streaming
{
	public class SocketDataReceiver : Component
	{
		/// <summary>
		/// Each of the three events is raised from the matching msgReader handler below, with the
		/// reader's arguments passed through unchanged.
		/// </summary>
		public event HeaderMessageSocketReaderEventHandler HeaderReceived;

		public event HeaderMessageSocketReaderEventHandler MessageReceived;

		public event HeaderMessageSocketReaderEventHandler SocketDisconnected;

		protected SocketListener listener;

		private HeaderMessageSocketReader msgReader;
		private System.ComponentModel.IContainer components;

		public SocketDataReceiver(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			
			InitializeComponent();
		}
		
		public SocketDataReceiver()
		{
			
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
		
		public int headerSize
		{
			get
			{
				// listener must be assigned first; while it is null this getter throws
				// NullReferenceException.
				return ( listener.headerSize );
			}
		}

		private void listener_SocketConnected(object sender, SocketListenerEventArgs e)
		{
		}
		
		private void msgReader_HeaderReceived(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			// With no subscribers the event is dropped; the null check avoids invoking an empty
			// delegate.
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
			if ( SocketDisconnected != null )
				SocketDisconnected( this, e );
		}

		public void startListening( int a_port )
		{
		}

		public void stopListening()
		{
		}
		
		/// <summary>
		/// Virtual so subclasses can supply the reply; params lets callers pass several byte arrays
		/// as separate arguments.
		/// </summary>
		public virtual void sendResponseData( System.Net.Sockets.Socket a_socket, params byte[][] a_data )
		{
		}
	}
}
