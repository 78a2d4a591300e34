using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Threading;
using lib.mq;


namespace lib.streaming
{
	/// <summary>
    /// To provide a common implementation of streaming source.
	/// </summary>
    public class AbstractStreamingSource : Component
	{
		#region -- event --

		public event StreamingSourceEventHandler SocketCreated;

		public event StreamingSourceEventHandler SocketRemoving;

		#endregion -- event --

		#region -- private fields --

        private string connectHostName;

        /// <summary>
        /// Filter id to get all message
        /// </summary>
        private string IdxFilterId;

        private string IdxSiteBroadcastType;
        private string IdxBroadcastType;

        private Queue msgQueue;
        private bool isListening;
        private AutoResetEvent nonEmptyQueue;

        private WaitCallback sendMsgFunc;

		private IContainer components;

        private WaitCallback processOrderMsgFunc;

		#endregion -- private fields --

		#region -- protected fields --

		// Listener for processing socket connection requests
		protected StreamingSocketListener listener = null;

		#endregion -- protected fields --

		#region -- constructors --

		/// <summary>
        /// Constructor
		/// </summary>
		public AbstractStreamingSource( IContainer container)
		{
			// we need AbstractStreamingSource has an container
			// so that the service connector can add  StreamingSource in to it
			container.Add( this);

			// set connect host name
			this.connectHostName = Environment.MachineName;

			InitializeComponent();

            // These strings are the profile keys read from filters and message profiles. Changing
            // them changes which profile entry is matched.
            this.IdxBroadcastType = "broadcast type";
            this.IdxSiteBroadcastType = "site broadcast type";
            this.IdxFilterId = "filter id";

            init();
		}

		/// <summary>
		/// This constructor adds the source to no container and never sets connectHostName, so it
		/// stays null.
		/// </summary>
		public AbstractStreamingSource()
		{
			components = new System.ComponentModel.Container();

            this.IdxBroadcastType = "broadcast type";
            this.IdxSiteBroadcastType = "site broadcast type";
            this.IdxFilterId = "filter id";

            init();
        }

        #endregion -- constructors --

        #region -- private method --

        private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Debug.WriteLine is conditional on DEBUG, so release builds print nothing. With
        /// parameters, a_msg's text is used as the format string.
        /// </summary>
        private void debugOut( object a_msg, params Object[] a_param)
        {
            if (a_param != null && a_param.Length > 0)
                System.Diagnostics.Debug.WriteLine( a_msg.ToString(), a_param);
            else
                System.Diagnostics.Debug.WriteLine( a_msg);
        }

        private void init()
        {
            // Queue.Synchronized lets sendMsg (on caller threads) and processQueue (on the worker)
            // share the queue without extra locks. The 1000 is only the initial capacity.
            this.msgQueue = Queue.Synchronized( new Queue( 1000));  // 20150609 updated: queue has no limit, grow automatically.
            this.isListening = false;
            // Starts unsignalled, so the worker blocks in processMsg until sendMsg, processQueue
            // or stopListening calls Set.
            this.nonEmptyQueue = new AutoResetEvent( false);
            this.sendMsgFunc = new WaitCallback( this.processMsg);
            this.processOrderMsgFunc = new WaitCallback( this.processOrderMsg);
		}

        #endregion -- private method --

        #region -- public properties, methosd --

        /// <summary>
        /// Get the listened port no.
        /// </summary>
        public int listeningPort
		{
			get
			{
				// 0 means "not listening", so callers can't tell it apart from a real port 0.
				if ( this.listener != null && this.listener.isListening())
					return this.listener.IPListened.Port;
				else
					return 0;
			}
        }

        /// <summary>
		/// Start being a server to listen to the client.
        /// Interested parties could manipulate the call to listen to
        /// a specific port
		/// </summary>
		/// <param name="a_port_no"></param>
		/// <returns></returns>
		public virtual void startListening( int a_port_no)
		{
			// An empty IP makes the listener use its parameterless startListening binding.
			startListening( "", a_port_no);
        }

