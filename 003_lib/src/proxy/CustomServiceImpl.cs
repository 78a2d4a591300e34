/*
 * Dispatch for ICustomService: both overrides decode a CustomRequest at position 0 of __data, pass
 * it to the wrapped service's sendRequest, and encode into __outdata either the reply (with
 * __return) or the caught exception (with __error). The two entry points share the same body, so
 * either name gives the same result for the same buffer.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	public class CustomServiceImpl : CustomServiceProxy, ISecureService {

		/// <summary>
		/// Set only by the constructor; both entry points send through it.
		/// </summary>
		private ICustomService service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public CustomServiceImpl( ICustomService a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void a273b127839f6e626e1e02f0caf09d479_1( byte[] __data, out byte[] __outdata ) {
			try {
				__return( out __outdata, service.sendRequest( (CustomRequest)getData( __data, 0, typeof(CustomRequest) ) ) );
				return;
			}catch (Exception ex) {
				// Any decoding or service failure is traced with this entry point's label and
				// position 0 before the error reply is built.
				LOG.printStackTrace( ex, "a273b127839f6e626e1e02f0caf09d479", getData( __data, 0) );
				try {
					LOG.logging( ex, getData( __data, 0 ) );
				} catch (Exception ex2) {
					LOG.printStackTrace( ex2 );
				}
				__error( out __outdata, ex );
				return;
			}
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void sendRequest_1( byte[] __data, out byte[] __outdata ) {
			try {
				// A payload decoded to any other type than CustomRequest fails the cast and is
				// returned through __error.
				__return( out __outdata, service.sendRequest( (CustomRequest)getData( __data, 0, typeof(CustomRequest) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendRequest", getData( __data, 0) );
				try {
					LOG.logging( ex, getData( __data, 0 ) );
				} catch (Exception ex2) {
					LOG.printStackTrace( ex2 );
				}
				__error( out __outdata, ex );
				return;
			}
		}	}
}
