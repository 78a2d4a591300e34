/*
 * Forwards TCP connections. PortForwarder listens on a port and, for each accepted client socket,
 * opens a connection to a destination. The destination is picked from NATMapping by the socket's
 * local endpoint string, or is the bridge host when no entry matches. Client data is read by the
 * raw or header reader chosen by clientMsgMode and written to the matching server socket in
 * sendToServer. Server data is read by the reader chosen by serverMsgMode and written back in
 * sendToClient. Both directions share NATSocketConnector objects through clientSocketMapping and
 * serverSocketMapping, and startListening must run first because it builds the readers and
 * callbacks the handlers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using lib.service;

namespace lib.streaming
{
	public class PortForwarder : Component
	{
		/// <summary>
		/// Raw and Header choose the reader type for each side and whether a header array is
		/// written ahead of the message.
		/// </summary>
		public enum ConnectMode
		{
			Raw,
			Header
		}
		
		/// <summary>
		/// Read when a client connects and in the send paths, not in init, so a change affects
		/// later connections and later messages.
		/// </summary>
		public ConnectMode clientMsgMode = ConnectMode.Header;
		public ConnectMode serverMsgMode = ConnectMode.Header;

		/// <summary>
		/// One NATMapping entry: the source endpoint string, plus the destination host and port.
		/// </summary>
		public class NATMappingItem
		{
			public string src;
			public string dest;
			public int port;
		}
		
		/// <summary>
		/// Maps each client socket to its connector; addMapping, removeMapping and the
		/// connect-failure path lock on this table.
		/// </summary>
		private IDictionary clientSocketMapping = new Hashtable();
		/// <summary>
		/// Maps each server socket to the same connector, so sendToClient can find the client;
		/// entries are added in createNATSocket.
		/// </summary>
		private IDictionary serverSocketMapping = new Hashtable();
		/// <summary>
		/// Keyed by source endpoint string; see createNATSocket for the key format.
		/// </summary>
		private IDictionary NATMapping = new Hashtable();

		/// <summary>
		/// Destination used when a client's local endpoint has no NATMapping entry; while it is
		/// null such clients are not forwarded.
		/// </summary>
		private string bridgeHost = null;
		private int bridgePort = 0;
		
		private int _msgReaderBufferPoolSize = 0;
		
		protected SocketListener listener;

		private System.ComponentModel.IContainer components;
		
		public RawMessageSocketReader clientRawMsgReader;
		public RawMessageSocketReader serverRawMsgReader;

		public HeaderMessageSocketReader serverHeaderMsgReader;
		public HeaderMessageSocketReader clientHeaderMsgReader;
		
		public event PortForwarderMessageEventHandler ServerHeaderMsgReceived;
		
		public event PortForwarderMessageEventHandler ClientHeaderMsgReceived;

		public event SocketReaderEventHandler ServerDisconnected;
		
		public event SocketReaderEventHandler ClientDisconnected;
		

		/// <summary>
		/// Pairs one accepted client socket with a SocketConnector for its destination;
		/// serverSocket is that connector's broadcastSocket.
		/// </summary>
		public class NATSocketConnector
		{
			System.Net.Sockets.Socket _clientSocket;
			
			SocketConnector _serverSocketConnector;
			

			public NATSocketConnector( System.Net.Sockets.Socket a_client_socket,
			                          string a_host, int a_port  )
			{
				_clientSocket = a_client_socket;
				
				// createNATSocket wraps this constructor in its SocketException handler.
				_serverSocketConnector = new SocketConnector( a_host, a_port );
			}
			
			public bool ensureConnected()
			{
				// Returns true without further checks; sendToServer calls it and does not use the
				// result.
				return ( true );
			}
			
			public System.Net.Sockets.Socket clientSocket
			{
				get
				{
					return ( _clientSocket );
				}
			}
			
			public System.Net.Sockets.Socket serverSocket
			{
				get
				{
					return ( _serverSocketConnector.broadcastSocket );
				}
			}
			
			private void debugOut( object a_msg, params object[] a_param )
			{
				// Prefixes every line with the client's remote endpoint and the destination host
				// and port.
				Logger.Default.WriteLn( 	"NATSocketConnector " + _clientSocket.RemoteEndPoint + " to "
				                      + _serverSocketConnector.host + "@"
				                      + _serverSocketConnector.port + ":" + a_msg, a_param );
			}
			
			public void disconnect()
			{
				// The client socket is closed first, and the server socket only if the connector
				// produced one.
				_clientSocket.Close();
				if ( _serverSocketConnector.broadcastSocket != null )
					_serverSocketConnector.broadcastSocket.Close();
			}
		}

		/// <param name="container">Required for windows.Forms class composition designer support</param>
		public PortForwarder( System.ComponentModel.IContainer container )
		{
			container.Add( this );
			InitializeComponent();
		}
		
		public PortForwarder()
		{
		}
		
		private void init()
		{
			// Each call builds a new listener and four readers and subscribes all handlers; a
			// second startListening replaces the objects from the first.
			this.listener = new SocketListener();
			this.listener.SocketConnected += new SocketListenerEventHandler( listener_SocketConnected );

			clientRawMsgReader = new RawMessageSocketReader();
			clientRawMsgReader.MessageReceived += new SocketReaderEventHandler( clientRawMsgReader_MessageReceived );
			clientRawMsgReader.SocketDisconnected += new SocketReaderEventHandler( clientRawMsgReader_SocketDisconnected );
			serverRawMsgReader = new RawMessageSocketReader();
			serverRawMsgReader.MessageReceived += new SocketReaderEventHandler( serverRawMsgReader_MessageReceived );
			serverRawMsgReader.SocketDisconnected += new SocketReaderEventHandler( serverRawMsgReader_SocketDisconnected );
			clientHeaderMsgReader = new HeaderMessageSocketReader();
			clientHeaderMsgReader.MessageReceived += new HeaderMessageSocketReaderEventHandler( clientHeaderMsgReader_MessageReceived );
			clientHeaderMsgReader.SocketDisconnected += new HeaderMessageSocketReaderEventHandler( clientHeaderMsgReader_SocketDisconnected );
			serverHeaderMsgReader = new HeaderMessageSocketReader();
			serverHeaderMsgReader.MessageReceived += new HeaderMessageSocketReaderEventHandler( serverHeaderMsgReader_MessageReceived );
			serverHeaderMsgReader.SocketDisconnected += new HeaderMessageSocketReaderEventHandler( serverHeaderMsgReader_SocketDisconnected );

			// These delegates are created once, so the thread-pool queue calls below reuse one
			// WaitCallback each.
			funcSendToServer = new WaitCallback( sendToServer );
			funcSendToClient = new WaitCallback( sendToClient );
		}
		
		#region Component Designer generated code

		private void InitializeComponent()
		{
		}
		#endregion
		
		
		/// <summary>
		/// DefaultValue only affects designer serialization; the value itself is simply stored in
		/// the field.
		/// </summary>
		[System.ComponentModel.DefaultValue( 0 )]
		public int msgReaderBufferPoolSize	{
			set
			{
				_msgReaderBufferPoolSize = value;
			}
			
			get
			{
				return ( _msgReaderBufferPoolSize );
			}
		}
		
		
		// default bridge host
		public void setBridgeNATMapping( string a_dest_host, int a_dest_port )
		{
			// Overwrites any bridge set earlier, including one taken from addNATMapping.
			bridgeHost = a_dest_host;
			bridgePort = a_dest_port;
		}
		
		public void addNATMapping( string a_src_host, string a_dest_host, int a_dest_port )
		{
			NATMappingItem item = new NATMappingItem();
			item.src = a_src_host;
			item.dest = a_dest_host;
			item.port = a_dest_port;
			
			// The first mapping for a source endpoint wins; later calls with the same a_src_host
			// do not replace it.
			if ( NATMapping.Contains( a_src_host ) == false )
			{
				NATMapping[ a_src_host ] = item;
			}
			
			// add default bridge host
			if ( bridgeHost == null )
			{
				// While no bridge is set, the first mapping's destination also becomes the
				// fallback for unmapped clients.
				bridgeHost = a_dest_host;
				bridgePort = a_dest_port;
				
				debugOut( "bridge " + a_src_host + " to " + a_dest_host + ":" + a_dest_port );
			}
		}
		
		//
		// port forwarder will listen on port, Tb and send message to localhost:port
		//
		public void startListening( int a_port )
		{
			debugOut( "start listen:", a_port );
			
			// init runs before Listen, so the readers and callbacks exist before any connection
			// event arrives.
			init();
			
			this.listener.Listen( a_port );
		}
		
		public void stopListening()
		{
			// The listener stays null until startListening has run.
			if ( this.listener != null )
				this.listener.Stop();
		}
		
		protected override void Dispose( bool disposing )
		{
			// Only the listener is stopped; connectors that are already forwarding are not closed
			// here.
			stopListening();

			base.Dispose( disposing );
		}
		
		private void debugOut( object a_msg, params object[] a_param )
		{
			if ( System.Threading.Thread.CurrentThread.Name == null )
				System.Threading.Thread.CurrentThread.Name = "PortForward";
			Logger.Default.WriteLn( a_msg, a_param );
		}


		private void addMapping( NATSocketConnector a_connector )
		{
			lock( clientSocketMapping )
			{
				// A repeated client socket replaces its earlier connector.
				clientSocketMapping[ a_connector.clientSocket ] = a_connector;
				debugOut( "forward count ?", clientSocketMapping.Count );
			}
		}

		private void removeMapping( NATSocketConnector a_connector )
		{
			lock( clientSocketMapping )
			{
				clientSocketMapping.Remove( a_connector.clientSocket );
				// The disconnect runs inside the lock, so a concurrent addMapping waits until both
				// sockets are closed.
				a_connector.disconnect();
				
				debugOut( "forward count ?", clientSocketMapping.Count );
			}
		}
		
		private void increaseReceiveBufferSize( System.Net.Sockets.Socket a_socket, int a_size )
		{
			// Reads the current receive buffer size and sets four times that value, e.g. 8192
			// bytes becomes 32768.
			int size = (int) a_socket.GetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer );

			size *= 4;
			
			a_socket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size );

			debugOut( "increase receive buffer size to " + size + " ?" );
		}

		
		//on receiving first msg(create Socket), 
		//and to connect to real server
		private void createNATSocket( object state )
		{
			// Runs synchronously from listener_SocketConnected before the client reader starts, so
			// on success the connector is in place before the first client message.
			System.Net.Sockets.Socket clientSocket = (System.Net.Sockets.Socket) state;
			
			if ( clientSocket == null || (!clientSocket.Connected) )
			{
				debugOut( "ignore to connect to " + NATMapping[ clientSocket.LocalEndPoint+"" ] );
				return;
			}
			
			// get remote host for the client socket
			NATMappingItem item = (NATMappingItem) NATMapping[ clientSocket.LocalEndPoint+"" ];
			
			if ( item == null )
			{
				if ( bridgeHost == null )
				{
					debugOut( "no mapping for " + clientSocket.LocalEndPoint );
					return;
				}
				item = new NATMappingItem();
				item.dest = bridgeHost;
				item.port = bridgePort;
			}
			
			debugOut( "try to connect to " + clientSocket.LocalEndPoint + "/" + item.dest + ":" + item.port );
			
			NATSocketConnector connector;
			try
			{
				// The client mapping is added before the server mapping, and both before the
				// server reader starts, so a reply can be routed as soon as reading begins.
				connector = new NATSocketConnector( clientSocket, item.dest, item.port );
				
				addMapping( connector );
				serverSocketMapping[ connector.serverSocket ] = connector;
				( serverMsgMode == ConnectMode.Raw ? (SocketReader) serverRawMsgReader : serverHeaderMsgReader ).startListen( connector.serverSocket );
				
				debugOut( "NAT mapped. local:", clientSocket.LocalEndPoint, ", remote:", clientSocket.RemoteEndPoint,
			        	  "=>" + item.dest, item.port );
			}
			catch ( System.Net.Sockets.SocketException ex )
			{
				// After a failure no server mapping or reader exists, yet the client reader still
				// starts in listener_SocketConnected. Its messages then find no connector in
				// sendToServer and are dropped.
				debugOut( "connecting to " + item.dest + ":" + item.port + " failed!" );
				// The client was mapped before the connect failed; without a backend it is not forwarded.
				lock( clientSocketMapping )
					clientSocketMapping.Remove( clientSocket );
				return;
			}
		}

		private void disconnectConnector( NATSocketConnector a_connector )
		{
			// removeMapping both removes the entry and closes both sockets.
			debugOut( "disconnect for ", a_connector.clientSocket.RemoteEndPoint ); 
			
			removeMapping( a_connector );
		}
		
		
		private void listener_SocketConnected(object sender, SocketListenerEventArgs e)
		{
			// The mapping is created first, then the buffer is enlarged, then the client reader
			// starts; starting the reader first could let a message arrive before its connector
			// exists.
			createNATSocket( e.socket );
			
			increaseReceiveBufferSize( e.socket, 10240 );

			( clientMsgMode == ConnectMode.Raw ? (SocketReader) clientRawMsgReader : clientHeaderMsgReader ).startListen( e.socket );
		}


		
		private void clientRawMsgReader_MessageReceived(object sender, SocketReaderEventArgs e)
		{
			// Raw client messages are sent on the reader's own thread with a null header, so
			// sendToServer writes them unchanged.
			sendToServer( new SocketReaderEventArgs( e.socket, null, e.rawMessage ) );
		}
		
		private void clientHeaderMsgReader_MessageReceived(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			// Header-mode messages go to the thread pool, so the reader's thread returns without
			// waiting for the send.
			ThreadPool.QueueUserWorkItem( funcSendToServer,
			                              new SocketReaderEventArgs( e.socket, e.header, e.rawMessage ) );
		}
		
		System.Threading.WaitCallback funcSendToServer;
		
		private void sendToServer( object state )
		{
			SocketReaderEventArgs e = ( SocketReaderEventArgs ) state;
			System.Net.Sockets.Socket clientSocket = e.socket;
			
			// A missing entry means the client had no destination or its connector was already
			// removed, so the message is discarded.
			NATSocketConnector connector = (NATSocketConnector) clientSocketMapping[ clientSocket ];
			
			if ( connector == null )
			{
				debugOut( "no connector for client socket, skip this message." );
				return;
			}
			
			connector.ensureConnected();
			
			System.Net.Sockets.Socket socket = connector.serverSocket;
			byte[] msg = e.rawMessage;
			byte[] tuning_header = e.header;
			
			// Zero-length messages are skipped in every mode.
			if ( msg.Length == 0 )
			{
				debugOut( "got a empty message, skip this message." );
			}
			else
			{
				// sending server header
				if ( tuning_header != null )
				{
					// process local port mapping
					if ( serverMsgMode == PortForwarder.ConnectMode.Raw )
					{
						// In Raw server mode the header goes out on the server header reader's
						// socket and the message on the connector's socket, followed by a 100 ms
						// pause on this thread. With no bridge host, nothing is sent for a message
						// that has a header.
						if ( bridgeHost != null )
						{
							// should remove header *123456|*
							
							serverHeaderMsgReader.socket.Send( tuning_header, tuning_header.Length, 0 );

							// raw message;
							socket.Send( msg, msg.Length, 0);
							
							System.Threading.Thread.Sleep( 100 );
							
							debugOut( "direct send with raw header + raw message, length=", msg.Length + tuning_header.Length );
						}
					}
					else
					{
						// Header server mode writes the header and then the message on the same
						// server socket.
						socket.Send( tuning_header, tuning_header.Length, 0);
						socket.Send( msg, msg.Length, 0);
						
						debugOut( "directly forward with header + message, length=", msg.Length + tuning_header.Length );
					}
				}
				else
				{
					// Without a header the message is written alone, whatever the server mode.
					socket.Send( msg, msg.Length, 0 );
					
					debugOut( "directly forward without ? header, length=", msg.Length );
				}
			}
		}
		
		private void clientHeaderMsgReader_SocketDisconnected(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			clientMsgReaderDisconnected( new SocketReaderEventArgs( e.socket, e.header, e.rawMessage ) );
		}
		
		private void clientRawMsgReader_SocketDisconnected(object sender, SocketReaderEventArgs e)
		{
			clientMsgReaderDisconnected( e );
		}

		//
		// client socket disconnected from port forwarder, 
		// notify the socket forward a terminating message.
		//

		private void clientMsgReaderDisconnected( SocketReaderEventArgs e )
		{
			debugOut( "socket profile ? port:", e.socket.LocalEndPoint,
			          "dest:",
			          NATMapping[ e.socket.LocalEndPoint.ToString() ] );
			
			NATSocketConnector c = (NATSocketConnector) clientSocketMapping[ e.socket ];

			if ( c != null )
			{
				// The fixed ASCII message goes through sendToServer with a null header, so it is
				// written unchanged to the server before the connector is torn down.
				sendToServer( new SocketReaderEventArgs( e.socket, null, System.Text.Encoding.ASCII.GetBytes( "*228902\n000000\n" ) ) );
				
				// The connector is closed on a pool thread after 3 seconds, so this handler is not
				// blocked and the server has time to receive the message. The mapping stays in
				// clientSocketMapping until then.
				ThreadPool.QueueUserWorkItem( delegate( object nouse )
				                             {
				                             	// delayed 3 seconds close the socket
					                            System.Threading.Thread.Sleep( 3 * 1000 );
				                             	
			                                    disconnectConnector( c );
				                             } );
			}
			
			
			debugOut( "client socket disconnected, port:", e.socket.LocalEndPoint );
			
			
			// Raised whether or not a connector was found, and before the delayed close.
			if ( ClientDisconnected != null )
			{
				ClientDisconnected( this, e );
			}
		}

		
		private void serverRawMsgReader_MessageReceived(object sender, SocketReaderEventArgs e)
		{
			// to client
			
			debugOut( "should send to ?" );
			
			debugOut( "new message sent to socket, len=", e.rawMessage.Length );

			// e.socket is the socket the server reader saw; a message arriving on a socket that
			// reports itself as not connected is logged and dropped.
			if ( e.socket.Connected == false )
			{
				debugOut( "client socket disconnected. ", e.socket.LocalEndPoint );
			}
			else
			{
				// Both branches queue the same data; a null header reaches sendToClient as null
				// either way.
				if ( e.header != null )
				{
					ThreadPool.QueueUserWorkItem( funcSendToClient,
					                              new SocketReaderEventArgs( e.socket, e.header, e.rawMessage ) );
				}
				else
				{
					ThreadPool.QueueUserWorkItem( funcSendToClient,
					                              new SocketReaderEventArgs( e.socket, null, e.rawMessage ) );
				}
			}
			
			debugOut("over?");
		}
		
		
		private void serverHeaderMsgReader_MessageReceived(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			// to client

			debugOut( "should send to ?" );
			
			debugOut( "new message sent to socket, len=", e.rawMessage.Length );

			// Routes the same way as the raw server handler; only the event argument type differs.
			if ( e.socket.Connected == false )
			{
				debugOut( "client socket disconnected. ", e.socket.LocalEndPoint );
			}
			else
			{
				if ( e.header != null )
				{
					ThreadPool.QueueUserWorkItem( funcSendToClient,
					                              new SocketReaderEventArgs( e.socket, e.header, e.rawMessage ) );
				}
				else
				{
					ThreadPool.QueueUserWorkItem( funcSendToClient,
					                              new SocketReaderEventArgs( e.socket, null, e.rawMessage ) );
				}
			}
			
			debugOut("over?");
		}
		
		System.Threading.WaitCallback funcSendToClient;
		
		
		private void sendToClient( object state )
		{
			// e.socket must be a server socket registered in createNATSocket; an unknown socket
			// makes the connector lookup below throw NullReferenceException.
			SocketReaderEventArgs e = ( SocketReaderEventArgs ) state;
			
			// The message came on the server socket; it goes to the client mapped to it.
			System.Net.Sockets.Socket clientSocket = ( (NATSocketConnector) serverSocketMapping[ e.socket ] ).clientSocket;
			byte[] msg = e.rawMessage;
			byte[] tuning_header = e.header;
			
			debugOut( "forwarding server msg with ? byte" );
			
			// process local port mapping
			
			if ( clientMsgMode == PortForwarder.ConnectMode.Raw || tuning_header == null || tuning_header.Length == 0 )
			{
					// In Raw client mode, or when the header is missing or empty, only the message
					// is written.
					debugOut( "directly forward with raw header, length=", msg.Length );
					clientSocket.Send( msg, msg.Length, 0 );
			}
			else
			{
				// In Header mode with a header, e.g. a 4-byte header and a 100-byte message, 4
				// header bytes are sent and then 100 message bytes, and 104 is logged.
				debugOut( "directly forward with header + message, length=", msg.Length + tuning_header.Length );
				clientSocket.Send( tuning_header, tuning_header.Length, 0);

				clientSocket.Send( msg, msg.Length, 0);
			}
		}
		
		
		private void serverMsgReaderDisconnected( SocketReaderEventArgs e )
		{
			// Only logs and raises ServerDisconnected; the mappings and the client socket are left
			// as they are.
			debugOut( "port forwarder to bridge host disconnected, port:", e.socket.LocalEndPoint );

			if ( ServerDisconnected != null )
			{
				ServerDisconnected( this, e );
			}
		}
		
		private void serverRawMsgReader_SocketDisconnected(object sender, SocketReaderEventArgs e)
		{
			serverMsgReaderDisconnected( e );
		}
		
		private void serverHeaderMsgReader_SocketDisconnected(object sender, HeaderMessageSocketReaderEventArgs e)
		{
			serverMsgReaderDisconnected( new SocketReaderEventArgs( e.socket, e.header, e.rawMessage ) );
		}
	}
	public class PortForwarderMessageEventArgs : EventArgs
	{
		/// <summary>
		/// A flag carried with forwarded-message events; it defaults to false.
		/// </summary>
		public bool cancelForwardMsg = false;
	}
}
