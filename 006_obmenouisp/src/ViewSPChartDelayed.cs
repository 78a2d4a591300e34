/*
 * A second chart view over NeuesChart, with the same stored-indicator format and lookups as
 * ViewSPChart but with delayed loading. setProduct stores the product id and symbol, applies the
 * theme, calls loadChartData and resets the last-tick clock; it neither resets nor replays stored
 * indicators. When deployManager enables delayed loading, scrolling to the left edge opens an
 * auto-load condition view ending at the date of the right-limit record. Incoming ticks pass
 * through loadDelayedChartData, which advances the last-tick time and then reloads the chart up to
 * that tick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using obmeno.pricefeed;
using ModulusFE;
using System.Windows.Forms.Integration;
using ModulusFE.StockChartX;
using Drawing = System.Drawing;
using wpfColor = System.Windows.Media.Color;
using lib.ui.control;
using obmeno.util;
using obmeno.ui.factory;
using obmeno.ui.product;
using ModulusFE.Indicators;
using lib.common;
using lib.ui;
using System.Windows;
using mo3.ui.control.chart;
using mo3.ui.control.chart.api;
using mo3.ui.control.chart.implementation;


namespace obmeno.ui.sp
{
	public partial class ViewSPChartDelayed : UIView
	{
		public int chartInterval = 0;
        private string productId = null;
        private string symbol
        {
            get { return (string)this.Tag; }
        }
        private System.Collections.IDictionary posData = null;
        public string headingTemplate;
        public bool showTickBox = false;
        public bool useBlackTheme = false;
        private int? currentMouseRec = null;
        /// <summary>
        /// setProduct resets the field to this starting value, so any later tick time counts as
        /// newer.
        /// </summary>
        private System.DateTime lastTickTime = new DateTime(1970, 1, 1);
        private int lastTickTimeOffset = 0;
        private bool addMovingAverage = false;

		#region Component Designer generated code

        public ViewSPChartDelayed()
		{
			this.InitializeComponent();
            init();
		}

		private void init()
		{
        }

		/// <summary>
		/// Mirrors ViewSPChart's handler. With addMovingAverage set, it calls addChartIndicator for
		/// a MovingAverage, recolors the event's indicator by theme and clears the flag so only one
		/// extra add follows.
		/// </summary>
		private void chartObj_IndicatorAddComplete(object sender, ModulusFE.StockChartX.IndicatorAddCompletedEventArgs e)
		{
            if (addMovingAverage)
            {
                ViewSPChartIndicatorParamEditor form2 = new ViewSPChartIndicatorParamEditor();
                form2.initializeUI();
                addChartIndicator(ModulusFE.IndicatorType.MovingAverage, form2);

                ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage SMA = e.Indicator.Parameters as ModulusFE.StockChartX_IndicatorsParameters.SimpleMovingAverage;
                if(useBlackTheme)
                {
                    SMA.PrimaryColor = System.Windows.Media.Colors.Yellow;
                }
                else
                {
                    SMA.PrimaryColor = System.Windows.Media.Colors.Red;
                }
                addMovingAverage = false;
            }
        }

		/// <summary>
		/// Opens the auto-load condition view when the user has scrolled to the start of the data
		/// and delayed loading is enabled.
		/// </summary>
		private void chart_ChartScroll(object sender, System.EventArgs e)
		{
            // A firstVisibleRecord of zero or less means the left-most record is in view. Both
            // conditions must hold, or scrolling does nothing.
            if (deployManager.enableDelayedChartLoad
                && neuesChartObj.firstVisibleRecord <= 0)
            {
                ViewSPChartAutoLoadCondition l_view = (ViewSPChartAutoLoadCondition)obmenoFactory.getView("ViewSPChartAutoLoadCondition");
                l_view.productId = this.productId;
                l_view.symbol = this.Tag.ToString();
                l_view.initUI();

                // The end date is the date of the right-limit record index, truncated to an int.
                DateTime l_date = neuesChartObj.getDate((int)neuesChartObj.xRightLimitRecordIndex);
                if (!showTickBox)
                {
                    // Without the tick box the end moves to 23:59:59 on that record's day so the
                    // whole day is covered; a record at 10:15 on day D gives day D at 23:59:59.
                    // With the tick box the record's own time is kept.
                    l_date = l_date.Date.Add(new TimeSpan(23, 59, 59));
                }
                l_view.toDate = l_date;

                l_view.parent = this;
                l_view.filter();
            }
        }

		private void chart_ChartZoom(object sender, System.EventArgs e)
		{
			
		}

		private void resetIndicatorSetting()
		{
			IndicatorSetting l_setting = getIndicatorSetting();
			l_setting.dataList.Clear();
			obmeno.util.RegkeyUtil.saveIndicatorSetting(l_setting);
		}

		/// <summary>
		/// Same lookup as ViewSPChart.getIndicatorSetting: profile by product id and then by
		/// symbol, key stitchedKeyName or the symbol, and the stored parallel arrays zipped into a
		/// new list.
		/// </summary>
		private IndicatorSetting getIndicatorSetting()
		{
			string l_product = (string)this.Tag;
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
                l_setting = obmeno.util.RegkeyUtil.getIndicatorSetting(l_profile.stitchedKeyName);
            }

			if (l_setting == null)
			{
				l_setting = new obmeno.util.IndicatorSetting();
			}

			IndicatorSetting l_indicator_setting = new IndicatorSetting();
			l_indicator_setting.dataList = new List<IndicatorData>();

			l_indicator_setting.symbol = l_setting.symbol;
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
		/// Replays stored entries like ViewSPChart.loadIndicatorSettings, including the
		/// PriceChannel widening, but adds only each entry's own study, with no StochasticsFast
		/// companion and no CustomTradeIndicator.
		/// </summary>
		private void loadIndicatorSettings(IndicatorSetting a_settings)
		{
			for (int i = 0; i < a_settings.dataList.Count; i++)
			{
				
				ViewSPChartIndicatorParamEditor l_two_moving_averages = new ViewSPChartIndicatorParamEditor();

				IndicatorType l_type = a_settings.dataList[i].indicatorType;

				l_two_moving_averages.initializeUI();
				l_two_moving_averages.setPanel("", a_settings.dataList[i].panelIdx);
				l_two_moving_averages.getParameters(new Indicator(l_type));

                object[] l_params = a_settings.dataList[i].indicatorParamValues;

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
                String l_add_condition = neuesChartObj.ExactSymbol.ToString() + ","
                        + l_two_moving_averages.param_indicator.ToString()
                        + ",ClosePrice,0";
                // Each value is written as the quick-study command takes it; a null parameter throws.
                foreach (Object l_obj in l_params)
                {
                    l_add_condition = l_add_condition + "," +
                            ViewSPChartIndicatorParamEditor.toCommandArg(l_obj);
                }
                l_add_condition = l_add_condition + "," + getPanelValue(neuesChartObj.schemaPanels[a_settings.dataList[i].panelIdx].panel());

                neuesChartObj.AddNeuesQuickStudy(l_add_condition, a_settings.dataList[i].panelIdx);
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

		public void setProduct(string a_product_id, string a_symbol, System.DateTime a_chart_start_time)
		{
			this.setProduct(a_product_id, a_symbol, a_chart_start_time, false);
        }

		public void setProductDayChart(string a_product_id, string a_symbol, System.DateTime a_chart_start_time)
		{
			this.setProduct(a_product_id, a_symbol, a_chart_start_time, false);
		}

		/// <summary>
		/// Unlike ViewSPChart.setProduct, this sets no start date, passes the current server time
		/// with no extra day, and leaves the stored indicator list untouched.
		/// </summary>
		public void setProduct(string a_product_id, string a_symbol, System.DateTime a_chart_start_time, bool a_preserve_indicators)
		{
			this.productId = a_product_id;
            this.Tag = a_symbol;

			setPriceDecimal();
			System.DateTime l_end_time = ServerDateTime.Now;

            initChart();
            {
                this.loadChartData(l_end_time);
            }

            // The last-tick time and offset are reset after the load, so ticks from the previous
            // product do not carry over and the next delayed tick sets them afresh.
            lastTickTime = new DateTime(1970, 1, 1);

            lastTickTimeOffset = 0;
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
            lib.util.Library.debugOut("ViewSPChartDelayed", a_msg, a_param);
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
		/// Feeds one tick to the chart. The tick's date, time and last price go to
		/// updateChartDelayedDataWithLatestLoadedTick with a volume of 0. That method returns false
		/// for every tick, so the chart is reloaded through loadChartData up to the tick's time.
		/// </summary>
		public void loadDelayedChartData(TickData l_tick_data)
		{
            DateTime l_latest_tick_time;
            if (!this.updateChartDelayedDataWithLatestLoadedTick(l_tick_data.getIntDate(), l_tick_data.getIntTime(), l_tick_data.Last, 0, out l_latest_tick_time))
            {
                this.loadChartData(l_tick_data.toDateTime());
            }
        }

        /// <summary>
        /// Keeps the latest tick time. The tick itself is not added here, so it is not taken and
        /// the caller reloads the chart up to it.
        /// </summary>
        private bool updateChartDelayedDataWithLatestLoadedTick(int a_date, int a_time, decimal a_last, int a_volume, out DateTime a_latest_tick_time)
        {
            // The date is read as yyyymmdd and the time as hhmmss; a time of 93015 gives hour 9,
            // minute 30, second 15. A part out of range, such as month 13, makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            DateTime l_tick_time = new DateTime(a_date / 10000, a_date / 100 % 100, a_date % 100, a_time / 10000, a_time / 100 % 100, a_time % 100);
            // Only a later time replaces lastTickTime, so ticks arriving out of order never move
            // it back. The out value is the newest time seen, not necessarily this tick's.
            if (l_tick_time > lastTickTime)
                lastTickTime = l_tick_time;
            a_latest_tick_time = lastTickTime;
            return false;
        }

		private void loadChartData(DateTime a_time)
		{
            
		}
        
		public void showIndicatorDefinition(List<string> a_types)
		{
            
		}

        private string getSeriesLabelTitle(Series a_series)
        {
            if (a_series.Type == SeriesType.Bar) return "Bar " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
            if (a_series.Type == SeriesType.Candle) return "Candle " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
            else return "Candle " + "O:" + "@@0" + " - " + "H:" + "@@1" + " - " + "L:" + "@@2" + " - " + "C:" + "@@3";
        }

        /// <summary>
        /// Empty panel value, so commands built in loadIndicatorSettings end with an empty field
        /// after a trailing comma.
        /// </summary>
        private string getPanelValue(ModulusFE.ChartPanel a_panel)
        {
            return "";
        }

		public void showIndicatorDialog(ModulusFE.Indicators.Indicator a_indicator)
		{
			
		}

        private ModulusFE.ChartPanel getChartPanel(string a_panel_value)
        {
            return null;
        }

		private void updateChartIndicator(ModulusFE.Indicators.Indicator a_ind)
		{
            
		}

		private void addChartIndicator(ModulusFE.IndicatorType a_type, ViewSPChartIndicatorParamEditor a_view)
		{
			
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

		public void deleteSelectedIndicators()
		{
			
		}

		public void refreshLastRecord(UIGrid a_grid)
		{
			
		}

		public string getMiscSettings()
		{
            return null;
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
		/// <summary>
		/// These nested types have the same fields and meaning as ViewSPChart's, but they are
		/// distinct classes, so a list of one cannot be passed where the other is expected.
		/// </summary>
		public class IndicatorSetting
		{
			public string symbol;
			public List<IndicatorData> dataList;
		}

		public class IndicatorData
		{
			public int panelIdx;
			public ModulusFE.IndicatorType indicatorType;
			public Object[] indicatorParamValues;
		}
    }
}
