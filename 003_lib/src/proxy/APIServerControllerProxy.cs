/*
 * Base for server controller dispatch. Both entry points are virtual and, unless overridden, set
 * the output to null without reading the input, so a call to an entry that a subclass leaves alone
 * answers with no data.
 */
using System.Runtime.CompilerServices;

using lib.info;
using lib.interfaces;
using lib.remote;
using lib.service;

namespace lib.proxy {
	using static lib.definition.LogDef;

	public class APIServerControllerProxy : AbstractServiceImpl {
		private APIServerControllerProxy service;

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		private void debugOut( object a_msg, params object[] a_param ) {
		}

		/// <summary>
		/// Empty here, so naming a secure service has no effect on this class.
		/// </summary>
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public override void setSecureServiceImpl( string a_service_name ) {
		}

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public virtual void ab55a8e78efdfd8f728682c72f330bc3a_2( byte[] a_data, out byte[] a_return_data){ a_return_data = null; }
		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public virtual void sendCustomRequest_2( byte[] a_data, out byte[] a_return_data){ a_return_data = null; }

		[MethodImplAttribute( MethodImplOptions.NoInlining )]
		public APIServerControllerProxy() {
		}

	}
}
