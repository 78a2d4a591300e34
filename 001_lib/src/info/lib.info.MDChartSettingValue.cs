/*
 * Groups chart detail entries under an ID and a type; ClientInfo.chartSetting holds a list of
 * these.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace lib.info;

public class MDChartSettingValue
{
	public string ID;

	public string type;

	/// <summary>
	/// Not created by the constructor; it stays null until a caller assigns a list.
	/// </summary>
	public List<MDChartSettingDetail> mdChartDetailSettings;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MDChartSettingValue()
	{
	}
}
