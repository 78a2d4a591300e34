/*
 * A demo ICustomService. Connecting does nothing, and sendRequest answers any request, null
 * included, with a newly constructed CustomReply without reading the request.
 */
using lib.info;

namespace lib.service {

	public class DemoCustomService : ICustomService, IService {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DemoCustomService() {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void connectServerService(){}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public CustomReply sendRequest(CustomRequest a_req) { return new CustomReply(); }
	}
}
