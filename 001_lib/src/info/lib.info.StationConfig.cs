/*
 * Serializable set of station connection and login options held in public fields. As with other
 * [Serializable] types, the field names belong to its serialized form, so renaming one affects
 * stored copies.
 */
using System;
using System.Runtime.CompilerServices;

namespace lib.info;

[Serializable]
public class StationConfig
{
	public string userId;

	public string language;

	public string customServer;

	public string connection;

	public bool autologin;

	public string autologininfo;

	public bool saveUserId;

	public int customPort;

	public bool logOrderBroadcastMsg;

	public bool disablePopUpDisclaimer;

	public bool deviceLogin;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public StationConfig()
	{
	}
}
