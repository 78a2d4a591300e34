/*
 * Shows one product's price chart in a NeuesChart and keeps its indicators in step with a
 * per-product indicator list stored through RegkeyUtil. setProduct stores the product id, puts the
 * symbol in Tag, applies the theme and loads daily data. It then clears the stored list unless
 * asked to keep it and replays the list onto the chart as quick-study commands. addChartIndicator
 * and updateChartIndicator each read the stored list through getIndicatorSetting, change it and
 * save it, so that list is what the next replay restores. The symbol lives in Tag, so setProduct
 * has to run before indicators are added or edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using obmeno.pricefeed;
using ModulusFE;
using System.Windows.Forms.Integration;
using Drawing = System.Drawing;
using wpfColor = System.Windows.Media.Color;
using lib.ui.control;
using obmeno.util;
using obmeno.ui.factory;
using obmeno.ui.product;
using System.Windows.Media.Media3D;
using ModulusFE.Indicators;
using lib.common;
using lib.ui;
using System.Windows;
using mo3.ui.control.chart;
using mo3.ui.control.chart.api;
using mo3.ui.control.chart.implementation;

namespace obmeno.ui.sp
{
    public partial class ViewSPChart : UIView
    {
        public int chartInterval = 0;
        private string productId = null;
        /// <summary>
        /// Reads the symbol back from Tag, which setProduct fills. A non-string Tag throws
        /// InvalidCastException, and an unset Tag gives null.
        /// </summary>
        private string symbol
        {
            get { return (string)this.Tag; }
        }
        private System.Collections.IDictionary posData = null;
        public string headingTemplate;
        public bool showTickBox = false;
        public bool useBlackTheme = false;
        private int? currentMouseRec = null;
        private System.DateTime lastTickTime = new DateTime(1970, 1, 1);
        private int lastTickTimeOffset = 0;
        /// <summary>
        /// When set, the next completed indicator add also adds a moving average and recolors; the
        /// handler clears it again.
        /// </summary>
        private bool addMovingAverage = false;

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent runs first so that the designer-created container, element host and
        /// save dialog exist before init.
        /// </summary>
        public ViewSPChart()
        {
            this.InitializeComponent();
            init();
        }

        private void init()
        {
        }

        /// <summary>
        /// Handles the chart's indicator-added event and acts only when addMovingAverage is set. It
        /// adds a MovingAverage through a fresh editor, which also records it in the stored list.
        /// It then recolors the indicator carried by the event: yellow on the black theme, red
        /// otherwise.
        /// </summary>
        private void chartObj_IndicatorAddComplete(object sender, ModulusFE.StockChartX.IndicatorAddCompletedEventArgs e)
        {
            if (addMovingAverage)
            {
                ViewSPChartIndicatorParamEditor form2 = new ViewSPChartIndicatorParamEditor();
                form2.initializeUI();
                addChartIndicator(ModulusFE.IndicatorType.MovingAverage, form2);

                ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage SMA = e.Indicator.Parameters as ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage;
                if (useBlackTheme)
                {
                    SMA.PrimaryColor = System.Windows.Media.Colors.Yellow;
                }
                else
                {
                    SMA.PrimaryColor = System.Windows.Media.Colors.Red;
                }
                // Clearing the flag means one completed add triggers at most one extra moving
                // average; without it every later add would bring another.
                addMovingAverage = false;
            }
        }

        private void chart_ChartScroll(object sender, System.EventArgs e)
        {
        }

        private void chart_ChartZoom(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Empties the stored indicator list for the current product by reading it, clearing its
        /// entries and handing it to RegkeyUtil.saveIndicatorSetting. setProduct calls this when
        /// indicators are not preserved, so the replay that follows starts from the emptied list.
        /// </summary>
        private void resetIndicatorSetting()
        {
            IndicatorSetting l_setting = getIndicatorSetting();
            l_setting.dataList.Clear();
            obmeno.util.RegkeyUtil.saveIndicatorSetting(l_setting);
        }

        /// <summary>
        /// Builds a new list of IndicatorData from the stored setting for the current product. The
        /// stored form keeps a count and parallel arrays of panel indexes, type numbers and
        /// parameter arrays, which this method zips by position into one object per indicator. The
        /// list is new on each call, so changes to it last only once passed to
        /// RegkeyUtil.createIndicatorSetting.
        /// </summary>
        private IndicatorSetting getIndicatorSetting()
        {
            string l_product = (string)this.Tag;
            // The profile is looked up by product id first and, failing that, by the symbol in
            // Tag.
            ProductProfile l_profile = (ProductProfile)ProductManager.getProductProfile(productId);
            if (l_profile == null)
            {
                l_profile = ProductManager.getProductProfile(l_product);
            }
            obmeno.util.IndicatorSetting l_setting = null;
            if (l_profile == null)
            {
                l_setting = obmeno.util.RegkeyUtil.getIndicatorSetting(l_product);
            }
            else
            {
                // With a profile the key is its stitchedKeyName, so products with the same key
                // share one indicator list; without a profile the symbol itself is the key.
                l_setting = obmeno.util.RegkeyUtil.getIndicatorSetting(l_profile.stitchedKeyName);
            }

            // A missing stored setting is replaced by a new object to read from, and the method
            // itself returns a non-null list in every case.
            if (l_setting == null)
            {
                l_setting = new obmeno.util.IndicatorSetting();
            }

            IndicatorSetting l_indicator_setting = new IndicatorSetting();
            l_indicator_setting.dataList = new List<IndicatorData>();

            l_indicator_setting.symbol = l_setting.symbol;
            // Entry i takes element i of each parallel array. Every array must hold at least
            // indicatorParamCount elements or the indexing throws IndexOutOfRangeException. The
            // stored type number is cast straight to IndicatorType.
            for (int i = 0; i < l_setting.indicatorParamCount; i++)
            {
                IndicatorData l_data = new IndicatorData();
                l_data.panelIdx = l_setting.indicatorPanelIndexes[i];
                l_data.indicatorType = (IndicatorType)l_setting.indicatorTypes[i];
                l_data.indicatorParamValues = l_setting.indicatorParamValues[i];
                l_indicator_setting.dataList.Add(l_data);
            }

            return l_indicator_setting;
        }

        /// <summary>
        /// Replays stored indicators onto the chart. For each entry it prepares an editor for the
        /// entry's type and panel, builds a quick-study command from the stored values and sends it
        /// with the entry's panel index. Stochastics entries also get a StochasticsFast study, and
        /// every entry is followed by a CustomTradeIndicator added through addChartIndicator.
        /// a_settings is a separate copy from the list addChartIndicator reads and saves, so
        /// entries appended there do not lengthen this loop.
        /// </summary>
        private void loadIndicatorSettings(IndicatorSetting a_settings)
        {
            for (int i = 0; i < a_settings.dataList.Count; i++)
            {
				ViewSPChartIndicatorParamEditor l_two_moving_averages = new ViewSPChartIndicatorParamEditor();

                IndicatorType l_type = a_settings.dataList[i].indicatorType;

				l_two_moving_averages.initializeUI();
				l_two_moving_averages.setPanel("", a_settings.dataList[i].panelIdx);
				// getParameters makes param_indicator a new default indicator of the stored type.
				// The command uses that indicator's ToString for its type field, while the values
				// come from the stored entry.
				l_two_moving_averages.getParameters(new Indicator(l_type));

                object[] l_params = a_settings.dataList[i].indicatorParamValues;

                // A PriceChannel list of five values is widened to eight by adding red, blue and
                // green as the last three colors, matching the eight fields the editor lists for
                // PriceChannel. Lists of any other length pass through unchanged, and the stored
                // entry keeps its own array.
                if (l_type == IndicatorType.PriceChannel)
                {
                    if (l_params.Length == 5)
                    {
                        l_params = new object[8];
                        Array.Copy(a_settings.dataList[i].indicatorParamValues, l_params, 5);

                        l_params[5] = Drawing.Color.Red;
                        l_params[6] = Drawing.Color.Blue;
                        l_params[7] = Drawing.Color.Green;
                    }
                }

                l_two_moving_averages.setParameters(symbol, null, l_type, l_two_moving_averages.param_indicator);
                // The command is the exact symbol, the type text, "ClosePrice,0", one field per
                // stored value and the panel value. For stored values {14, 70.50m} the fields
                // after "ClosePrice,0" are "14,70.5", then a trailing comma and an empty panel
                // field, since getPanelValue returns an empty string.
                String l_add_condition = neuesChartObj.ExactSymbol.ToString() + ","
                        + l_two_moving_averages.param_indicator.ToString()
                        + ",ClosePrice,0";
                // Each value is written as the quick-study command takes it; a null parameter throws.
                foreach (Object l_obj in l_params)
                {
                    l_add_condition = l_add_condition + "," +
                            ViewSPChartIndicatorParamEditor.toCommandArg(l_obj);
                }
                // panelIdx is used directly as a position in schemaPanels, so the stored index has
                // to be valid there.
                l_add_condition = l_add_condition + "," + getPanelValue(neuesChartObj.schemaPanels[a_settings.dataList[i].panelIdx].panel());

                neuesChartObj.AddNeuesQuickStudy(l_add_condition, a_settings.dataList[i].panelIdx);

                // A Stochastics entry also adds a StochasticsFast study on the entry's panel
                // index. Its values come from the parameters of the Stochastics indicator created
                // for this entry, not from the stored array.
                if (l_type == IndicatorType.Stochastics)
                {
                    // Read before getParameters replaces param_indicator with the fast indicator;
                    // after that call these values would no longer be reachable.
                    object[] l_other_params = l_two_moving_averages.param_indicator.Parameters.ParametersToArray();
                    l_type = IndicatorType.StochasticsFast;
                    l_two_moving_averages.getParameters(new Indicator(l_type));

                    l_two_moving_averages.setParameters(symbol, null, l_type, l_two_moving_averages.param_indicator);

                    l_add_condition = neuesChartObj.ExactSymbol.ToString() + ","
                        + l_two_moving_averages.param_indicator.ToString()
                        + ",ClosePrice,0";
                    foreach (Object l_obj in l_other_params)
                    {
                        l_add_condition = l_add_condition + "," +
                                ViewSPChartIndicatorParamEditor.toCommandArg(l_obj);
                    }
                    l_add_condition = l_add_condition + "," + getPanelValue(neuesChartObj.schemaPanels[a_settings.dataList[i].panelIdx].panel());

                    neuesChartObj.AddNeuesQuickStudy(l_add_condition, a_settings.dataList[i].panelIdx);
                }

                // After each entry a CustomTradeIndicator is added through a new editor whose
                // panel was set from the entry. addChartIndicator also records it in the stored
                // list, matched by type and the editor's panel index, so a repeat with the same
                // index updates one entry instead of adding another.
                l_type = ModulusFE.IndicatorType.CustomTradeIndicator;
                l_two_moving_averages = new ViewSPChartIndicatorParamEditor();
                l_two_moving_averages.initializeUI();
                l_two_moving_averages.setPanel("", a_settings.dataList[i].panelIdx);
                l_two_moving_averages.getParameters(new Indicator(l_type));
                l_two_moving_averages.setParameters(symbol, null, l_type, l_two_moving_averages.param_indicator);
                addChartIndicator(l_type, l_two_moving_averages);
            }
        }

        private void chartObj_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void ViewSPDayChart_Load(object sender, System.EventArgs e)
        {
        }

        public void addPriceQuoteData(PriceQuoteData a_pq)
        {

        }

        public void updateChart()
        {

        }

        /// <summary>
        /// Applies the black or white theme according to useBlackTheme; setProduct calls it before
        /// data is loaded.
        /// </summary>
        private void initChart()
        {
            if (useBlackTheme)
            {
                this.setBlackTheme();
            }
            else
            {
                this.setWhiteTheme();
            }
        }

        private void initPanel(ModulusFE.ChartPanel a_panel)
        {
        }

        private void initPanel()
        {
        }

        public void initPanelAfterLoadData()
        {
        }

        public void setChartScaleVisible(bool a_left, bool a_right)
        {
        }

        public void setSeriesBarStyle(ModulusFE.SeriesTypeEnum a_series_style)
        {
        }

        public void setUpColor(wpfColor a_color)
        {
        }

        public void setCloseSeriesUpColor(wpfColor a_color)
        {
        }

        public void setDownColor(wpfColor a_color)
        {
        }

        public void setCloseSeriesDownColor(wpfColor a_color)
        {
        }

        /// <summary>
        /// Both three-argument entry points pass false, so switching product through them clears
        /// the stored indicator list before the replay.
        /// </summary>
        public void setProduct(string a_product_id, string a_symbol, System.DateTime a_chart_start_time)
        {
            this.setProduct(a_product_id, a_symbol, a_chart_start_time, false);
        }

        public void setProductDayChart(string a_product_id, string a_symbol, System.DateTime a_chart_start_time)
        {
            this.setProduct(a_product_id, a_symbol, a_chart_start_time, false);
        }

        /// <summary>
        /// The id and Tag are set first because the stored-list lookup, the symbol property and the
        /// commands all read them. The indicator list is reset and replayed only after the chart
        /// data has loaded.
        /// </summary>
        public void setProduct(string a_product_id, string a_symbol, System.DateTime a_chart_start_time, bool a_preserve_indicators)
        {
            this.productId = a_product_id;
            this.Tag = a_symbol;

            setPriceDecimal();
            // The load's end time is server time plus one day; for example, 10:00 on day D gives
            // 10:00 on day D+1.
            System.DateTime l_end_time = ServerDateTime.Now;

            // The start date goes to the designer's StockChart, while the records themselves load
            // into neuesChartObj.
            chartObj.StartDate = a_chart_start_time;

            l_end_time = l_end_time.AddDays(1);

            initChart();
            this.loadChartData(l_end_time);

            // With a_preserve_indicators false the stored list is emptied first, so the replay
            // below reads the emptied list; with true the product's stored indicators are
            // replayed.
            if (!a_preserve_indicators) resetIndicatorSetting();

            this.loadIndicatorSettings(getIndicatorSetting());
        }

        /// <summary>
        /// The price axis takes the precision of the product just set.
        /// </summary>
        private void setPriceDecimal()
        {
            resetYAxisScalePrecision();
        }

        public void showVisibleRecord(int a_record_cnt)
        {
        }

        public void setVolumePanel(bool a_visible, wpfColor a_vol_color)
        {
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut("ViewSPChart", a_msg, a_param);
        }

        public void printChart()
        {
        }

        public void saveChart()
        {
        }

        public void resetYAxisScalePrecision()
        {

        }

        /// <summary>
        /// Clears the old StockChart records and dummy_list, then asks neuesChartObj for daily data
        /// ending at a_time. Sync lines are set up, the minimum tick size read and the view
        /// scrolled to the right end only when that load reports success. On failure the chart is
        /// left as cleared.
        /// </summary>
        private void loadChartData(DateTime a_time)
        {
            chartObj.ClearRecords();

            dummy_list.Clear();

            if (neuesChartObj.loadDailyChartData(a_time))
            {
                neuesChartObj.InitSynLineData();
                neuesChartObj.GetNeuesMinTickSize();
                neuesChartObj.ScrollToRightEnd();
                // Under ApplicationInfo.isCUAT() the view, as it stands after the scroll, is saved
                // through ChartMouseZoomUtil.saveOriginalParameters.
                if (ApplicationInfo.isCUAT())
                {
                    ChartMouseZoomUtil.saveOriginalParameters(neuesChartObj);
                }
            }
        }

        /// <summary>
        /// For each indicator code, picks an IndicatorType. When RegkeyUtil.getIndicatorAutoShow
        /// reports the code as auto-shown, it adds that type through addChartIndicator with no
        /// editor, which then uses its own per-type default panel and stores the library's
        /// parameter values.
        /// </summary>
        public void showIndicatorDefinition(List<string> a_types)
        {
            foreach (string l_type in a_types)
            {
                bool l_added = false;
                // Each case that recognises a code overwrites this starting type.
                ModulusFE.IndicatorType l_type1 = ModulusFE.IndicatorType.Moneyflow;
                ModulusFE.ChartPanel l_panel = null;

                switch (l_type)
                {
                    case "VOL":
                        {
                            break;
                        }
                    case "MA5":
                        {
                            l_panel = getChartPanel(RegkeyUtil.getChartMAPanelValue());
                            if (l_panel == null) break;
                            break;
                        }
                    case "MA10":
                        {
                            l_panel = getChartPanel(RegkeyUtil.getChartMAPanelValue());
                            if (l_panel == null) break;
                            break;
                        }
                    case "MA20":
                        {
                            l_panel = getChartPanel(RegkeyUtil.getChartMAPanelValue());
                            if (l_panel == null) break;
                            break;
                        }
                    case "BB":
                        {
                            break;
                        }
                    case "PSAR":
                        {
                            l_panel = getChartPanel(RegkeyUtil.getChartPSarPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "VR":
                        {
                            l_type1 = ModulusFE.IndicatorType.VolumeRatio;

                            l_panel = getChartPanel(RegkeyUtil.getChartVRKDJPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "MACD":
                        {
                            l_type1 = ModulusFE.IndicatorType.MACD;

                            l_panel = getChartPanel(RegkeyUtil.getChartMACDPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "BIAS":
                        {
                            break;
                        }
                    case "WR":
                        {
                            l_type1 = ModulusFE.IndicatorType.WilliamsR;

                            l_panel = getChartPanel(RegkeyUtil.getChartVRKDJPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "ADL":
                        {
                            l_type1 = ModulusFE.IndicatorType.AccuDistrLine;
                            l_panel = getChartPanel(RegkeyUtil.getChartADLPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "RSI":
                        {
                            l_type1 = ModulusFE.IndicatorType.RSI;

                            l_panel = getChartPanel(RegkeyUtil.getChartVRKDJPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "OBV":
                        {
                            l_type1 = ModulusFE.IndicatorType.OnBalanceVolume;

                            l_panel = getChartPanel(RegkeyUtil.getChartVRKDJPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "EMV":
                        {
                            l_type1 = ModulusFE.IndicatorType.EaseOfMovement;
                            break;
                        }
                    case "DMI":
                        {
                            l_type1 = ModulusFE.IndicatorType.DirectionalMovement;

                            break;
                        }
                    case "ROC":
                        {
                            l_type1 = ModulusFE.IndicatorType.RateOfChange;
                            l_panel = getChartPanel(RegkeyUtil.getChartROCPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                    case "DPO":
                        {
                            l_type1 = ModulusFE.IndicatorType.DetrendedPriceOsc;
                            break;
                        }
                    case "MFI":
                        {
                            l_type1 = ModulusFE.IndicatorType.MoneyFlowIndex;
                            break;
                        }
                    case "SLOW_KD":
                        {
                            break;
                        }
                    case "KD":
                        {
                            l_type1 = ModulusFE.IndicatorType.Stochastics;
                            l_panel = getChartPanel(RegkeyUtil.getChartVRKDJPanelValue());
                            if (l_panel == null) break;

                            break;
                        }
                }

                // l_added stays false throughout, so the auto-show setting alone decides whether
                // the study is added.
                if (RegkeyUtil.getIndicatorAutoShow(l_type) && l_added == false)
                {
                    addChartIndicator(l_type1, null);
                }
            }
        }

        private string getSeriesLabelTitle(Series a_series)
        {
            if (a_series.Type == SeriesType.Bar) return "Bar " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
            if (a_series.Type == SeriesType.Candle) return "Candle " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
            else return "Candle " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
        }

        /// <summary>
        /// Returns an empty string, so every command that appends it ends in an empty last field
        /// after a trailing comma.
        /// </summary>
        private string getPanelValue(ModulusFE.ChartPanel a_panel)
        {
            return "";
        }

        /// <summary>
        /// Pushes an edited indicator to the chart and the stored list through
        /// updateChartIndicator. It then scans the stored list for the entry on the chart's
        /// selected indicator panel with this type and loads a new editor from it. While scanning,
        /// a stored DualMovingAverage met before a match makes an edited MovingAverage load the
        /// editor from the first entry on that DualMovingAverage's panel.
        /// </summary>
        public void showIndicatorDialog(ModulusFE.Indicators.Indicator a_indicator)
        {
            ViewSPChartIndicatorParamEditor form2 = new ViewSPChartIndicatorParamEditor();
            form2.initializeUI();

            updateChartIndicator(a_indicator);

            IndicatorSetting l_settings = getIndicatorSetting();

            debugOut("panel index before close "  + neuesChartObj.currSelectedIndicatorPanel);
            foreach (IndicatorData l_setting in l_settings.dataList)
            {
                if (neuesChartObj.currSelectedIndicatorPanel == l_setting.panelIdx
                    && l_setting.indicatorType == a_indicator.Type)
                {

                    debugOut(l_setting.panelIdx + "," + l_setting.indicatorType + "," + String.Join(",", l_setting.indicatorParamValues));

                    // A five-value PriceChannel entry is widened to eight with red, blue and
                    // green, and the whole list is saved at once, so the stored entry keeps the
                    // eight-value form afterwards.
                    if (a_indicator.Type == IndicatorType.PriceChannel)
                    {
                        if (l_setting.indicatorParamValues.Length == 5)
                        {
                            object[] l_param = new object[8];
                            Array.Copy(l_setting.indicatorParamValues, l_param, 5);

                            l_param[5] = Drawing.Color.Red;
                            l_param[6] = Drawing.Color.Blue;
                            l_param[7] = Drawing.Color.Green;
                            l_setting.indicatorParamValues = l_param;

                            debugOut("String.join" + l_param.Length.ToString() + " - " + String.Join(",", l_param));
                            obmeno.util.RegkeyUtil.createIndicatorSetting(l_settings);
                        }
                    }

                    form2.setPanel("", l_setting.panelIdx);
                    form2.getParameters(a_indicator);

                    form2.setParameters(symbol, null, l_setting.indicatorType, form2.param_indicator);
                    break;
                }
                if (l_setting.indicatorType == IndicatorType.DualMovingAverage
                    && a_indicator.Type == IndicatorType.MovingAverage)
                {
                    // The inner scan starts from the top of the list, so it can stop at the
                    // DualMovingAverage entry itself when nothing earlier shares its panel.
                    foreach (IndicatorData l_data in l_settings.dataList)
                    {
                        if (l_setting.panelIdx == l_data.panelIdx)
                        {
                            form2.setPanel("", l_data.panelIdx);

                            form2.getParameters(a_indicator);
                            form2.setParameters(symbol, null, l_data.indicatorType, form2.param_indicator);
                            break;
                        }
                    }
                }
            }
        }

        private ModulusFE.ChartPanel getChartPanel(string a_panel_value)
        {
            return null;
        }

        /// <summary>
        /// Marks the indicator updated and passes it to UpdateNeuesQuickStudy with a black brush on
        /// the black theme and white otherwise. The chart reports through l_new_panel whether the
        /// indicator now sits on a new panel; if it does, every indicator on that panel is marked
        /// updated too. The stored list is then read and saved back unchanged, after the
        /// ChartMouseZoomUtil hook under ApplicationInfo.isCUAT().
        /// </summary>
        private void updateChartIndicator(ModulusFE.Indicators.Indicator a_ind)
        {
            a_ind.Updated = true;
            bool l_new_panel = false;
            if (ApplicationInfo.isCUAT())
            {
                debugOut("cuat set new panel to false always");
                l_new_panel = false;
            }
            neuesChartObj.UpdateNeuesQuickStudy(a_ind, ref l_new_panel, (useBlackTheme) ? System.Windows.Media.Brushes.Black : System.Windows.Media.Brushes.White);

            if (l_new_panel)
            {
                foreach (IIndicator l_ind in a_ind.Panel.Indicators)
                {
                    l_ind.Updated = true;
                }
            }

            IndicatorSetting l_setting_list = getIndicatorSetting();

            if (ApplicationInfo.isCUAT())
            {
                ChartMouseZoomUtil.handleIndicatorParameterChanged(neuesChartObj, l_setting_list.dataList, a_ind.Type);
            }
            obmeno.util.RegkeyUtil.createIndicatorSetting(l_setting_list);
        }

        /// <summary>
        /// Adds a study to the chart as a quick-study command and records it in the stored list.
        /// With an editor the command carries the editor's values and panel text, e.g.
        /// "ABC,MA,ClosePrice,0,&lt;values&gt;,&lt;panel&gt;"; without one it is just
        /// "ABC,MA,ClosePrice,0". The stored entry is then updated in place or appended, and the
        /// list is saved with createIndicatorSetting.
        /// </summary>
        private void addChartIndicator(ModulusFE.IndicatorType a_type, ViewSPChartIndicatorParamEditor a_view)
        {
            bool l_new_panel = false;
            if (ApplicationInfo.isCUAT())
            {
                debugOut("cuat set new panel to false always");
                l_new_panel = false;
            }

            ModulusFE.Indicators.Indicator l_ind = neuesChartObj.AddNeuesQuickStudy(
                symbol + "," +
                    SPIndicator.getIndicatorName(new Indicator(a_type)) + ",ClosePrice,0" +
                    (a_view != null ? ("," + a_view.getIndicatorParamCommandArgs()) : "") +
                    (a_view != null ? ("," + a_view.getPanel()) : ""));

            // When the quick-study call returns null, a technical indicator panel is added for the
            // type instead. It goes at the editor's panel index or, without an editor, at a fixed
            // index per type.
            if (l_ind == null)
            {
                int l_panel_idx = 0;
                if (a_view != null)
                {
                    l_panel_idx = a_view.getPanelIndex();
                }
                else
                {
                    // Without an editor, WilliamsR, Stochastics, VolumeRatio, CustomTradeIndicator
                    // and AccuDistrLine go to panel 1, RateOfChange to 2 and MACD to 3; any other
                    // type stays at 0.
                    switch (a_type)
                    {
                        case IndicatorType.WilliamsR:
                        case IndicatorType.Stochastics:
                        case IndicatorType.VolumeRatio:
                        case IndicatorType.CustomTradeIndicator:
                        case IndicatorType.AccuDistrLine:
                            {
                                l_panel_idx = 1;
                                break;
                            }
                        case IndicatorType.RateOfChange:
                            {
                                l_panel_idx = 2;
                                break;
                            }
                        case IndicatorType.MACD:
                            {
                                l_panel_idx = 3;
                                break;
                            }
                    }
                }
                neuesChartObj.AddNeuesTechnicalIndicatorPanel(a_type, l_panel_idx);
            }

            IndicatorSetting l_setting_list = getIndicatorSetting();

            // With an editor the stored entry is found by type and the editor's panel index, so
            // the same type on two panel indexes keeps two entries. Its values become the editor
            // indicator's full parameter array.
            if (a_view != null)
            {
                IndicatorData l_setting = null;
                foreach (IndicatorData l_data in l_setting_list.dataList)
                {
                    if (l_data.indicatorType == l_ind.Type
                        && l_data.panelIdx == a_view.getPanelIndex())
                    {
                        l_setting = l_data;
                        break;
                    }
                }
                if (l_setting != null)
                {
                    l_setting.indicatorType = l_ind.Type;
                    l_setting.panelIdx = a_view.getPanelIndex();
                    l_setting.indicatorParamValues = a_view.getIndicatorParamValues();
                }
                else
                {
                    l_setting = new IndicatorData();
                    l_setting.indicatorType = l_ind.Type;
                    l_setting.panelIdx = a_view.getPanelIndex();
                    l_setting.indicatorParamValues = a_view.getIndicatorParamValues();
                    
                    l_setting_list.dataList.Add(l_setting);
                }
            }
            else
            {
                // Without an editor the entry is found by type alone, so the first stored entry of
                // this type is overwritten whatever its panel. The panel recorded is the chart's
                // currently selected panel.
                object[] l_param = l_ind.Parameters.ParametersToArray();
                IndicatorData l_setting = null;
                foreach (IndicatorData l_data in l_setting_list.dataList)
                {
                    if (l_data.indicatorType == l_ind.Type)
                    {
                        l_setting = l_data;
                        break;
                    }
                }
                if (l_setting != null)
                {
                    // A MovingAverage is stored as four values instead of the full parameter
                    // array: period, method as int, price type as int and primary color. These are
                    // the same four fields the editor lists for that type.
                    if (a_type == IndicatorType.MovingAverage)
                    {
                        l_param = new object[4];
                        l_param[0] = ((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).MovingAveragePeriod;
                        l_param[1] = (int)((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).MovingAverageMethod;
                        l_param[2] = (int)((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).PriceType;
                        l_param[3] = ((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).PrimaryColor;
                    }
                    l_setting.indicatorType = l_ind.Type;
                    l_setting.panelIdx = neuesChartObj.SelectedPanelIndex;
                    l_setting.indicatorParamValues = l_param;
                }
                else
                {
                    if (a_type == IndicatorType.MovingAverage)
                    {
                        l_param = new object[4];
                        l_param[0] = ((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).MovingAveragePeriod;
                        l_param[1] = (int)((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).MovingAverageMethod;
                        l_param[2] = (int)((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).PriceType;
                        l_param[3] = ((ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage)(l_ind.Parameters)).PrimaryColor;
                    }

                    l_setting = new IndicatorData();
                    l_setting.indicatorType = l_ind.Type;
                    l_setting.panelIdx = neuesChartObj.SelectedPanelIndex;
                    l_setting.indicatorParamValues = l_param;

                    l_setting_list.dataList.Add(l_setting);
                }
            }
            if (l_ind.Type == IndicatorType.CustomTradeIndicator)
            {
                if (l_new_panel)
                {
                    l_ind.Updated = true;
                }
            }

            // Under ApplicationInfo.isCUAT() the zoom helper sees the updated list before it is
            // saved.
            if (ApplicationInfo.isCUAT())
            {
                ChartMouseZoomUtil.handleIndicatorParameterChanged(neuesChartObj, l_setting_list.dataList, a_type);
            }
            obmeno.util.RegkeyUtil.createIndicatorSetting(l_setting_list);
        }

        public void addLineStudy(string a_line_name)
        {
        }

        public void addChartIndicator(string a_type_name)
        {
        }

        public void refreshRecords(UIGrid a_grid)
        {

        }
        private void addGridRecord(UIGrid a_grid, int a_idx)
        {
        }

        private object[] getGridRecord(int a_idx)
        {
            return null;
        }

        /// <summary>
        /// Deletes in two passes: selected panels first, then selected indicators on the panels
        /// still in the layout after the first pass.
        /// </summary>
        public void deleteSelectedIndicators()
        {
            foreach (IIndicatorPanel l_panel in neuesChartObj.Layout.Panels)
            {
                if (l_panel.Selected)
                    neuesChartObj.DeleteNeuesTechnicalIndicatorPanel(l_panel);
            }

            foreach (IIndicatorPanel l_panel in neuesChartObj.Layout.Panels)
            {
                foreach (IIndicator l_ind in l_panel.Indicators)
                {
                    if (l_ind.Selected)
                        neuesChartObj.DeleteNeuesQuickStudy(l_panel, l_ind);
                }
            }
        }

        public void refreshLastRecord(UIGrid a_grid)
        {

        }

        public string getMiscSettings()
        {
            return "";
        }
        
        public void setMiscSettings(string a_setting)
        {
            
        }
        
        public void setWhiteTheme()
        {
        }

        public void setBlackTheme()
        {
        }

        public void zoomIn(int a_Delta)
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        }

        #endregion

        #endregion

        /// <summary>
        /// In-memory form of one product's stored indicators as built by getIndicatorSetting;
        /// dataList holds one entry per indicator in stored order.
        /// </summary>
        public class IndicatorSetting
        {
            public string symbol;
            public List<IndicatorData> dataList;
        }

        /// <summary>
        /// One stored indicator. panelIdx is a position in neuesChartObj.schemaPanels.
        /// indicatorParamValues is the value array in the indicator's parameter order, or the
        /// four-value form for a MovingAverage added without an editor.
        /// </summary>
        public class IndicatorData
        {
            public int panelIdx;
            public ModulusFE.IndicatorType indicatorType;
            public Object[] indicatorParamValues;
        }
    }
}
