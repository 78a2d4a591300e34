/*
 * Implements IMQClientService with fields for an MQRequestProcessor and an MQMessageSender, and
 * with write-only Processor, Adapter and Config properties whose setters have empty bodies.
 * sendRequest and its private helpers processRequest and processResponse all return null, and
 * neither field is assigned anywhere in this class.
 */
using System;
using System.Runtime.CompilerServices;
using lib.util;
using lib.data;
using lib.info;
using lib.mq;

namespace lib.service
{
	public class MQClientService : IMQClientService, IService
	{
		/// <summary>
		/// Protected, so subclasses can reach the processor and sender; within this class neither
		/// is read or written.
		/// </summary>
		protected MQRequestProcessor _processor;
		protected MQMessageSender _sender;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MQClientService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		public MQRequestProcessor Processor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public MQMessageAdapter Adapter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public MQConfig Config
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MQResponse sendRequest(MQRequest a_req)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private MQClientReqMessage processRequest(MQRequest a_req)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private MQResponse processResponse(MQRequest a_req, MQClientRspMessage a_rsp)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mqService_ErrorReceived(Object sender, MQErrorEventArgs e)
		{
		}
	}
}
