/*
 * Exposes a wrapped IWatchDogService through the byte-array interface of WatchDogServiceProxy.
 * Each override passes the raw request bytes and a lambda that calls the wrapped service to the
 * matching _client helper of the base class. Because __outdata is passed on as an out argument,
 * that helper must assign the reply bytes whenever it returns normally.
 */
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

using lib.exception;
using lib.api;
using lib.api.msg;
using lib.info;
using lib.util;
using lib.service;
using lib.proxy;

using Newtonsoft.Json;

namespace lib.proxy {
	public class WatchDogServiceImpl : WatchDogServiceProxy, ISecureService {
		/// <summary>
		/// Set once by the constructor and read by both lambdas. A null here shows up as a
		/// NullReferenceException only when a lambda actually runs, not at construction.
		/// </summary>
		private IWatchDogService service;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public WatchDogServiceImpl(IWatchDogService a_service) {
			this.service = a_service;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void debugOut(object a_msg, params object[] a_param) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void a574ca4e869276c5b2cd6393b75a9b099_2(byte[] __data, out byte[] __outdata) {
			// This lambda takes no decoded input and forwards straight to the wrapped call. If the
			// decoded array element types do not match, the casts in processEvent_2 below throw
			// InvalidCastException.
			a574ca4e869276c5b2cd6393b75a9b099_2_client(__data,out __outdata, ()=> service.a574ca4e869276c5b2cd6393b75a9b099());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override void processEvent_2(byte[] __data, out byte[] __outdata) {
			// The helper decodes the event type and data, which go to processEvent on the wrapped
			// service.
			processEvent_2_client(__data,out __outdata, (a_core_input) => service.processEvent((string)a_core_input[0], (WatchDogEventData)a_core_input[1]));
		}

		
	}

}
