/*
 * Unpacks fax requests from byte arrays and passes them to an IFaxService. Unlike the other
 * adapters here that lead with true, these calls pass only the decoded arguments. Each handler
 * replies with an empty marshaled OutputParamBlock.
 */
using System.Runtime.CompilerServices;
using lib.service;
using lib.util;
using lib.cor;

namespace lib.proxy
{
	public class FaxServiceImpl : FaxServiceProxy, ISecureService
	{
		/// <summary>
		/// Set once in the constructor and used by both handlers.
		/// </summary>
		IFaxService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FaxServiceImpl(IFaxService a_service)
		{
			service = a_service;
		} //FaxServiceImpl

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			ac7200f2d50b54391070d5759bed3a779_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("send");
			InputParamBlock inBlock = new InputParamBlock(__data, "send_1");
			// The argument is read as lib.info.Fax, the fully qualified type, and handed to send
			// unchanged.
			lib.info.Fax a_message = (lib.info.Fax)inBlock.getAt<lib.info.Fax>();
			service.send(a_message);
			OutputParamBlock outBlock = new OutputParamBlock("send_1");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			send_1(byte[] __data, out byte[] __outdata)
		{
			ac7200f2d50b54391070d5759bed3a779_1(__data, out __outdata);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			af2c26f23a233ba7bd97cd06a7e2cb35f_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendFaxes");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendFaxes_1");
			// Reads a string array and passes it to sendFaxes; the reply carries no values.
			string[] a_messages = (string[])inBlock.getAt<string[]>();
			service.sendFaxes(a_messages);
			OutputParamBlock outBlock = new OutputParamBlock("sendFaxes_1");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendFaxes_1(byte[] __data, out byte[] __outdata)
		{
			af2c26f23a233ba7bd97cd06a7e2cb35f_1(__data, out __outdata);
		}
	} //class FaxServiceImpl


} //namespace proxy
