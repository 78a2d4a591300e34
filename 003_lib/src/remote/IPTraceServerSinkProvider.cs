/*
 * A server channel sink provider that stores the next provider in the chain through Next and adds
 * no channel data of its own.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using lib.interfaces;
using lib.report;

namespace lib.remote
{
	public class IPTraceServerSinkProvider : IServerChannelSinkProvider
	{
		private IServerChannelSinkProvider _next;

		public void GetChannelData(IChannelDataStore localChannelData) {}
		
		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			return null;
		}

		#region Properties
             
		/// <summary>
		/// Next is a plain stored reference, and setting it has no other effect.
		/// </summary>
		public IServerChannelSinkProvider Next
		{
			get{return this._next;}
			set{this._next = value;}
		}

		
		#endregion
	}
}
