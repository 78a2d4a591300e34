/*
 * Server-side dispatch for IE2eeClientService, reaching methods such as setE2eeConfig, createPin,
 * VerifyPin, Login, the ChangePin and ZPK methods, GenerateChallengeReq, Encryption and
 * setIpAddress. Each override decodes arguments from __data by position, casts them, calls one
 * service method and encodes its return value with __return; exceptions are traced, logged and
 * encoded with __error. Overloads are told apart only by how many positions are decoded and their
 * types, so callers must encode arguments in exactly the order each body reads them. Entry-point
 * names often differ from the method called.
 */
using System;
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	public class E2eeClientServiceImpl : E2eeClientServiceProxy, ISecureService {

		/// <summary>
		/// Set only by the constructor; every entry point below calls exactly one method on it.
		/// </summary>
		private IE2eeClientService service;

		/// <summary>
		/// NoInlining, on every member in this file, keeps each method out of JIT inlining so that
		/// it remains its own call frame.
		/// </summary>
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public E2eeClientServiceImpl( IE2eeClientService a_service ) {
			this.service = a_service;
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void a242e5f4f29f70357f44e6ddbdf446316_6( byte[] __data, out byte[] __outdata ) {
			try {
				// E2eeConfig is decoded at position 0; any other decoded type fails the cast and
				// is answered through __error.
				__return( out __outdata, service.setE2eeConfig( (E2eeConfig)getData( __data, 0, typeof(E2eeConfig) ) ) );
				return;
			}catch (Exception ex) {
				// The label and position 0 go into the stack trace; the argument is decoded again
				// from the raw buffer, not reused from the try.
				LOG.printStackTrace( ex, "a242e5f4f29f70357f44e6ddbdf446316", getData( __data, 0) );
				try {
					// LOG.logging has its own try so that a logging failure only prints a trace
					// and the error reply below is still built.
					LOG.logging( ex, getData( __data, 0 ) );
				} catch (Exception ex2) {
					LOG.printStackTrace( ex2 );
				}
				// __error assigns the out buffer with the exception, so the caller receives an
				// error reply instead of an exception.
				__error( out __outdata, ex );
				return;
			}
		}
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void setE2eeConfig_6( byte[] __data, out byte[] __outdata ) {
			try {
				// Position 0 must decode to ModE2EEFactory.MynumberResultFunction, which is handed
				// to registerFactory.
				__return( out __outdata, service.registerFactory( (ModE2EEFactory.MynumberResultFunction)getData( __data, 0, typeof(ModE2EEFactory.MynumberResultFunction) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "setE2eeConfig", getData( __data, 0) );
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
		public override void afd19b87814337ae71b8cc6411a87a57c_0( byte[] __data, out byte[] __outdata ) {
			try {
				// Parameterless setPinPolicy; registerFactory_0 below reaches the overload that
				// takes a string.
				__return( out __outdata, service.setPinPolicy() );
				return;
			}catch (Exception ex) {
				// Only the label is traced because this entry point decodes no arguments.
				LOG.printStackTrace( ex, "afd19b87814337ae71b8cc6411a87a57c" );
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
		public override void registerFactory_0( byte[] __data, out byte[] __outdata ) {
			try {
				// A string at position 0 selects the one-argument setPinPolicy overload; the catch
				// traces only the label, not that string.
				__return( out __outdata, service.setPinPolicy( (string)getData( __data, 0, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "registerFactory" );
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
		public override void af1629dd6c6910b4ada415c7d70ee481e_7( byte[] __data, out byte[] __outdata ) {
			try {
				// The (bool) cast unboxes position 1, so a null flag throws NullReferenceException
				// and a non-bool value throws InvalidCastException before reloadConfig runs.
				__return( out __outdata, service.reloadConfig( (E2eeConfig)getData( __data, 0, typeof(E2eeConfig) ), (bool)getData( __data, 1, typeof(bool) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "af1629dd6c6910b4ada415c7d70ee481e", getData( __data, 0),getData( __data, 1) );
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
		public override void setPinPolicy_7( byte[] __data, out byte[] __outdata ) {
			try {
				// deleteZPK takes nothing, so __data is not read on the success path.
				__return( out __outdata, service.deleteZPK() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "setPinPolicy", getData( __data, 0),getData( __data, 1) );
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
		public override void ae8777a8a11f4b00c04ed6921648ac822_1( byte[] __data, out byte[] __outdata ) {
			try {
				// A Pin decoded at position 0 is passed to createPin.
				__return( out __outdata, service.createPin( (Pin)getData( __data, 0, typeof(Pin) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ae8777a8a11f4b00c04ed6921648ac822", getData( __data, 0) );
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
		public override void reloadConfig_1( byte[] __data, out byte[] __outdata ) {
			try {
				// No argument is decoded; the result of getZPK is encoded as the reply.
				__return( out __outdata, service.getZPK() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "reloadConfig", getData( __data, 0) );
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
		public override void af020a9a35aff9ce9fb2b9c88b6e1c090_0( byte[] __data, out byte[] __outdata ) {
			try {
				// No argument is decoded; the result of updateZPK is encoded as the reply.
				__return( out __outdata, service.updateZPK() );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "af020a9a35aff9ce9fb2b9c88b6e1c090" );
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
		public override void updateZPK_0( byte[] __data, out byte[] __outdata ) {
			try {
				// Decodes a Pin for tempValidatePin, while the catch traces only the label and
				// logs position 0.
				__return( out __outdata, service.tempValidatePin( (Pin)getData( __data, 0, typeof(Pin) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "updateZPK" );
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
		public override void a238d940996484711070e9aba5bc73d5f_1( byte[] __data, out byte[] __outdata ) {
			try {
				// A Pin at position 0 goes to getChallenge.
				__return( out __outdata, service.getChallenge( (Pin)getData( __data, 0, typeof(Pin) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a238d940996484711070e9aba5bc73d5f", getData( __data, 0) );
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
		public override void getChallengeTO_1( byte[] __data, out byte[] __outdata ) {
			try {
				// The Pin at position 0 and an int at position 1 go to getPlainKey; the int is
				// unboxed, so a null or non-int value fails the call.
				__return( out __outdata, service.getPlainKey( (Pin)getData( __data, 0, typeof(Pin) ), (int)getData( __data, 1, typeof(int) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "getChallengeTO", getData( __data, 0),getData( __data, 1) );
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
		public override void a3e81379c49f77160383f948d9d315e0d_3( byte[] __data, out byte[] __outdata ) {
			try {
				// Three-argument VerifyPin takes an AuthInfo, a Pin and a string at positions 0 to
				// 2; VerifyPin_3 reaches the four-argument overload.
				__return( out __outdata, service.VerifyPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (string)getData( __data, 2, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a3e81379c49f77160383f948d9d315e0d", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
		public override void VerifyPin_3( byte[] __data, out byte[] __outdata ) {
			try {
				// A bool added at position 3 picks the four-argument VerifyPin overload; for
				// example, a buffer holding an AuthInfo, a Pin, a string and true decodes to
				// VerifyPin(auth, pin, text, true).
				__return( out __outdata, service.VerifyPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (string)getData( __data, 2, typeof(string) ), (bool)getData( __data, 3, typeof(bool) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "VerifyPin", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3) );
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
		public override void acf5bbaa8a24eb2efbebaa3c53acf3861_4( byte[] __data, out byte[] __outdata ) {
			try {
				// AuthInfo at 0, then two Pins at 1 and 2 passed on in that order, and a bool at
				// 3, for the four-argument ChangePinWithOldPin.
				__return( out __outdata, service.ChangePinWithOldPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (Pin)getData( __data, 2, typeof(Pin) ), (bool)getData( __data, 3, typeof(bool) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "acf5bbaa8a24eb2efbebaa3c53acf3861", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3) );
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
		public override void ChangePinWithOldPin_4( byte[] __data, out byte[] __outdata ) {
			try {
				// A string at position 4 selects the five-argument ChangePinWithOldPin overload.
				__return( out __outdata, service.ChangePinWithOldPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (Pin)getData( __data, 2, typeof(Pin) ), (bool)getData( __data, 3, typeof(bool) ), (string)getData( __data, 4, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ChangePinWithOldPin", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3),getData( __data, 4) );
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
		public override void a460127967fc2e43977867eb14d31968d_3( byte[] __data, out byte[] __outdata ) {
			try {
				// Three-argument Login takes an AuthInfo, a Pin and a string; Login_3 below adds a
				// bool at position 3 for the other overload.
				__return( out __outdata, service.Login( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (string)getData( __data, 2, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a460127967fc2e43977867eb14d31968d", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
		public override void Login_3( byte[] __data, out byte[] __outdata ) {
			try {
				// The bool at position 3 is unboxed, so a null value there fails before Login is
				// called.
				__return( out __outdata, service.Login( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (string)getData( __data, 2, typeof(string) ), (bool)getData( __data, 3, typeof(bool) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "Login", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3) );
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
		public override void acf5bbaa8a24eb2efbebaa3c53acf3861_5( byte[] __data, out byte[] __outdata ) {
			try {
				// Four-argument ChangePinWithoutOldPin; its trace label is the same one used by
				// acf5bbaa8a24eb2efbebaa3c53acf3861_4, so the label alone does not tell these two
				// entry points apart.
				__return( out __outdata, service.ChangePinWithoutOldPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (Pin)getData( __data, 2, typeof(Pin) ), (bool)getData( __data, 3, typeof(bool) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "acf5bbaa8a24eb2efbebaa3c53acf3861", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3) );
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
		public override void ChangePinWithOldPin_5( byte[] __data, out byte[] __outdata ) {
			try {
				// Same decoding and call as ChangePinWithOldPin_4, so both entry points give the
				// same result for the same buffer.
				__return( out __outdata, service.ChangePinWithOldPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (Pin)getData( __data, 2, typeof(Pin) ), (bool)getData( __data, 3, typeof(bool) ), (string)getData( __data, 4, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ChangePinWithOldPin", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3),getData( __data, 4) );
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
		public override void a4cf3dac5a6102d92952b9b96444b4c4d_4( byte[] __data, out byte[] __outdata ) {
			try {
				// A string at position 4 selects the five-argument ChangePinWithoutOldPin
				// overload.
				__return( out __outdata, service.ChangePinWithoutOldPin( (AuthInfo)getData( __data, 0, typeof(AuthInfo) ), (Pin)getData( __data, 1, typeof(Pin) ), (Pin)getData( __data, 2, typeof(Pin) ), (bool)getData( __data, 3, typeof(bool) ), (string)getData( __data, 4, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a4cf3dac5a6102d92952b9b96444b4c4d", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3),getData( __data, 4) );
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
		public override void ChangePinWithoutOldPin_4( byte[] __data, out byte[] __outdata ) {
			try {
				// Two strings at positions 0 and 1 reach the two-argument GenerateInitialPin;
				// a0df871d3c6ef5ee567e6e065437bf36c_2 reaches the three-string overload.
				__return( out __outdata, service.GenerateInitialPin( (string)getData( __data, 0, typeof(string) ), (string)getData( __data, 1, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "ChangePinWithoutOldPin", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3),getData( __data, 4) );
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
		public override void a0df871d3c6ef5ee567e6e065437bf36c_2( byte[] __data, out byte[] __outdata ) {
			try {
				// Three strings at positions 0 to 2 select the three-argument GenerateInitialPin.
				__return( out __outdata, service.GenerateInitialPin( (string)getData( __data, 0, typeof(string) ), (string)getData( __data, 1, typeof(string) ), (string)getData( __data, 2, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a0df871d3c6ef5ee567e6e065437bf36c", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
		public override void GenerateInitialPin_2( byte[] __data, out byte[] __outdata ) {
			try {
				// An E2eeInfo at position 0 goes to GenerateChallengeReq, and its result becomes
				// the reply.
				__return( out __outdata, service.GenerateChallengeReq( (E2eeInfo)getData( __data, 0, typeof(E2eeInfo) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "GenerateInitialPin", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
		public override void a70f59563421976eb52331517bbc973f1_5( byte[] __data, out byte[] __outdata ) {
			try {
				// Three-argument Encryption takes a string at 0, an E2eeInfo at 1 and a Pin at 2.
				__return( out __outdata, service.Encryption( (string)getData( __data, 0, typeof(string) ), (E2eeInfo)getData( __data, 1, typeof(E2eeInfo) ), (Pin)getData( __data, 2, typeof(Pin) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a70f59563421976eb52331517bbc973f1", getData( __data, 0),getData( __data, 1),getData( __data, 2),getData( __data, 3),getData( __data, 4) );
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
		public override void Encryption_5( byte[] __data, out byte[] __outdata ) {
			try {
				// A fourth argument, a string at position 3, selects the four-argument Encryption
				// overload.
				__return( out __outdata, service.Encryption( (string)getData( __data, 0, typeof(string) ), (E2eeInfo)getData( __data, 1, typeof(E2eeInfo) ), (Pin)getData( __data, 2, typeof(Pin) ), (string)getData( __data, 3, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "Encryption", getData( __data, 0),getData( __data, 1) );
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
		public override void a68df8154a4ecf52954176a281ef9c5c9_3( byte[] __data, out byte[] __outdata ) {
			try {
				// This setIpAddress overload returns nothing, so its result cannot be passed to
				// __return; the call runs first and the reply is encoded from null.
				service.setIpAddress( (string)getData( __data, 0, typeof(string) ), (string)getData( __data, 1, typeof(string) ), (int)getData( __data, 2, typeof(int) ) );
				
				// The reply is built from null, and this line is reached only if setIpAddress
				// returned without throwing.
				__return( out __outdata, null );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "a68df8154a4ecf52954176a281ef9c5c9", getData( __data, 0),getData( __data, 1) );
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
		public override void setIpAddress_3( byte[] __data, out byte[] __outdata ) {
			try {
				// With a string at position 3, the four-argument setIpAddress overload runs, and
				// unlike the three-argument one its return value is encoded.
				__return( out __outdata, service.setIpAddress( (string)getData( __data, 0, typeof(string) ), (string)getData( __data, 1, typeof(string) ), (int)getData( __data, 2, typeof(int) ), (string)getData( __data, 3, typeof(string) ) ) );
				return;
			}catch (Exception ex) {
				LOG.printStackTrace( ex, "setIpAddress", getData( __data, 0),getData( __data, 1),getData( __data, 2) );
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
