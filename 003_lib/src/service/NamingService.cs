/*
 * Declares a NamingService registry whose lookups, getServiceInfo and getAllServiceInfo, return
 * null for any input, while registration, connection and the constructor have empty bodies.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using lib.remote;

namespace lib.service
{
	/**
	  * Remote Service registry site.
	  */
	public class NamingService : INamingService, IService
	{
		/// <summary>
		/// Never initialised or read in this class, so it stays null.
		/// </summary>
		private Hashtable services;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteInfo getServiceInfo(string a_name)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Collections.IList getAllServiceInfo()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void registerServiceInfo(RemoteInfo a_info)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NamingService()
		{
		}
	}
}
