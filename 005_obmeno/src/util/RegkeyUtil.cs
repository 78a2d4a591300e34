/*
 * Keeps the user's chart settings under HKEY_CURRENT_USER\Software\obmeno\Chart. Indicator lists
 * are stored per symbol as binary values named "Indicator.<symbol>", serialized with
 * lib.info.Serializer; panel and auto-show switches are read as text. The indicator settings of
 * ViewSPChart and ViewSPChartDelayed are both flattened into (panel, type, values) tuples. Those
 * tuples are then stored in the parallel arrays of the serializable IndicatorSetting here, which
 * getIndicatorSetting reads back. Reads go through getValue, which gives null when the key or
 * value is missing, so a user with nothing saved gets empty results, not errors.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using obmeno.ui.sp;

namespace obmeno.util
{
    /// <summary>
    /// The indicators saved for a symbol, as parallel arrays of indicatorParamCount entries.
    /// </summary>
    [Serializable]
    public class IndicatorSetting
    {
        public string symbol;
        public int indicatorParamCount;
        /// <summary>
        /// The arrays start empty, so a setting created for an unsaved symbol has zero-length
        /// arrays instead of nulls.
        /// </summary>
        public int[] indicatorPanelIndexes = new int[0];
        public int[] indicatorTypes = new int[0];
        public object[][] indicatorParamValues = new object[0][];
    }

    /// <summary>
    /// The chart settings of the user, kept in the user's registry.
    /// </summary>
    public class RegkeyUtil
    {
        private const string CHART_KEY = @"Software\obmeno\Chart";

        /// <summary>
        /// The indicators saved for the symbol; an empty setting of the symbol when none are saved,
        /// null without a symbol.
        /// </summary>
        public static IndicatorSetting getIndicatorSetting(string a_symbol)
        {
            if (String.IsNullOrEmpty(a_symbol))
                return null;
            byte[] _data = getValue("Indicator." + a_symbol) as byte[];
            // With no saved value, "Indicator.HSI" absent gives a new setting with symbol "HSI"
            // and count 0. A value of another kind, such as a string, also counts as absent,
            // because the as-cast yields null.
            return _data == null ? new IndicatorSetting { symbol = a_symbol } : (IndicatorSetting)lib.info.Serializer.Deserialize(_data);
        }

        public static void createIndicatorSetting(ViewSPChart.IndicatorSetting a_setting)
        {
            saveIndicatorSetting(a_setting);
        }

        public static void saveIndicatorSetting(ViewSPChart.IndicatorSetting a_setting)
        {
            // Each indicator becomes a (panel, type as int, values) tuple, in list order, so array
            // index i of the stored setting is the i-th indicator of dataList.
            saveIndicatorSetting(a_setting.symbol, a_setting.dataList.ConvertAll(d => (d.panelIdx, (int)d.indicatorType, d.indicatorParamValues)));
        }

        public static void saveIndicatorSetting(ViewSPChartDelayed.IndicatorSetting a_setting)
        {
            saveIndicatorSetting(a_setting.symbol, a_setting.dataList.ConvertAll(d => (d.panelIdx, (int)d.indicatorType, d.indicatorParamValues)));
        }

        /// <summary>
        /// Both public overloads end here, so the stored format is the same whichever chart view
        /// saved it.
        /// </summary>
        private static void saveIndicatorSetting(string a_symbol, List<(int panel, int type, object[] values)> a_data)
        {
            IndicatorSetting _setting = new IndicatorSetting();
            _setting.symbol = a_symbol;
            // The count equals the length of each of the three arrays, since all are built from
            // the same list.
            _setting.indicatorParamCount = a_data.Count;
            _setting.indicatorPanelIndexes = a_data.ConvertAll(d => d.panel).ToArray();
            _setting.indicatorTypes = a_data.ConvertAll(d => d.type).ToArray();
            _setting.indicatorParamValues = a_data.ConvertAll(d => d.values).ToArray();
            // CreateSubKey opens the key, or creates it on first save. The value for the symbol is
            // overwritten whole, so removed indicators disappear from the registry.
            using (RegistryKey _key = Registry.CurrentUser.CreateSubKey(CHART_KEY))
                _key.SetValue("Indicator." + a_symbol, lib.info.Serializer.Serialize(_setting), RegistryValueKind.Binary);
        }

        public static string getChartMAPanelValue()
        {
            // Convert.ToString of null gives an empty string, so a missing value reads as "".
            return Convert.ToString(getValue("ChartMAPanel"));
        }

        public static string getChartPSarPanelValue()
        {
            return Convert.ToString(getValue("ChartPSarPanel"));
        }

        public static string getChartVRKDJPanelValue()
        {
            return Convert.ToString(getValue("ChartVRKDJPanel"));
        }

        public static string getChartMACDPanelValue()
        {
            return Convert.ToString(getValue("ChartMACDPanel"));
        }

        public static string getChartADLPanelValue()
        {
            return Convert.ToString(getValue("ChartADLPanel"));
        }

        public static string getChartROCPanelValue()
        {
            return Convert.ToString(getValue("ChartROCPanel"));
        }

        /// <summary>
        /// Whether the chart shows the indicator of the short code (MA5, KD …) by itself: "Y".
        /// </summary>
        public static bool getIndicatorAutoShow(string a_type)
        {
            // The stored text must be exactly "Y"; "y", "Yes" or a missing value all give false.
            return Convert.ToString(getValue("IndicatorAutoShow." + a_type)) == "Y";
        }

        private static object getValue(string a_name)
        {
            // OpenSubKey opens read-only and returns null when the key has never been created. Any
            // reader then gets null without touching the registry further.
            using (RegistryKey _key = Registry.CurrentUser.OpenSubKey(CHART_KEY))
                return _key == null ? null : _key.GetValue(a_name);
        }
    }

    /// <summary>
    /// The switches of the client's deployment, from its appSettings.
    /// </summary>
    public class deployManager
    {
        /// <summary>
        /// Read once, when deployManager is first used, and true only for the exact text "true".
        /// </summary>
        public static bool enableDelayedChartLoad = lib.util.EnvInfo.getProp("EnableDelayedChartLoad", "false") == "true";
    }
}