		/// <summary>
		/// Start being a server to listen to the client on the particular IP
		/// </summary>
		/// <param name="a_ip"></param>
		/// <param name="a_port_no"></param>
        public virtual void startListening( string a_ip, int a_port_no)
		{
			// Free up the current listener
			if ( this.listener != null)
				this.listener.Stop();

            this.listener = new StreamingSocketListener();

            // The handler is attached before startListening, so a connection accepted right after
            // start is still reported.
            this.listener.StreamingSocketConnected += new StreamingSocketListenerEventHandler( this.listener_StreamingSocketConnected);

			if ( a_ip != null && a_ip.Length > 0)
				this.listener.Listen( a_ip, a_port_no);
            else
                this.listener.Listen( a_port_no);

            // Must be true before the worker is queued. processMsg loops only while isListening,
            // so it would exit at once otherwise.
            this.isListening = true;

            // Each call queues one processMsg loop on the thread pool. It runs until isListening
            // turns false.
            ThreadPool.QueueUserWorkItem( this.sendMsgFunc);

            this.debugOut( "AbsStreamingSource::start listening at {0}.", this.listener.IPListened);
		}

		/// <summary>
		/// Stop listening.
        /// It is sensible to call this on the value before the thread is terminated.
		/// </summary>
        public virtual void stopListening()
		{
			if ( this.listener != null)
				this.listener.Stop();

            // Clear the flag first, then Set, so the waiting worker wakes, sees false and leaves
            // its loop.
            this.isListening = false;
            this.nonEmptyQueue.Set();

            this.debugOut( "AbsStreamingSource::stop listening.");
		}

		/// <summary>
		/// Get the StreamingSocket with the id
		/// </summary>
		/// <param name="a_id">filter id</param>
		/// <returns></returns>
		public StreamingSocket getStreamingSocket( string a_id)
		{
            // The body always ends in return or break, so the socket list is scanned once. Null
            // means no socket carries this filter id.
            while ( true)
            {
                ArrayList socketList = this.listener.getAllWorkingSocket();
                foreach ( StreamingSocket socket in socketList)
                {
                    if ( socket.filter != null)
                    {
                        string tmpId = (string)socket.filter.getProfile( this.IdxFilterId);
                        if ( tmpId == a_id)
                        {
                            // A matching socket that is no longer running is unregistered along
                            // with its filter, and null is returned.
                            if( !socket.socket.Connected)
                            {
                                unregisterStreamingSocket( a_id);
                                break;
                            }
                            return socket;
                        }
                    }
                }
                break;
            }

			return null;
        }

        /// <summary>
        /// Send a message by adding the given message object to the processing queue.
        /// The object will be sent to the matching sockets in another thread
        /// </summary>
        /// <param name="a_obj"></param>
        private void sendMsg( StreamingMessage a_obj, bool a_to_all_site)
        {
            // Messages sent while not listening are dropped, not queued for later.
            if ( !this.isListening)
                return;

            // Binary data is expected to hold a QMessage; anything else throws
            // InvalidCastException. The encoding code is copied before formatMsg sees it.
            if( a_obj.MessageData is StreamingBinaryMessageData)
            {
                StreamingBinaryMessageData data = ( StreamingBinaryMessageData) a_obj.MessageData;
                lib.mq.QMessage qmsg = ( lib.mq.QMessage) data.Data;
                qmsg.encodingCode = data.encodingCode;
            }

            // Prepare the object for sending across the network
            StreamingBinaryMessageData transData = formatMsg( a_obj.MessageData);

            // Nothing is queued when formatMsg gives no data.
            if ( transData != null)
            {
                // Send the data 
                int service_type = a_obj.ServiceType;
                string bc = (string)transData.Profiles[this.IdxBroadcastType];
                string site = a_obj.Site;

                // The key must compare equal to a filter's id for delivery. For example,
                // to-all-site gives {3}, while a site message gives {3, site, broadcast type}.
                IdxListKey key;
                if ( a_to_all_site)
                    key = new IdxListKey( new object[] {service_type});
                else
                    key = new IdxListKey( new object[] { service_type, site, bc });

                StreamingOutgoingMessageContent content = new StreamingOutgoingMessageContent( key, transData, true);
                this.msgQueue.Enqueue( content);
                // Signal after enqueueing so the waiting worker picks the item up.
                this.nonEmptyQueue.Set();
            }
        }

        public void sendMsg( StreamingMessage a_obj)
        {
            this.sendMsg( a_obj, false);
        }

        public void sendMsgToAllSite( StreamingMessage a_obj)
        {
            this.sendMsg( a_obj, true);
        }

