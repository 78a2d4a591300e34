/*
 * Turns encoded remote calls into calls on an IAPIClientRoutingService. Every override follows one
 * pattern: it reads positional arguments out of __data with getData and the expected type, casts
 * them, calls one method on the wrapped service, and encodes the result into __outdata with
 * __return. Any exception on that path is traced with the entry point's label and arguments,
 * logged again through LOG.logging, and then encoded into __outdata with __error, so the caller
 * gets an error reply rather than an exception. Entry-point names and the service methods they
 * reach often differ, so the call in each body decides the target.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	public class APIClientRoutingServiceImpl : APIClientRoutingServiceProxy, ISecureService {

		/// <summary>
		/// Receives every forwarded call and is set only by the constructor, so a null here makes
		/// each entry point fail inside its try and answer through __error.
		/// </summary>
		private IAPIClientRoutingService service;

		/// <summary>
		/// NoInlining, present on every member in this file, keeps each method as its own frame
		/// instead of letting the JIT merge it into its callers.
		/// </summary>
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public APIClientRoutingServiceImpl( IAPIClientRoutingService a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void a51bd6cf3fbd49fb8f7f1f91476006cf4_1( byte[] __data, out byte[] __outdata ) {
			try {
				// Position 0 is cast to LogInOutInfo; a decoded object of any other type throws
				// InvalidCastException, which the catch turns into an error reply.
				__return( out __outdata, service.apiClientStatus( (LogInOutInfo)getData( __data, 0, typeof(LogInOutInfo) ) ) );
				return;
			}catch (Exception ex) {
				// The label names the entry point, and the argument is decoded a second time from
				// the raw buffer for the trace.
				LOG.printStackTrace( ex, "a51bd6cf3fbd49fb8f7f1f91476006cf4", getData( __data, 0) );
				// LOG.logging gets its own try so that a failure while logging only prints its
				// trace and __error below is still reached.
				try {
					LOG.logging( ex, getData( __data, 0 ) );
				} catch (Exception ex2) {
					LOG.printStackTrace( ex2 );
				}
				// __error assigns the out buffer, which the language requires before this return.
				__error( out __outdata, ex );
				return;
			}
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void startApiClient_1( byte[] __data, out byte[] __outdata ) {
			try {
				__return( out __outdata, service.startApiClient( (string)getData( __data, 0, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "startApiClient", getData( __data, 0) );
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
		public override void a33a7efce0677e60045e8004c12681c94_1( byte[] __data, out byte[] __outdata ) {
			try {
				// This entry point, not stopApiClient_1, is the one that reaches
				// service.stopApiClient.
				__return( out __outdata, service.stopApiClient( (string)getData( __data, 0, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a33a7efce0677e60045e8004c12681c94", getData( __data, 0) );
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
		public override void stopApiClient_1( byte[] __data, out byte[] __outdata ) {
			try {
				// Decodes a LogInOutInfo and forwards it to findApiclientStatus.
				__return( out __outdata, service.findApiclientStatus( (LogInOutInfo)getData( __data, 0, typeof(LogInOutInfo) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "stopApiClient", getData( __data, 0) );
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
		public override void aa4bc78022d21a78b9078119d0c3e63ff_1( byte[] __data, out byte[] __outdata ) {
			try {
				// A single string goes to the one-argument apiClientList; findApiclientStatus_1
				// below reaches the overload that also takes an AuthInfo.
				__return( out __outdata, service.apiClientList( (string)getData( __data, 0, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "aa4bc78022d21a78b9078119d0c3e63ff", getData( __data, 0) );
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
		public override void findApiclientStatus_1( byte[] __data, out byte[] __outdata ) {
			try {
				__return( out __outdata, service.apiClientList( (string)getData( __data, 0, typeof(string) ), (AuthInfo)getData( __data, 1, typeof(AuthInfo) ) ) );
				return;
			}catch (Exception ex) {
				// Both positions are written to the trace, but LOG.logging below receives only
				// position 0.
				LOG.printStackTrace( ex, "findApiclientStatus", getData( __data, 0),getData( __data, 1) );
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
		public override void ab55a8e78efdfd8f728682c72f330bc3a_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Position 1 is decoded as a CustomReply, not a request, before notifyMsg is
				// called.
				__return( out __outdata, service.notifyMsg( (string)getData( __data, 0, typeof(string) ), (CustomReply)getData( __data, 1, typeof(CustomReply) ) ) );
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
				// Only position 0 is decoded, and the CustomRequest goes to
				// service.sendCustomRequest.
				__return( out __outdata, service.sendCustomRequest( (CustomRequest)getData( __data, 0, typeof(CustomRequest) ) ) );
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
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void a784b8800ecf9fff0fbf002a97ea786fc_2( byte[] __data, out byte[] __outdata ) {
			try {
				// This entry point calls plain sendSyncMessage; the next one reaches
				// sendSafeSyncMessage with the same MqMessage decoding.
				__return( out __outdata, service.sendSyncMessage( (MqMessage)getData( __data, 0, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a784b8800ecf9fff0fbf002a97ea786fc", getData( __data, 0),getData( __data, 1) );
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
		public override void sendSyncMessage_2( byte[] __data, out byte[] __outdata ) {
			try {
				__return( out __outdata, service.sendSafeSyncMessage( (MqMessage)getData( __data, 0, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendSyncMessage", getData( __data, 0),getData( __data, 1) );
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
		public override void a826f8ad017bfca5f34373257eb78a0e9_3( byte[] __data, out byte[] __outdata ) {
			try {
				// sendAsyncMessage here and sendSafeAsyncMessage in the next entry point both take
				// a single MqMessage decoded from position 0.
				__return( out __outdata, service.sendAsyncMessage( (MqMessage)getData( __data, 0, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a826f8ad017bfca5f34373257eb78a0e9", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
		public override void sendAsyncMessage_3( byte[] __data, out byte[] __outdata ) {
			try {
				__return( out __outdata, service.sendSafeAsyncMessage( (MqMessage)getData( __data, 0, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendAsyncMessage", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
