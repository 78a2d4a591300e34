/*
 * Declares a service that is both the router and the controller for API clients, each one
 * addressed by a string server id. Server details come back as a DataRow, and
 * getAPIClientController returns the IAPIClientController interface, which this class itself
 * implements. Messages go two ways: synchronously, returning a BuiltInAPIMessage, or
 * asynchronously, with a BuiltInAPIMessageCallBackEntry in place of a return value.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

using lib.exception;
using lib.info;
using lib.exception;
using lib.interfaces;
using lib.util;
using lib.proxy;

namespace lib.service {

	public class APIClientRoutingService : IAPIClientRoutingService, IAPIClientController, IService {

		/// <summary>
		/// A non-generic Hashtable, so both keys and values are typed object and must be cast when
		/// read back.
		/// </summary>
		private Hashtable apiClientsServerInfo;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void connectServerService() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DataRow getServerInfo(string a_server_id) { return null; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public IAPIClientController getAPIClientController(string a_server_id) { return null; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void startApiClient(string a_server_id) {}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void stopApiClient(string a_server_id) {}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public String findApiclientStatus(String a_server_id) { return null; }
		/// <summary>
		/// Custom requests use the CustomRequest and CustomReply pair, the same types that
		/// DemoCustomService.sendRequest takes and returns, with the server id chosen first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CustomReply sendCustomRequest(String a_server_id, CustomRequest a_req) { return null; }
		/// <summary>
		/// The sync and async forms take the same server id and message. The async form returns
		/// nothing and takes a callback entry where the sync form would return the reply.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public lib.api.msg.BuiltInAPIMessage sendSyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg) { return null; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void sendAsyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void debugOut(object a_msg, params object[] a_param) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public APIClientRoutingService() {}
	}
}
