/*
 * Server-side dispatch for IAPIServerController. Each override decodes positional arguments from
 * __data, calls the wrapped service, and encodes either its result or the caught exception
 * (through __error) into __outdata. It replaces the two null-answering virtuals of
 * APIServerControllerProxy.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	public class APIServerControllerImpl : APIServerControllerProxy, ISecureService {

		/// <summary>
		/// Set only by the constructor; every call in both entry points goes to it.
		/// </summary>
		private IAPIServerController service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public APIServerControllerImpl( IAPIServerController a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void ab55a8e78efdfd8f728682c72f330bc3a_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Position 0 is the router id string and position 1 the CustomRequest; the
				// returned CustomReply becomes the reply.
				__return( out __outdata, service.sendCustomRequest( (string)getData( __data, 0, typeof(string) ), (CustomRequest)getData( __data, 1, typeof(CustomRequest) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ab55a8e78efdfd8f728682c72f330bc3a", getData( __data, 0),getData( __data, 1) );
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
		public override void sendCustomRequest_2( byte[] __data, out byte[] __outdata ) {
			try {
				// connectServerService returns nothing and no argument is decoded, so the reply is
				// __return with null.
				service.connectServerService();
				
				__return( out __outdata, null );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendCustomRequest", getData( __data, 0),getData( __data, 1) );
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
