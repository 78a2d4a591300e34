/*
 * Unpacks an address string from a byte array, passes it to an ILocationService lookup and
 * marshals the returned string as the reply. Two lookups are exposed, getIpOrigin and
 * getIpOriginIso, each with a readable entry point forwarding to a hex-named one.
 */
using System.Runtime.CompilerServices;
using lib.service;
using lib.util;
using lib.cor;

namespace lib.proxy
{
	public class LocationServiceImpl : LocationServiceProxy, ISecureService
	{
		/// <summary>
		/// Set once in the constructor and used by both lookups.
		/// </summary>
		ILocationService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LocationServiceImpl(ILocationService a_service)
		{
			service = a_service;
		} //LocationServiceImpl

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a8211fdb101a1cf90d5a1165320becf84_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("getIpOrigin");
			InputParamBlock inBlock = new InputParamBlock(__data, "getIpOrigin_1");
			// The argument is read inline and passed straight to the service; the returned string
			// is the only reply value.
			string ret = service.getIpOrigin((string)inBlock.getAt<string>());
			OutputParamBlock outBlock = new OutputParamBlock("getIpOrigin_1");
			outBlock.setAt<string>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getIpOrigin_1(byte[] __data, out byte[] __outdata)
		{
			a8211fdb101a1cf90d5a1165320becf84_1(__data, out __outdata);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a26931bba25d67719e69561e3d537e624_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("getIpOriginIso");
			InputParamBlock inBlock = new InputParamBlock(__data, "getIpOriginIso_1");
			// Same flow as getIpOrigin_1, but it calls getIpOriginIso.
			string ret = service.getIpOriginIso((string)inBlock.getAt<string>());
			OutputParamBlock outBlock = new OutputParamBlock("getIpOriginIso_1");
			outBlock.setAt<string>(ret);
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			getIpOriginIso_1(byte[] __data, out byte[] __outdata)
		{
			a26931bba25d67719e69561e3d537e624_1(__data, out __outdata);
		}
	} //class LocationServiceImpl


} //namespace proxy
