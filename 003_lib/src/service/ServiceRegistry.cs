/*
 * Declares a ServiceRegistry whose members are all static, with two flags initialised to false and
 * methods for server setup, bridge creation and service registration. The bridge and sink-provider
 * methods return null and the others have empty bodies, so neither flag changes within this class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Channels.Tcp;
using lib.remote;
using System.Security.Permissions;
using System.Security.Policy;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;

namespace lib.service
{
	public class ServiceRegistry
	{
		private static bool isServerInitialized = false;
		/// <summary>
		/// Public and mutable, so code outside this class can set it; nothing here reads or writes
		/// it after its initialiser.
		/// </summary>
		public static bool isServiceReady = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IServerChannelSinkProvider createServerSinkProvider()
		{
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void initServer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void debugOut(Object a_msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void initAllServices()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Object createServerServiceBridgeOnly(String a_name, RemoteInfo a_info, Type a_interface_type)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Object createServerServiceBridge(String a_name, RemoteInfo a_info, Type a_interface_type)
		{
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void registerServerService(String a_name, IService a_service, Type a_interface_type)
		{
		}
	}
}
