/*
 * Unpacks an MQRequest from a byte array, hands it to IMQClientService.sendRequest, and returns an
 * empty marshaled OutputParamBlock as the acknowledgement.
 */
using System.Runtime.CompilerServices; 

using lib.service; 
using lib.util;
using lib.cor;

namespace lib.proxy
{
	public class MQClientServiceImpl : MQClientServiceProxy, ISecureService
	{
		IMQClientService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MQClientServiceImpl(IMQClientService a_service)
		{
			service = a_service;
		} //MQClientServiceImpl

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a273b127839f6e626e1e02f0caf09d479_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendRequest");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendRequest_1");
			// The request is the only value read; the service call receives no leading flag.
			MQRequest request = (MQRequest)inBlock.getAt<MQRequest>();
			service.sendRequest(request);
			OutputParamBlock outBlock = new OutputParamBlock("sendRequest_1");
			__outdata = outBlock.marshal(); 
		} //sendRequest_1	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendRequest_1(byte[] __data, out byte[] __outdata)
		{
			a273b127839f6e626e1e02f0caf09d479_1(__data, out __outdata);
		} //sendRequest_1
	} //class MQClientServiceImpl


} //namespace proxy 
