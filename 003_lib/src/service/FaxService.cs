/*
 * Implements IFaxService and IService with three methods, the single-Fax send, the list send and
 * connectServerService, each of which has an empty body.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using lib.info;
using System.Collections.Generic;

namespace lib.service
{
	public class FaxService : IFaxService, IService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void send(lib.info.Fax a_doc)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void sendFaxes(IList a_list)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}
	}
}
