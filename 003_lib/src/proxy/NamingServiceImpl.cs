/*
 * Adapts byte-array requests to an INamingService that looks up and registers
 * lib.remote.RemoteInfo entries. Handlers read their arguments from an InputParamBlock and call
 * the service without a leading flag. They reply with a marshaled OutputParamBlock holding the
 * result, or holding nothing for registration.
 */
using System.Runtime.CompilerServices; 
using System.Collections.Generic;
using lib.service; 
using lib.util;
using lib.cor;

namespace lib.proxy
{
	public class NamingServiceImpl : NamingServiceProxy, ISecureService
	{
		/// <summary>
		/// Set in the constructor; all three handlers call through it.
		/// </summary>
		INamingService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NamingServiceImpl(INamingService a_service)
		{
			service = a_service;
		} //NamingServiceImpl

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a0dcf9e8de25d47f7b58fcc7d64875c1f_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("getServiceInfo");
			InputParamBlock inBlock = new InputParamBlock(__data, "getServiceInfo_1");
			// The name context string is the lookup key, and the RemoteInfo found for it is the
			// whole reply.
			string a_nameContext = (string)inBlock.getAt<string>();
			lib.remote.RemoteInfo ret = service.getServiceInfo(a_nameContext);
			OutputParamBlock outBlock = new OutputParamBlock("getServiceInfo_1");
			outBlock.setAt<lib.remote.RemoteInfo>(ret);
			__outdata = outBlock.marshal(); 
		} //getServiceInfo_1	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getServiceInfo_1(byte[] __data, out byte[] __outdata)
		{
			a0dcf9e8de25d47f7b58fcc7d64875c1f_1(__data, out __outdata);
		} //getServiceInfo_1

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a4d815aa2aaf71a7940b519edcfb65ac7_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("registerServiceInfo");
			InputParamBlock inBlock = new InputParamBlock(__data, "registerServiceInfo_1");
			// The payload starts with a context string ahead of the RemoteInfo. Only the
			// RemoteInfo is passed on to registerServiceInfo.
			string a_context = (string)inBlock.getAt<string>();
			lib.remote.RemoteInfo a_serviceInfo = (lib.remote.RemoteInfo)inBlock.getAt<lib.remote.RemoteInfo>();
			service.registerServiceInfo(a_serviceInfo);
			OutputParamBlock outBlock = new OutputParamBlock("registerServiceInfo_1");
			__outdata = outBlock.marshal(); 
		} //registerServiceInfo_1	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			registerServiceInfo_1(byte[] __data, out byte[] __outdata)
		{
			a4d815aa2aaf71a7940b519edcfb65ac7_1(__data, out __outdata);
		} //registerServiceInfo_1

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a3ee90da5bfc48496f580030e8af1050c_0(byte[] __data, out byte[] __outdata)
		{
			debugOut("getAllServiceInfo");
			InputParamBlock inBlock = new InputParamBlock(__data, "getAllServiceInfo_0");
			// Reads nothing from the input block and replies with the untyped IList the service
			// returns.
			System.Collections.IList ret = service.getAllServiceInfo();
			OutputParamBlock outBlock = new OutputParamBlock("getAllServiceInfo_0");
			outBlock.setAt<System.Collections.IList>(ret);
			__outdata = outBlock.marshal(); 
		} //getAllServiceInfo_0	

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getAllServiceInfo_0(byte[] __data, out byte[] __outdata)
		{
			a3ee90da5bfc48496f580030e8af1050c_0(__data, out __outdata);
		} //getAllServiceInfo_0
	} //class NamingServiceImpl


} //namespace proxy
