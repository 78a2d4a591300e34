// Stand-in for mo3.ui.control.chart (the chart control that the chart views drive through
// StockChartX, WPF, which does not run here). Plain types with the members the views call; it
// holds no data and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using ModulusFE;
using ModulusFE.Indicators;
using mo3.ui.control.chart.api;

namespace mo3.ui.control.chart.api
{
    public interface IIndicator
    {
        bool Selected { get; set; }
        bool Updated { get; set; }
    }

    public interface IIndicatorPanel
    {
        bool Selected { get; set; }
        List<IIndicator> Indicators { get; }
    }

    public class ChartLayout
    {
        public List<IIndicatorPanel> Panels = new List<IIndicatorPanel>();
    }
}

namespace mo3.ui.control.chart.implementation
{
    public class NeuesChart
    {
        public string ExactSymbol = "";
        public List<schemaPanels.Panel> schemaPanels = new List<schemaPanels.Panel>();
        public ChartLayout Layout = new ChartLayout();
        public int currSelectedIndicatorPanel;
        public int SelectedPanelIndex;
        public int firstVisibleRecord;
        public double xRightLimitRecordIndex;

        public bool loadDailyChartData(DateTime a_time)
        {
            return false;
        }

        public void InitSynLineData()
        {
        }

        public void GetNeuesMinTickSize()
        {
        }

        public void ScrollToRightEnd()
        {
        }

        public DateTime getDate(int a_record)
        {
            return DateTime.MinValue;
        }

        public Indicator AddNeuesQuickStudy(string a_command)
        {
            return null;
        }

        public void AddNeuesQuickStudy(string a_command, int a_panel_index)
        {
        }

        public void UpdateNeuesQuickStudy(Indicator a_indicator, ref bool a_new_panel, System.Windows.Media.Brush a_background)
        {
        }

        public void AddNeuesTechnicalIndicatorPanel(IndicatorType a_type, int a_panel_index)
        {
        }

        public void DeleteNeuesTechnicalIndicatorPanel(IIndicatorPanel a_panel)
        {
        }

        public void DeleteNeuesQuickStudy(IIndicatorPanel a_panel, IIndicator a_indicator)
        {
        }
    }
}

namespace mo3.ui.control.chart
{
    public class ChartMouseZoomUtil
    {
        public static void saveOriginalParameters(mo3.ui.control.chart.implementation.NeuesChart a_chart)
        {
        }

        public static void handleIndicatorParameterChanged(mo3.ui.control.chart.implementation.NeuesChart a_chart, IList a_settings, IndicatorType a_type)
        {
        }
    }
}
