/*
 * IAPIServerController placeholder that stores a name and an APIServerControllerProxy but forwards
 * nothing: connectServerService is empty and sendCustomRequest always returns null.
 */
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.service;
using lib.remote;


namespace lib.proxy{
	using static lib.definition.LogDef;

	public class APIServerControllerProxyImpl : IAPIServerController, IService {
		private string serviceName;
		private APIServerControllerProxy service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public APIServerControllerProxyImpl( string a_name, object a_service ) {
			serviceName = a_name;
			// The cast throws InvalidCastException at construction unless a_service is an
			// APIServerControllerProxy or null.
			service = (APIServerControllerProxy)a_service;
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public void connectServerService(){ }

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public CustomReply sendCustomRequest( string a_router_id, CustomRequest a_req) { return( null ); }
	}

}
