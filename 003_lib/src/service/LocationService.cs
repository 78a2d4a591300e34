/*
 * Implements ILocationService with a LocationService that stores the mode passed to its
 * constructor, plus a LocationServiceTaskTimer that holds a LocationService reference as an
 * ITimerProcess. Apart from that constructor, the methods have empty bodies or return fixed
 * values: both IP lookups return null for any address, checkScheduleTask returns true and
 * getInterval returns 0.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using lib.info;
using lib.util;

namespace lib.service
{
	public class LocationService : ILocationService, IService
	{
		/// <summary>
		/// Set only by the constructor; no other member in this class reads it.
		/// </summary>
		private string _serviceMode;
		private string _dbFilename;
		private string _dbDownloadPath;
		private ILocationServiceEngine _engine;

		private Hashtable _ipCache;
		private Hashtable _ipIsoCache;

		private TimerProcess _scheduleTimer;
		/// <summary>
		/// No member here assigns it, so it keeps that default for the object's whole lifetime.
		/// </summary>
		private DateTime _nextScheduleTime;		// default : DateTime.MinValue;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LocationService(string a_mode)
		{
			this._serviceMode = a_mode;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void initService()
		{
		}

		/// <summary>
		/// Write-only property with an empty setter, so a value assigned here is not kept anywhere.
		/// </summary>
		public string DbFilename
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string DbDownloadPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(string a_msg)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void clearCache()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void downloadDbFile()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void loadEngine()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void connectServerService()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getIpOrigin(string a_ip_adress)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getIpOriginIso(string a_ip_adress)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool checkScheduleTask()
		{
			return true;
		}
	}

	public class LocationServiceTaskTimer : ITimerProcess
	{
		private LocationService host;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LocationServiceTaskTimer(LocationService a_host)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getInterval()
		{
			return 0;
		}
	}
}
