/*
 * Accepts sockets through the SocketListener base, gives each a new GUID string id, wraps it in a
 * StreamingSocket and keeps it in a table keyed by that id. Unless sendSocketId is false, the id
 * is written to the peer as the first bytes on the connection, before StreamingSocketConnected is
 * raised. Callers then look sockets up by id and send StreamingBinaryMessageData through them.
 * StreamingFilter objects are kept in a separate synchronized table and are also set on the socket
 * whose id the filter names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace lib.streaming
{
	public class StreamingSocket
	{
		public Socket socket;
		public string id;
		public StreamingFilter filter;
		public readonly string IdxServerQueueManager = "ServerQueueManager";
		/// <summary>
		/// Synchronized so concurrent property writes do not corrupt the table; values come back as
		/// object and must be cast.
		/// </summary>
		private Hashtable properties = Hashtable.Synchronized( new Hashtable() );

		public object getProperty( string a_name )
		{
			return properties[ a_name ];
		}
		
		private StreamingSocketListener listener = null;
		
		public StreamingSocket( string a_id, Socket a_socket,
		                        StreamingSocketListener a_listener )
		{
			id = a_id;
			socket = a_socket;
			
			listener = a_listener;
		}
		
		public void writeId()
		{
			// Sends only the first socketIdLength bytes of the ASCII id. A GUID's default string,
			// in the form xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx, is 36 characters, which matches
			// the length of 36. An id shorter than that length makes Send throw. This call does
			// not take the write lock.
			socket.Send( Encoding.ASCII.GetBytes( id ), listener.socketIdLength, SocketFlags.None );
		}
		
		public void write( byte[] a_msg )
		{
			// Locking on the instance keeps each write's bytes together with respect to other
			// write calls on the same StreamingSocket.
			lock( this )
			{
				socket.Send( a_msg, a_msg.Length, SocketFlags.None );
			}
		}
		
		public void write( StreamingBinaryMessageData a_msg )
		{
			lock( this )
			{
				// The msg part and the body go out back to back under one lock, so no other write
				// on this socket can land between them.
				socket.Send( a_msg.msg, a_msg.msg.Length, SocketFlags.None );
					
				socket.Send( a_msg.body, a_msg.body.Length, SocketFlags.None );
			}
		}
		
		private void debugOut( object a_msg, params object[] a_param )
		{
			Logger.Default.WriteLn( a_msg, a_param );
		}
		
		public void close()
		{
			
			socket.Close();
		}

		public System.Net.IPEndPoint getRemoteEndPoint()
		{
			return ( (IPEndPoint ) socket.RemoteEndPoint );
		}
	}
	
	public class StreamingSocketListener : SocketListener
	{
		public event StreamingSocketListenerEventHandler StreamingSocketConnected;

		private IDictionary sockets = new Hashtable();
		
		public StreamingSocketListener()
		{
		}
		
		public StreamingSocketListener( System.ComponentModel.IContainer container )
		{
			container.Add(this);
			
			InitializeComponent();
		}

		protected override void onSocketConnected(Socket a_socket)
		{
			// Resets the length to 36 on every connection, replacing any value set through
			// socketIdLength before the id is written.
			socketIdLength = 36;
			
			StreamingSocket streamingSocket = new StreamingSocket( Guid.NewGuid().ToString(), a_socket,
			                                                       this );

			onStreamingSocketConnected( streamingSocket );
		}
		
		protected virtual void onStreamingSocketConnected( StreamingSocket a_socket )
		{
			// The socket is stored before the id is written and before the event is raised, so
			// handlers can already find it with getStreamingSocket. An entry with the same id
			// would be replaced.
			sockets[ a_socket.id ] = a_socket;

			if ( sendSocketId )
				a_socket.writeId();
			
			if ( StreamingSocketConnected != null )
			{
				StreamingSocketConnected( this, new StreamingSocketListenerEventArgs( a_socket ) );
			}
		}
		
		private int _socketIdLength = 36;
		
		[System.ComponentModel.DefaultValue( 36 )]
		public int socketIdLength	{
			set
			{
				_socketIdLength = value;
			}
			
			get
			{
				return ( _socketIdLength );
			}
		}
		
		private bool _sendSocketId = true;
		
		public bool sendSocketId
		{
			set
			{
				_sendSocketId = value;
			}
			
			get
			{
				return ( _sendSocketId );
			}
		}
		
		public StreamingSocket getStreamingSocket( string a_id )
		{
			// Returns null for an unknown id; sendMsgToSocket turns that into a false result.
			return ( (StreamingSocket) sockets[ a_id ] );
		}
		
		public string[] getAllSocketIds()
		{
			// Copies the keys into a new string array, so the caller can iterate it while the
			// table changes.
			return ( (string[]) ((ArrayList) ( new ArrayList( sockets.Keys ) ) ).ToArray( typeof( string ) ) );
		}
		
		public void unregisterAllSockets()
		{
			
		}
		
		public void unregisterSocket( string a_id )
		{
		}
		
		public bool sendMsgToSocket( string a_id,
		                             StreamingBinaryMessageData a_msg )
		{
			StreamingSocket socket = getStreamingSocket( a_id );
			
			if ( socket == null )
				return ( false );
			
			socket.write( a_msg );
			
			return ( true );
		}
		
		/// <summary>
		/// Filters by filter id; each is also set on the socket whose id it names.
		/// </summary>
		private IDictionary filters = Hashtable.Synchronized( new Hashtable() );

		public void setFilter( string a_id, StreamingFilter a_filter )
		{
			filters[ a_id ] = a_filter;
			// The filter is stored under a_id, but the socket is found by the filter's own socket
			// id, so the two keys may differ. If no socket with that id is registered, the filter
			// is only stored. a_filter must be non-null.
			StreamingSocket socket = getStreamingSocket( a_filter.getSocketId() );
			if ( socket != null )
				socket.filter = a_filter;
		}

		public StreamingFilter getFilter( string a_id )
		{
			return (StreamingFilter) filters[ a_id ];
		}

		public StreamingFilter removeFilter( string a_id )
		{
			StreamingFilter filter = getFilter( a_id );
			// Returns null when nothing is stored under a_id; Remove on a missing key does
			// nothing.
			filters.Remove( a_id );
			return filter;
		}

		public ArrayList getAllFilter()
		{
			// Enumerating a synchronized Hashtable is not thread-safe on its own, so the copy is
			// made under SyncRoot.
			lock ( filters.SyncRoot )
				return new ArrayList( filters.Values );
		}

		public ArrayList getAllWorkingSocket()
		{
			lock ( sockets )
				return new ArrayList( sockets.Values );
		}

		private void debugOut( object a_msg, params object[] a_param )
		{
			if ( System.Threading.Thread.CurrentThread.Name == null )
				System.Threading.Thread.CurrentThread.Name = "SocketListener";
			Logger.Default.WriteLn( a_msg, a_param );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
	public class StreamingSocketListenerEventArgs : EventArgs
	{
		public StreamingSocket socket;
		
		public StreamingSocketListenerEventArgs( StreamingSocket a_socket )
		{
			socket = a_socket;
		}
	}
}
