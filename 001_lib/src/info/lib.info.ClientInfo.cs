/*
 * Holds the client's process-wide state in static members: the active DBEngineCache, logon user,
 * language, station details, icon library, chart settings and a set of dictionary caches.
 * reportCriteria reads its cache by report key. On a miss it queries the "reportCriteria" table
 * through CurrentDBEngine, filtered by that key and CurrentLanguage, wraps the result's data root
 * in a ReportCriteria and stores it for later calls. getConnectHost queries "connectionInfo" on
 * every call with no caching. Both use CurrentDBEngine without a check, so it must be assigned
 * before either is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using lib.data;
using lib.icons;
using lib.util;
using lib.margin.interfaces;

namespace lib.info;

/// <summary>
/// All members except initClientSetting are static, so the state here is shared by every caller in
/// the process rather than held per instance.
/// </summary>
public class ClientInfo
{
	/// <summary>
	/// Null until assigned, and nothing here checks it before use.
	/// </summary>
	public static DBEngineCache CurrentDBEngine;

	public static string CurrentLogonUser = "CLIENT";

	/// <summary>
	/// Starts as "eng". reportCriteria uses it as the rs_language filter and getConnectHost passes
	/// it to HostInfo, each reading the value current at the time of the call.
	/// </summary>
	public static string CurrentLanguage = "eng";

	public static string CurrentStation;

	public static string CurrentStationRemark;

	public static string CurrentConnectMode;

	public static Icon IconForm;

	public static LookupTableProcesser LookupProcesser;

	public static IClientSetupSetting ClientSetupSetting;

	/// <summary>
	/// Created by the static initializer, so an IIconLib exists before any other setup; it can be
	/// replaced through this public field.
	/// </summary>
	public static IIconLib CurrentIconLibrary = new IconLib();

	public static string _disableReportPrint;

	public static string _disableReportSave;

	public static IMarginCalculator MarginCalculator;

	public static IDataCollector dataCollector;

	private static IDictionary lookupCache;

	private static IDictionary lookupParamCache;

	/// <summary>
	/// Created at type initialization together with the next three and defaultRiskLevel, so
	/// indexing them never meets a null dictionary; lookupCache, lookupParamCache, userRemarkCache
	/// and fontFamilyCache start null.
	/// </summary>
	private static IDictionary controlMasterCache = new Hashtable();

	private static IDictionary controlValidatorCache = new Hashtable();

	/// <summary>
	/// Maps a report key to its ReportCriteria and is filled by reportCriteria. Entries are keyed
	/// by report key alone, so an entry built under one CurrentLanguage is still returned after the
	/// language changes.
	/// </summary>
	private static IDictionary reportCriteriaCache = new Hashtable();

	private static IDictionary codeTableCache = new Hashtable();

	private static IDictionary userRemarkCache;

	public static IDictionary exchangeHolidays;

	private static SystemFeature systemFeatureCache;

	private static DataRow systemSettingCache;

	private static DataRow mtsSettingCache;

	private static string _baseCcy;

	private static string[] _currentLogonUserGroups;

	private static IDictionary defaultRiskLevel = new Hashtable();

	private static IDictionary fontFamilyCache;

	/// <summary>
	/// Public list created empty at type initialization, so callers can add to it without a null
	/// check.
	/// </summary>
	public static List<MDChartSettingValue> chartSetting = new List<MDChartSettingValue>();

	public static bool isBOSClient;

	public static string[] CurrentLogonUserGroups
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string[] getLogonUserGroups(DataTable a_table)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string getLogonUserRemark(string a_key)
	{
		return null;
	}

	public static string BaseCcy
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	public static SystemFeature CurrentFeature
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string getStationPasswordPolicy()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IDictionary getSystemFeatureDictionary()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static IDictionary getSystemFeatureDictionary(DataTable a_table)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void initClientSetting(DataSet a_dataset)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void initStationPreloadCache(IDictionary a_result)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataRow systemSetting()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataRow mtsSetting()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void resetLoginUserCache()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void resetSystemSetting()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void resetSystemFeature()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void initSetting()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static object initSetupSetting()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable syslookupTable(string a_sub_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable syslookupTable(string a_sub_key, bool a_process_lookup)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable syslookupTable(string a_language, string a_sub_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable syslookupTable(string a_language, string a_sub_key, bool a_process_lookup)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void setSyslookupStationCache(string a_sub_key, DataTable a_table)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void setLookupStationCache(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, DataTable a_table)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTable(string a_language, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, bool a_process_lookup)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTable(string a_language, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, bool a_process_lookup, bool a_name_only)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row, bool a_name_only)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTable(string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTable(string a_language, string a_key, ParameterRow a_row, SqlParameterRow a_replace_row)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTableSchema(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable lookupTableSchema(string a_key, SqlParameterRow a_sql_param)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataRow controlMasterTableInfo(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataRow lookup(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IList lookupParam(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string msg(string a_key, params string[] a_param)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IDataTableValidator controlValidator(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IEnumerable reportParam(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static IEnumerable reportSort(string a_key)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ReportCriteria reportCriteria(string a_key)
	{
		ReportCriteria result;
		// A Hashtable returns null for a missing key, so ?? reaches the query only on a miss. The
		// assignment expression yields the new ReportCriteria, which is both stored and returned.
		// Example: with CurrentLanguage "eng", the first reportCriteria("R1") queries with rpt_key
		// = R1, rs_report_key = R1 and rs_language = eng and caches the result. A second call
		// returns that same object without a query. A null a_key makes the Hashtable indexer throw
		// ArgumentNullException.
		return (result = (ReportCriteria)reportCriteriaCache[a_key]) ?? ((ReportCriteria)(reportCriteriaCache[a_key] = new ReportCriteria(LibUtil.getDataRoot(CurrentDBEngine.retrieveTable("reportCriteria", new ParameterRow
		{
			{
				"where",
				"rpt_key",
				"=",
				a_key
			},
			{
				"where",
				"rs_report_key",
				"=",
				a_key
			},
			{
				"where",
				"rs_language",
				"=",
				CurrentLanguage
			}
		})))));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Point getCenterFormLocation(Form a_control, Form a_parent)
	{
		return default(Point);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DataTable getCodeTable(string a_codetable_type)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static HostInfo getConnectHost(string a_host_key)
	{
		// Queried on every call with one filter, c_host equal to a_host_key, and only the first
		// row is used. Extra matches are ignored, and when nothing matches Rows[0] throws
		// IndexOutOfRangeException rather than returning null.
		return new HostInfo(CurrentLanguage, a_host_key, CurrentDBEngine.retrieveTable("connectionInfo", new ParameterRow { 
		{
			"where",
			"c_host",
			"=",
			a_host_key
		} }).Rows[0]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string getConnectTokenKey(string a_host_key)
	{
		return null;
	}

	public static string DisableReportPrint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	public static string DisableReportSave
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetDefaultRiskLevel(string a_risk_profile_type)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static FontFamily getFontFamily(string fontFamilyName)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void AddChartSetting(MDChartSettingValue temp)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ResetChartSetting()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<MDChartSettingValue> GetChartSetting()
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static DateTime? GetPrevBussDateByMarket(string l_market, DateTime l_input_date, int l_offset)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string getUserInfoYNByColName(string a_col_name)
	{
		return null;
	}
}
