/*
 * Broadcast centre that takes all the listening, filtering and queued socket sending of
 * AbstractStreamingSource unchanged and adds only a port remoting flag and an empty connect hook
 * that subclasses such as the bridge can override.
 */
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;


using lib.service;
using lib.util;
using lib.ui;
using lib.mq;

namespace lib.streaming
{
    /// <summary>
    /// Streaming message broadcast centre
    /// </summary>
    public class BroadcastCentre : AbstractStreamingSource, IBroadcastCentre
    {
        /// <summary>
        /// Public field that isPortRemoting reads back; it starts false and nothing in this class
        /// sets it.
        /// </summary>
        public bool portRemoting = false;
		
		#region -- constructors --

        /// <summary>
        /// constructor
        /// </summary>
		public BroadcastCentre()
		{
		}

        #endregion -- constructors --

        #region -- public fields, properties --

        public bool isPortRemoting()
        {
            return portRemoting;
        }

        public virtual void connectServerService()
        {
        }

        #endregion -- public fields, properties --
    }
}
