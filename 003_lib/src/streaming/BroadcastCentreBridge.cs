using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

using lib.service;
using lib.ui;

using lib.util;

namespace lib.streaming
{
	/// <summary>
	/// Mediator class for the slave broadcast centre to connect the master BC
	/// and act as BC service to the downlevel streaming sockets
	/// </summary>
	public class BroadcastCentreBridge : BroadcastCentre
	{
		#region -- event --

		public event EventHandler ConnectionStatusChanged;

		#endregion -- event --


		#region -- private fields --

		/// <summary>
		/// Client connect to the BC
		/// </summary>
		private StreamingSocketConnector streamSocketConnector;

		/// <summary>
		/// Streaming filter
		/// </summary>
		private StreamingFilter filter;

		private lib.util.TimerProcess reconnectTimer;

		private System.ComponentModel.IContainer components;

		#endregion -- private fields --

		#region -- constructor --

		public BroadcastCentreBridge(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			this.reconnectTimer = new TimerProcess( new ReconnectTimer( this));
		}

        public BroadcastCentreBridge()
        {
            InitializeComponent();

            this.reconnectTimer = new TimerProcess( new ReconnectTimer( this));
        }

		#endregion -- constructor --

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

		#endregion -- private method --

		#region -- public method --

		/// <summary>
		/// setFilter and isPrimaryBroadcastCentreConnectionReady use the connector created here, so
		/// this must run first. Each call replaces the connector.
		/// </summary>
		public void setPrimaryBroadcastCentreInfo( string a_primary_bc_service_name, string a_primary_bc_host_name, int a_primary_bc_remoting_port, StreamingFilter a_filter)
		{
			// register primary client
			this.streamSocketConnector = new StreamingSocketConnector( IPConnector.HostListener.RegisterMethodName);
			this.streamSocketConnector.prepareClientCallback();

			this.streamSocketConnector.SocketDisconnected += new StreamingSocketConnectorEventHandler( streamSocketConnector_SocketDisconnected);
			this.streamSocketConnector.StreamingMessageReceived += new StreamingSocketConnectorEventHandler( streamSocketConnector_StreamingMessageReceived);

			// register to the primary streaming source
			this.filter = a_filter;
			this.streamSocketConnector.connect( a_primary_bc_service_name, a_primary_bc_host_name, a_primary_bc_remoting_port, a_filter);
		}

		private void streamSocketConnector_SocketDisconnected(object sender, StreamingSocketConnectorEventArgs e)
		{
			debugOut( "BC Bridge disconnected!!");

			// A disconnect starts the reconnect timer. ensureConnected stops it once the
			// connection checks out.
			this.reconnectTimer.start();

			if ( this.ConnectionStatusChanged != null)
				this.ConnectionStatusChanged( this, new EventArgs());
		}

		private void streamSocketConnector_StreamingMessageReceived(object sender, StreamingSocketConnectorEventArgs e)
		{
			// Messages from the primary are re-queued locally, so they reach local sockets only
			// while this bridge is listening.
			sendMsg( e.message);
		}

		/// <summary>
		/// Check if the primary broadcast centre is connectable
		/// </summary>
		/// <returns></returns>
		public bool isPrimaryBroadcastCentreConnectionReady()
		{
			return this.streamSocketConnector.isConnectionOkay( this.filter);
		}

		public override void setFilter(string a_id, StreamingFilter a_filter)
		{
			// The filter is kept so reconnects can send it to the primary again.
			this.filter = a_filter;

			// set the filter into the primary streaming source
			this.streamSocketConnector.setFilter( a_filter);

			// set the filter into the local streaming source
			base.setFilter (a_id, a_filter);
		}

		public void ensureConnected()
		{
			if( this.streamSocketConnector != null && this.streamSocketConnector.isConnectionOkay( this.filter))
			{
				// cancel tick
				reconnectTimer.stop();
			}
			else
			{
				// For innter streaming source, it must be able to reconnect to the primary source
				// until the primary source came into being.

				// reconnect back, rebuilding connection, and
				// re-new filter
				try
                {
					// If the socket is still connected, only the filter is re-sent. A full
					// reconnect follows when the socket is gone or the check fails.
					if ( this.streamSocketConnector.m_socket == null || !this.streamSocketConnector.m_socket.Connected)
					{	// go on to reconnect
					}
					else
					{
						this.streamSocketConnector.setFilter( this.filter);
						if ( this.streamSocketConnector.isConnectionOkay())
						{
							debugOut( "#### Filter RE-SETUP COMPLETED ####");
							return;
						}
					}
                }
                catch ( Exception e)
                {
                }

				//
				try
				{
					debugOut( "Reconnect to primary!!");
					// Reuses the service name, address and port from the last connect call.
					this.streamSocketConnector.connect( this.streamSocketConnector.m_serviceName, this.streamSocketConnector.m_serviceAddress, this.streamSocketConnector.m_servicePort, this.filter);
				}
				catch ( Exception e)
				{
					debugOut( "Reconnection failed ??" + e.StackTrace );
				}
			}
		}

		#endregion -- public method --

		#region -- reconnect timer --

		public class ReconnectTimer: ITimerProcess
		{
			#region ==== constructor ====

			public ReconnectTimer( BroadcastCentreBridge a_host)
			{
				this.host = a_host;
			}

			#endregion ==== constructor ====

			#region ==== field ====

			private BroadcastCentreBridge host;

			#endregion ==== field ====

			#region ==== public method ====

			public void run()
			{
				host.ensureConnected();
			}

			public int getInterval()
			{
				// Milliseconds between reconnect attempts, i.e. every 15 seconds while the timer
				// runs.
				return 15000;
			}

			#endregion ==== public method ====
		}

		#endregion -- reconnect timer --
	}
}
