/*
 * Relays encoded requests to an IPelvodexApiHost. Each override calls one service method and
 * encodes the reply with __return; when anything throws, it traces the failure, logs position 0
 * and encodes the exception with __error.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	/// <summary>
	/// Stub for IPelvodexApiHost. Both overrides decode a CustomRequest at position 0 and a
	/// CommHeader at position 1.
	/// </summary>
	public class PelvodexApiHostImpl : PelvodexApiHostProxy, ISecureService {

		/// <summary>
		/// Set only by the constructor; both entry points forward to it.
		/// </summary>
		private IPelvodexApiHost service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public PelvodexApiHostImpl( IPelvodexApiHost a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void ad019820923bcdf2764180260190017b7_2( byte[] __data, out byte[] __outdata ) {
			try {
				// The decoded pair goes to processJsonMessage; processApiMessage_2 sends the same
				// pair to processPlainMessage instead.
				__return( out __outdata, service.processJsonMessage( (CustomRequest)getData( __data, 0, typeof(CustomRequest) ), (CommHeader)getData( __data, 1, typeof(CommHeader) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ad019820923bcdf2764180260190017b7", getData( __data, 0),getData( __data, 1) );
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
		public override void processApiMessage_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Despite the entry name, the call here is processPlainMessage, so a caller
				// wanting processJsonMessage must use ad019820923bcdf2764180260190017b7_2.
				__return( out __outdata, service.processPlainMessage( (CustomRequest)getData( __data, 0, typeof(CustomRequest) ), (CommHeader)getData( __data, 1, typeof(CommHeader) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "processApiMessage", getData( __data, 0),getData( __data, 1) );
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
