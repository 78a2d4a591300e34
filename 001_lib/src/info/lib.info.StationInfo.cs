/*
 * Serializable holder for a site, a station ID and a version-revision string, all null until
 * assigned.
 */
using System;
using System.Runtime.CompilerServices;

namespace lib.info;

[Serializable]
public class StationInfo
{
	public string site;

	public string stationId;

	public string versionRevision;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public StationInfo()
	{
	}
}
