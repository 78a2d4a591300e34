/*
 * Adapts byte-array requests to an IMQService with true as the first argument. send_6 reads six
 * values and replies with nothing. receive_1 ignores its payload and returns the MQMessage from
 * the service. Each readable entry point forwards to a hex-named method holding the work.
 */
using System.Runtime.CompilerServices; 
using System.Collections;

using lib.service; 
using lib.util;
using lib.cor;


namespace lib.proxy
{
	public class MQServiceImpl : MQServiceProxy, ISecureService
	{
		/// <summary>
		/// Set in the constructor and shared by both handlers.
		/// </summary>
		IMQService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MQServiceImpl(IMQService a_service)
		{
			service = a_service;
		} //MQServiceImpl

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac7200f2d50b54391070d5759bed3a779_6(byte[] __data, out byte[] __outdata)
		{
			debugOut("send");
			InputParamBlock inBlock = new InputParamBlock(__data, "send_6");
			// Payload order is MQConfiguration, HashList, two strings and a Hashtable of metadata.
			// The two strings share a type, so their order must match the sender's.
			MQConfiguration a_t0 = (MQConfiguration)inBlock.getAt<MQConfiguration>();
			HashList a_t1 = (HashList)inBlock.getAt<HashList>();
			string a_t2 = (string)inBlock.getAt<string>();
			string a_t3 = (string)inBlock.getAt<string>();
			Hashtable a_metaData = (Hashtable)inBlock.getAt<Hashtable>();
			service.send(true, a_t0, a_t1, a_t2, a_t3, a_metaData);
			OutputParamBlock outBlock = new OutputParamBlock("send_6");
			__outdata = outBlock.marshal(); 
		} //send_6	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			send_6(byte[] __data, out byte[] __outdata)
		{
			ac7200f2d50b54391070d5759bed3a779_6(__data, out __outdata);
		} //send_6

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a206ec644ac3d3ca1e3f141c58ea66249_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("receive");
			InputParamBlock inBlock = new InputParamBlock(__data, "receive_1");
			// Nothing is read from the input block; the reply is the MQMessage the service
			// returns.
			MQMessage message = service.receive(true);
			OutputParamBlock outBlock = new OutputParamBlock("receive_1");
			outBlock.setAt<MQMessage>(message);
			__outdata = outBlock.marshal(); 
		} //receive_1	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			receive_1(byte[] __data, out byte[] __outdata)
		{
			a206ec644ac3d3ca1e3f141c58ea66249_1(__data, out __outdata);
		} //receive_1
	} //class MQServiceImpl


} //namespace proxy 
