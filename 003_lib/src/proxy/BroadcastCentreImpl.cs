/*
 * Maps encoded remote calls onto an IBroadcastCentre. Each override reads positional arguments
 * from __data with getData, casts them to the types the service method expects, calls it, and
 * encodes the result with __return; anything thrown is traced with the entry label, passed to
 * LOG.logging, and returned as an error through __error. Which service overload runs depends on
 * the decoded argument types, so sendMsgToSiteId is reached three ways and getServerSourceById two
 * ways. Entry-point names often differ from the method they call, so read each body for the
 * target.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;
using lib.mq;

	public class BroadcastCentreImpl : BroadcastCentreProxy, ISecureService {

		/// <summary>
		/// Set once by the constructor; each entry point below calls exactly one of its methods.
		/// </summary>
		private IBroadcastCentre service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public BroadcastCentreImpl( IBroadcastCentre a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void a224f07adf3cf0f064f570ba17a585250_1( byte[] __data, out byte[] __outdata ) {
			try {
				// The (int) cast unboxes, so a null result from getData throws
				// NullReferenceException and a boxed value of any other type throws
				// InvalidCastException, both answered through __error.
				__return( out __outdata, service.sendMsg( (int)getData( __data, 0, typeof(int) ) ) );
				return;
			}catch (Exception ex) {
				// The label and position 0 identify the failing call in the trace; position 0 is
				// read again from the raw buffer.
				LOG.printStackTrace( ex, "a224f07adf3cf0f064f570ba17a585250", getData( __data, 0) );
				try {
					// Kept in its own try so that a logging failure cannot stop __error from
					// encoding the reply.
					LOG.logging( ex, getData( __data, 0 ) );
				} catch (Exception ex2) {
					LOG.printStackTrace( ex2 );
				}
				// Encodes the exception into __outdata instead of letting it leave the method.
				__error( out __outdata, ex );
				return;
			}
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void sendMsg_1( byte[] __data, out byte[] __outdata ) {
			try {
				// An MqMessage at position 0 goes to sendMsgToAllSite.
				__return( out __outdata, service.sendMsgToAllSite( (MqMessage)getData( __data, 0, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendMsg", getData( __data, 0) );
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
		public override void aec7f340e3f6441655dddafd67b9b4315_1( byte[] __data, out byte[] __outdata ) {
			try {
				// This overload takes the message first and an int second; compare the
				// string-first and int-first overloads further down.
				__return( out __outdata, service.sendMsgToSiteId( (MqMessage)getData( __data, 0, typeof(MqMessage) ), (int)getData( __data, 1, typeof(int) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "aec7f340e3f6441655dddafd67b9b4315", getData( __data, 0) );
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
		public override void sendMsgToAllSite_1( byte[] __data, out byte[] __outdata ) {
			try {
				// No argument is decoded; the result of isPortRemoting is encoded as the reply.
				__return( out __outdata, service.isPortRemoting() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "sendMsgToAllSite", getData( __data, 0),getData( __data, 1) );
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
		public override void a53448b062308e973b11d40cda4b2b4df_0( byte[] __data, out byte[] __outdata ) {
			try {
				// Reads an int at position 0 for getArflInfo, while the catch traces only the
				// label.
				__return( out __outdata, service.getArflInfo( (int)getData( __data, 0, typeof(int) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a53448b062308e973b11d40cda4b2b4df" );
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
		public override void isPortRemoting_0( byte[] __data, out byte[] __outdata ) {
			try {
				// Returns whatever printInfo yields; no argument is decoded.
				__return( out __outdata, service.printInfo() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "isPortRemoting" );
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
		public override void aca5431fea1290e4c5e9aad11c087505a_2( byte[] __data, out byte[] __outdata ) {
			try {
				// A string at position 0 and a message at position 1: this argument order selects
				// the string-keyed sendMsgToSiteId overload.
				__return( out __outdata, service.sendMsgToSiteId( (string)getData( __data, 0, typeof(string) ), (MqMessage)getData( __data, 1, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "aca5431fea1290e4c5e9aad11c087505a", getData( __data, 0),getData( __data, 1) );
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
		public override void setFilter_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Same method name with an int at position 0 and the message at 1; the int-first
				// order picks a third overload, distinct from aec7f340e3f6441655dddafd67b9b4315_1,
				// where the int comes second.
				__return( out __outdata, service.sendMsgToSiteId( (int)getData( __data, 0, typeof(int) ), (MqMessage)getData( __data, 1, typeof(MqMessage) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "setFilter", getData( __data, 0),getData( __data, 1) );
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
		public override void a65deef0289ea956a02f3883800175ae4_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Position 0 must decode to an IMqMessageFilter implementation and position 1 to a
				// VirtualConnection; setFilter gets both.
				__return( out __outdata, service.setFilter( (IMqMessageFilter)getData( __data, 0, typeof(IMqMessageFilter) ), (VirtualConnection)getData( __data, 1, typeof(VirtualConnection) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a65deef0289ea956a02f3883800175ae4", getData( __data, 0),getData( __data, 1) );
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
		public override void requestStreamingData_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Same two-argument decoding as the previous entry point, but the pair goes to
				// requestStreamingData.
				__return( out __outdata, service.requestStreamingData( (IMqMessageFilter)getData( __data, 0, typeof(IMqMessageFilter) ), (VirtualConnection)getData( __data, 1, typeof(VirtualConnection) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "requestStreamingData", getData( __data, 0),getData( __data, 1) );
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
		public override void a0463ee9ec3a257bd9df125468197a679_1( byte[] __data, out byte[] __outdata ) {
			try {
				// Takes only the filter at position 0; no VirtualConnection is decoded.
				__return( out __outdata, service.removeFilter( (IMqMessageFilter)getData( __data, 0, typeof(IMqMessageFilter) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a0463ee9ec3a257bd9df125468197a679", getData( __data, 0) );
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
		public override void removeFilter_1( byte[] __data, out byte[] __outdata ) {
			try {
				// No argument is decoded; the reply carries the result of getDefaultServerSource.
				__return( out __outdata, service.getDefaultServerSource() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "removeFilter", getData( __data, 0) );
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
		public override void a71f06910409fb91673df1dfc48f46895_0( byte[] __data, out byte[] __outdata ) {
			try {
				// An int id selects the numeric getServerSourceById overload; getConnectionInfo_0
				// below decodes a string for the other one.
				__return( out __outdata, service.getServerSourceById( (int)getData( __data, 0, typeof(int) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a71f06910409fb91673df1dfc48f46895" );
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
		public override void getConnectionInfo_0( byte[] __data, out byte[] __outdata ) {
			try {
				// A string id at position 0 reaches the string overload of getServerSourceById.
				__return( out __outdata, service.getServerSourceById( (string)getData( __data, 0, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "getConnectionInfo" );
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
