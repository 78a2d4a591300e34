/*
 * Plain mutable holder for one detail entry of an MDChartSettingValue, with public fields and no
 * behaviour; its strings start null and option starts false.
 */
using System.Runtime.CompilerServices;

namespace lib.info;

public class MDChartSettingDetail
{
	public string name;

	public bool option;

	public string order;

	public string optionT1;

	public string optionT2;

	public string optionT3;

	public string optionT4;

	public string optionT5;

	public string colorT1Code;

	public string colorT2Code;

	public string colorT3Code;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MDChartSettingDetail()
	{
	}
}
