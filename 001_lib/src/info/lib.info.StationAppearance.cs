/*
 * Serializable record of screen appearance settings held in public fields. It covers a size, x/y
 * positions for several elements, URL and text variants with eng, big5 and gb suffixes, integer
 * colour values and display flags. Runtime serialization records fields by name, so renaming or
 * removing a field stops previously stored instances from matching.
 */
using System;
using System.Runtime.CompilerServices;

namespace lib.info;

[Serializable]
public class StationAppearance
{
	public int width;

	public int height;

	public int login_x;

	public int login_y;

	public int status_x;

	public int status_y;

	public int reset_x;

	public int reset_y;

	public int disclaimer_x;

	public int disclaimer_y;

	public string urlBg_eng;

	public string urlBg_big5;

	public string urlBg_gb;

	public string urlDisclaimer_eng;

	public string urlDisclaimer_big5;

	public string urlDisclaimer_gb;

	public string picFile;

	public int foreColor;

	public int linkForeColor;

	public bool readOnlySiteStation;

	public bool hideSiteStation;

	public bool resetPassword;

	public bool showSaveUserCode;

	public string titlebar;

	public bool disableLog;

	public string disclaimerText_eng;

	public string disclaimerText_big5;

	public string disclaimerText_gb;

	public bool backgroundNotTile;

	public string userTitle;

	public string passwordTitle;

	public bool hideSiteIdInTitle;

	public int ClientLogRetention;

	public bool deviceLoginCbShow;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public StationAppearance()
	{
	}
}