        /// <summary>
        /// Process the message queue.
        /// </summary>
        private void processQueue()
        {
            if ( !this.isListening)
                return;

            StreamingOutgoingMessageContent content;

            // The check and the dequeue are one step, as a restarted source may run a second
            // worker beside the first.
            lock ( this.msgQueue.SyncRoot)
            {
                if ( this.msgQueue.Count <= 0)
                    return;

                content = (StreamingOutgoingMessageContent) this.msgQueue.Dequeue();
            }

            this.sendMsgToSocket( content);

            // Leaves the event signalled, so the worker's next WaitOne returns at once and
            // rechecks the queue.
            this.nonEmptyQueue.Set();
        }

        /// <summary>
        /// Send the StreamingMessage from queue to proper socket.
        /// </summary>
        /// <param name="a_msg"></param>
        private void sendMsgToSocket( object a_msg)
        {
            if ( !this.isListening)
                return;

            StreamingOutgoingMessageContent content;

            try
            {
                content = (StreamingOutgoingMessageContent) a_msg;

                // Every filter whose id equals the key gets the message, so one message may go to
                // several sockets.
                ArrayList filters = (ArrayList) this.listener.getAllFilter();

                // Identify the matching socket to send this message
                foreach ( StreamingFilter filter in filters)
                {
                    IComparable val1 = filter.getID();
                    IComparable val2 = content.Key;

                    if ( val1.CompareTo( val2) == 0)
                    {
                        StreamingSocket socket = this.listener.getStreamingSocket( filter.getSocketId());
                        if ( socket == null)
                            continue;

                        // Locking the socket keeps this write from interleaving with other code
                        // that locks the same socket.
                        lock ( socket)
                        {
                            socket.write( (StreamingBinaryMessageData) content.Data);
                        }
                    }
                }
            }
            catch( Exception e)
            {
                this.debugOut( "AbstractStreamingSource::sendMsgToSocket: ({0}).", e.Message);
            }
        }

