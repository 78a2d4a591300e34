/*
 * Holds an IAPIServerController host cast from an untyped object, while its own interface methods
 * do nothing: connectServerService is empty, and the virtual sendCustomRequest returns null unless
 * a subclass overrides it.
 */
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.service;
using lib.remote;

namespace lib.proxy{
	using static lib.definition.LogDef;

	public class APIServerControllerBridgeImpl : IAPIServerController, IService {
		private IAPIServerController host;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public APIServerControllerBridgeImpl( object a_host){
			// Throws InvalidCastException if a_host lacks the interface.
			this.host = (IAPIServerController)a_host;
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public void connectServerService(){ }

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public virtual CustomReply sendCustomRequest( string a_router_id, CustomRequest a_req) { return( null ); }
	}

}
