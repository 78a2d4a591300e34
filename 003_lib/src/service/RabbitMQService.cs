/*
 * Implements IMQService with RabbitMQService, whose send takes queue, exchange, routing key, body,
 * exchange type and content type strings, and whose receive takes a queue name. Both return null,
 * and initialisation, engine loading and connection have empty bodies.
 */
using lib.info;
using System.Runtime.CompilerServices;
using lib.util;
using lib.mq;

namespace lib.service
{
	public class RabbitMQService : IMQService, IService
	{
		private IMQServiceEngine _engine;
		/// <summary>
		/// Nothing here assigns these connection settings or _engine, so each stays null, and
		/// setMQconnectSetting has an empty body.
		/// </summary>
		private string ip_address_with_port;
		private string username;
		private string password;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RabbitMQService()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void initService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(string a_msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string send(string queue, string exchange, string routingKey, string body, string exchangeType, string contentType)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string receive(string queue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setMQconnectSetting()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void loadEngine()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}
	}
}
