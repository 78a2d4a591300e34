/*
 * Keeps one streaming connection from this process to a primary broadcast centre and
 * re-establishes it on demand. coonectPrimaryBroadcastCentre looks the centre up, registers the
 * filter, wraps the returned socket in a StreamingSocketConnector and registers an exit action
 * that unregisters the filter. The connector field doubles as the connection flag: the disconnect
 * handler sets it to null, and ensureConnected (run, for example, by ReconnectTimer) reconnects
 * only while it is null. A reconnect reuses the stored filter's own service, host and port fields.
 * Every message received on the socket raises ConnectionStatusChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using lib.service;
using lib.util;


namespace lib.streaming
{
	public partial class BroadcastSource : Component
	{
		public IBroadcastCentre broadcastCentre = null;
		
		private StreamingSocketConnector streamSocketConnector = null;
		private StreamingFilter filter = null;
		
		private System.ComponentModel.IContainer components;
		
		public event EventHandler ConnectionStatusChanged;
		
		
		public BroadcastSource( System.ComponentModel.IContainer container )
		{
			container.Add( this );

			this.InitializeComponent();
		}
		
		public BroadcastSource()
		{
			
		}

		private void InitializeComponent()
		{
			
		}

		
		public void coonectPrimaryBroadcastCentre( string a_primary_bc_service_name,
        	                                   	   string a_primary_bc_host_name, int a_primary_bc_remoting_port,
        	                                   	   StreamingFilter a_filter)
		{
			IBroadcastCentre primary_bc = null;
			// A false return leaves every field unchanged, filter included, so ensureConnected
			// depends on an earlier call that got past this point.
			bool r = BroadcastCentre.getPrimaryBroadcastCentre( a_primary_bc_service_name,
        	                                               	  	a_primary_bc_host_name, a_primary_bc_remoting_port,
        	                                               	  	out primary_bc );
			if ( !r )
				return;
			
			// The filter is stored before registration, so a later ensureConnected can retry with
			// it even when registration below fails.
			filter = a_filter;
			
			debugOut( "try to connect to", getBroadcastCentreIpPort( primary_bc ) );

			StreamingSocket s = primary_bc.registerStreamingSourceAndGetKeepingSocket( filter );
			if ( s == null )
			{
				debugOut( "registerStreamingSource failed." );
				return;
			}
			else
			{
				debugOut( "registerStreamingSource successfully." );
			}

			debugOut( "broadcast connected/connecting to", getBroadcastCentreIpPort( primary_bc ) );
			
			
			
			// setup receiving
			this.broadcastCentre = primary_bc;
			
			// The connector is set only once a socket exists; from here ensureConnected treats the
			// source as connected and returns at once.
			streamSocketConnector = new StreamingSocketConnector( s );
			streamSocketConnector.SocketDisconnected += new StreamingSocketConnectorEventHandler(streamSocketConnector_SocketDisconnected);
			streamSocketConnector.StreamingMessageReceived += new StreamingSocketConnectorEventHandler(streamSocketConnector_StreamingMessageReceived);
			
			// unregister the primary bc before exit
			ApplicationExitHandler.instance.registerAction( "primarybc." + getBroadcastCentreUrl( primary_bc ), delegate()
			                                                {
			                                                  // The delegate reads the filter field when the
			                                                  // application exits, not when it is registered, so
			                                                  // it unregisters whatever filter the source holds at
			                                                  // that time.
			                                                  primary_bc.unregisterStreamingSource( filter );
			                                                }
			                                              );
		}
		
		private void debugOut( object a_msg, params object[] a_param )
		{
			// Thread.Name can be set only once, so whichever class logs first on an unnamed thread
			// fixes that thread's name.
			if ( System.Threading.Thread.CurrentThread.Name == null )
				System.Threading.Thread.CurrentThread.Name = "BroadcastSource";
			Logger.Default.WriteLn( a_msg, a_param );
		}
		
		public class ReconnectTimer : ITimerProcess
		{
			private BroadcastSource host;

			public ReconnectTimer( BroadcastSource a_host )
			{
				host = a_host;
			}
			
			public void run()
			{
				host.ensureConnected();
			}

			public int getInterval()
			{
				// Interval handed to the timer; each tick costs little while connected because
				// ensureConnected returns immediately.
				return ( 3000 );
			}
		}
		
		private lib.util.TimerProcess reconnectTimer = null;
		
		// if not connected, try to reconnect
		public void ensureConnected()
		{
			if ( streamSocketConnector != null )
			{
				return;
			}
			
			// Requires filter from an earlier call that passed the centre lookup; the retry takes
			// the centre settings from the filter itself, not from the arguments of that first
			// call.
			coonectPrimaryBroadcastCentre( filter.primary_bc_service_name,
			                               filter.primary_bc_host_name,
			                               filter.primary_bc_remoting_port,
			                               filter );
		}


		
		private void streamSocketConnector_SocketDisconnected(object sender, StreamingSocketConnectorEventArgs e)
		{
			// Clearing the connector is what lets the next ensureConnected reconnect;
			// broadcastCentre still holds the old centre for the log line below.
			streamSocketConnector = null;

			debugOut( "disconnected from BroadcastCentre url:",
			          getBroadcastCentreUrl( broadcastCentre ) );
		}
		
		private void streamSocketConnector_StreamingMessageReceived(object sender, StreamingSocketConnectorEventArgs e)
		{
			// Raised for every received message, not only on connect or disconnect transitions;
			// the message itself is not passed on.
			if ( ConnectionStatusChanged != null )
				ConnectionStatusChanged( this, new EventArgs() );
		}
	}
}
