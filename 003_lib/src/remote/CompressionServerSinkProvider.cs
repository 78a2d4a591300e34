/*
 * A server channel sink provider that stores the next provider in the chain and exposes it through
 * Next.
 */
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;

namespace lib.remote
{
	public class CompressionServerSinkProvider : IServerChannelSinkProvider
	{
		private IServerChannelSinkProvider nextSinkProvider;

		public CompressionServerSinkProvider() { }

		/// <summary>
		/// The configuration properties and provider data passed to this constructor are not read.
		/// </summary>
		public CompressionServerSinkProvider(IDictionary properties,
			ICollection providerData)
		{ }

		public void GetChannelData(IChannelDataStore channelData)
		{ }

		/// <summary>
		/// Dereferences Next, so Next must be set before this is called or a NullReferenceException
		/// results.
		/// </summary>
		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			// TCPServerChannel will set the Next channel
			IServerChannelSink nextSink = this.Next.CreateSink(channel);

			return null;
		}

		public IServerChannelSinkProvider Next
		{
			get { return this.nextSinkProvider; }
			set { this.nextSinkProvider = value; }
		}
	}
}
