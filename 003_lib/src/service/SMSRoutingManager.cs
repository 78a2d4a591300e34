/*
 * Declares SMS routing: SMSRoutingManager keeps SMSServer entries by string id and a list of
 * SMSRouting rows, and looks a server up by site, country code, notify code and resend flag. Each
 * row normalises its inputs at construction: a site that starts with ALL, or an empty country or
 * notify code, becomes ALL, and an empty resend flag becomes N. Every list field is then split on
 * '|'. The file also holds PurgeConnectionTimer, an ITimerProcess bound to one PelvodexApiHost,
 * and SocketConnectionRecord, which groups a site, a socket, a sent time and a wait in
 * milliseconds.
 */
using System;
using System.Collections.Generic;

using lib.exception;
using lib.util;

namespace lib.service {
	public class SMSRoutingManager {
		private string _site;
		private object _loadingLock;
		/// <summary>
		/// Keyed by the string SMS id, the same type that addSMS and addRouting take.
		/// </summary>
		private Dictionary<string, SMSServer> _servers;
		private List<SMSRouting> _routings;

		public string SiteCode
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
set { }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return null; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void loadSettings(string a_site) {}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void clearSMS() { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void clearRouting() { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void addSMS(string a_smsId, string a_smsClass, string a_vendorCode) {}
		/// <summary>
		/// The resend flag arrives here as a string, while getSMSServer takes a bool. SMSRouting
		/// keeps it as a string and defaults an empty value to N.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void addRouting(string a_site, string a_countryCode, string a_notifyCode, string a_resendFlag, string a_smsId) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMSServer getSMSServer(string a_site, string a_countryCode, string a_notifyCode, bool a_resendFlag) { return null; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMSRoutingManager() {}
	}

	public class SMSRouting {
		private string _smsId;
		private string _site;
		private string _countryCode;
		private string _notifyCode;
		private string[] _sites;
		private string[] _countryCodes;
		private string[] _notifyCodes;
		private string _resendFlag;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SMSRouting(string a_site, string a_countryCode, string a_notifyCode, string a_resendFlag, string a_smsId) {
			// This is a case-insensitive prefix test. "all", "All|HK" and "ALLX" all become "ALL",
			// which drops any codes listed after the prefix. ToUpper uses the current culture, and
			// a null site throws NullReferenceException.
			this._site = (a_site.ToUpper().StartsWith("ALL") ? "ALL" : a_site);
			// These are exact string.Empty tests, so a null value is kept as null. A null country
			// or notify code then throws at its Contains call below, while a null resend flag is
			// simply stored.
			this._countryCode = string.Empty.Equals(a_countryCode) ? "ALL" : a_countryCode;
			this._notifyCode = string.Empty.Equals(a_notifyCode) ? "ALL" : a_notifyCode;
			this._resendFlag = string.Empty.Equals(a_resendFlag) ? "N" : a_resendFlag;
			this._smsId = a_smsId;

			// Example: "HK|CN" gives {"HK","CN"} and "HK" gives {"HK"}. Empty entries from
			// "HK||CN" are kept and nothing is trimmed.
			this._sites = this._site.Contains("|") ? this._site.Split('|') : new string[] { this._site };
			this._countryCodes = this._countryCode.Contains("|") ? this._countryCode.Split('|') : new string[] { this._countryCode };
			this._notifyCodes = this._notifyCode.Contains("|") ? this._notifyCode.Split('|') : new string[] { this._notifyCode };
		}

		public string SMSId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get { return null; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public uint getPriorityRating(string a_site, string a_countryCode, string a_notifyCode, bool a_resendFlag) { return (0); }
	}

	public class PurgeConnectionTimer : ITimerProcess {
		private PelvodexApiHost host;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PurgeConnectionTimer(PelvodexApiHost a_host) {
			this.host = a_host;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void run() {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public int getInterval() { return 0; }
	}

	/// <summary>
	/// Groups what is kept per connection: a site, a socket, a sent time and a wait in
	/// milliseconds. PelvodexApiHost stores these in a List and has a 5000 ms _WAIT_MS in the same
	/// unit.
	/// </summary>
	public class SocketConnectionRecord {
		private string _site;
		private System.Net.Sockets.Socket _socket;
		private DateTime _sentTime;
		private int _waitMs;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SocketConnectionRecord(string a_site, System.Net.Sockets.Socket a_socket, DateTime a_sentTime, int a_waitMs) {}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool PurgeConnection() { return true; }
	}

}