        /// <summary>
        /// Process the Message in the Order Queue of the StreamingSource
        /// </summary>
        private void processOrderMsg( object a_msg)
        {
            this.debugOut( "AbstractStreamingSource::processOrderMsg: Filter has been changed");

            ArrayList filters;

            // Retrieve all Filter of the current StreamingSocket to
            // update the changed filters
            filters = ( ArrayList) this.listener.getAllFilter();

            // Process changes for each filter
            foreach ( StreamingFilter filter in filters)
            {
                this.debugOut( "AbstractStreamingSource::processOrderMsg: filter = {0}.", filter);

                // ignore if this filter is not the site-all filter for external filter listening
                if ( this.isAllSiteFilter( filter) == false)
                    continue;

                foreach ( ArrayList changeList in (ArrayList) a_msg)
                {
                    DictionaryEntry pair = (DictionaryEntry) changeList[0];

                    switch ( ( ModelStatus) changeList[1])
                    {
                        case ModelStatus.Updated:
                            if ( filter.containsProfile( (String) pair.Key) == true)
                            {
                                filter.setProfile( (String) pair.Key, pair.Value);
                            }
                            break;

                        case ModelStatus.Added:
                            filter.setProfile( (String) pair.Key, pair.Value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Format the content to be transmitted to the sockets: by default the object in its
        /// binary serialized form. Descendents may override it.
        /// </summary>
		/// <param name="a_obj"></param>
		/// <returns></returns>
        public virtual StreamingBinaryMessageData formatMsg( Object a_obj)
        {
            return new StreamingBinaryMessageData( a_obj, lib.info.Serializer.Serialize( a_obj));
        }

        public virtual void setFilter( String a_id, StreamingFilter a_filter)
        {
            this.listener.setFilter( a_id, a_filter);
        }

        public StreamingFilter getFilter( String a_id)
        {
            return (StreamingFilter) this.listener.getFilter( a_id);
        }

        public StreamingFilter removeFilter( String a_id)
        {
            return (StreamingFilter) this.listener.removeFilter( a_id);
        }

        /// <summary>
        /// Remove a StreamingSocket a_id from the listener.
        /// </summary>
        /// <param name="a_id"></param>
        protected virtual void unregisterStreamingSocket( string a_id)
        {
            StreamingFilter filter = this.getFilter( a_id);
            if( filter != null)
            {
                StreamingSocket socket = this.listener.getStreamingSocket( filter.getSocketId());
                if( socket != null)
                {
                    if ( this.SocketRemoving != null)
                        this.SocketRemoving( this, new StreamingSourceEventArgs( socket.id, socket));
                    this.listener.unregisterSocket( socket.id);
                }

                this.removeFilter( a_id);
            }
        }

        /// <summary>
        /// Check if the filter is for all sites, say, site = "" 
        /// </summary>
        /// <param name="a_filter"></param>
        /// <returns></returns>
        private bool isAllSiteFilter( StreamingFilter a_filter)
        {
            // The profile is split on '$', and it is all-site when the second part is empty. "A$"
            // gives true, "A$B" false, "A" false. A missing profile throws NullReferenceException.
            String val = (string) a_filter.getProfile( this.IdxSiteBroadcastType);
            string[] tmp = val.Split( new Char[] {'$'});
            if ( tmp.Length > 1 && tmp[1].Length == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Process the message on its type
        /// </summary>
        /// <param name="state"></param>
        private void processMsg( object state)
        {
            // Drain the queue, then sleep until signalled. The infinite wait relies on every
            // enqueue and stopListening calling Set.
            while ( this.isListening)
            {
                while ( this.isListening && this.msgQueue.Count > 0)
                    processQueue();

				// Jump when signaled
                this.nonEmptyQueue.WaitOne( System.Threading.Timeout.Infinite, true);
            }
        }

        /// <summary>
        /// Get the working connection information
        /// </summary>
        /// <returns></returns>
        public IPConnectionInfo getConnectionInfo()
        {
            IPConnectionInfo info = new IPConnectionInfo();

            // Without a listener the info keeps its default values.
            if ( this.listener != null)
            {
                info.hostnameListenedOn = this.listener.IPListened.ToString();
                info.sockets = this.listener.getAllWorkingSocket();
            }

            return info;
        }

        #endregion -- public properties, methosd --

        #region -- properties and services --

        private lib.util.HasProperty properties = new lib.util.HasProperty();

        public string IdxDebug
        {
            get { return this.properties.IdxDebug; }
        }

        public object getProperty( string a_name)
        {
            return this.properties.getProperty( a_name);
        }

        public void setProperty( string a_name, object a_value)
        {
            this.properties.setProperty( a_name, a_value);
        }

        public object getValue( string a_name)
        {
            return this.properties.getValue( a_name);
        }

        public object getService( string a_name)
        {
            return this.properties.getService( a_name);
        }

        public void setService( string a_name, object a_service)
        {
            this.properties.setService( a_name, a_service);
        }

        /// <summary>
        /// The state of the service; it distributes while it runs.
        /// </summary>
        public lib.message.ServiceStateMessage serviceStateMessage { get; set; }

        public lib.util.ServiceState serviceState
        {
            get { return this.serviceStateMessage == null ? lib.util.ServiceState.STOP : this.serviceStateMessage.state; }
        }

        protected void sendExceptionMessage( Exception a_exception)
        {
            lib.util.DebugMini.Error( this.GetType().Name, a_exception);
        }

        /// <summary>
        /// Takes the components of the container into this source's container.
        /// </summary>
        protected void applyContainer( IContainer a_container)
        {
            foreach ( IComponent component in new ArrayList( a_container.Components))
                this.components.Add( component);
        }

        /// <summary>
        /// The condition that limits a table of the source to the rows of this server.
        /// </summary>
        protected string getServerQuery( System.Data.DataTable a_table)
        {
            return "1 = 1";
        }

        #endregion

        #region -- event handler --

		private void listener_StreamingSocketConnected( object sender, StreamingSocketListenerEventArgs e)
		{
			onSocketCreated( new StreamingSourceEventArgs( e.socket.id, e.socket));
        }

		#endregion -- event handler --

		#region -- event raising --

		/// <summary>
		/// raise SocketCreated event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void onSocketCreated( StreamingSourceEventArgs e)
		{
			if ( this.SocketCreated != null)
				this.SocketCreated( this, e);
		}

		#endregion -- event raising --

		#region -- nested class --

		public class OrderStreamingProcessingData
		{
			public ArrayList filters;

			public OrderStreamingProcessingData()
			{
			}
		}

		#endregion -- nested class --
	}
}
