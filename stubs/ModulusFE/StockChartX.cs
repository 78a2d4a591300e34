// Stand-in for ModulusFE StockChartX and its indicator parameters (a WPF stock chart, which does
// not run here). Plain types with the members the chart views call, so the views compile and
// their code can be followed; it draws nothing.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ModulusFE
{
    public enum IndicatorType
    {
        MovingAverage,
        ExpMovingAverage,
        BollingerBands,
        ParabolicSAR,
        VolumeRatio,
        MACD,
        WilliamsR,
        AccuDistrLine,
        RSI,
        OnBalanceVolume,
        EaseOfMovement,
        MoneyFlowIndex,
        DirectionalMovement,
        RateOfChange,
        DetrendedPriceOsc,
        Moneyflow,
        Stochastics,
        StochasticsFast,
        PriceChannel,
        CustomTradeIndicator,
        DualMovingAverage
    }

    public enum SeriesTypeEnum
    {
        Candle,
        Line,
        Bar
    }

    public enum SeriesType
    {
        Candle,
        Line,
        Bar
    }

    public class Series
    {
        public SeriesType Type;
    }

    public class ChartPanel
    {
    }

    public class StockChart
    {
        public DateTime StartDate;

        public void ClearRecords()
        {
        }
    }

    public class schemaPanels
    {
        public class Panel
        {
            public static string centeredString = "Centered";
            private ChartPanel chartPanel = new ChartPanel();

            public ChartPanel panel()
            {
                return chartPanel;
            }
        }
    }
}

namespace ModulusFE.StockChartX
{
    public class IndicatorAddCompletedEventArgs : EventArgs
    {
        public ModulusFE.Indicators.Indicator Indicator;
    }
}

namespace ModulusFE.Indicators
{
    public class Indicator : mo3.ui.control.chart.api.IIndicator
    {
        public ModulusFE.IndicatorType Type;
        public ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameters Parameters = new ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameters();
        public mo3.ui.control.chart.api.IIndicatorPanel Panel;

        public Indicator()
        {
        }

        public Indicator(ModulusFE.IndicatorType a_type)
        {
            Type = a_type;
        }

        public bool Selected { get; set; }
        public bool Updated { get; set; }

        public override string ToString()
        {
            return Type.ToString();
        }
    }
}

namespace ModulusFE.StockChartX_IndicatorsParameters
{
    public enum IndicatorParameterType
    {
        Integer,
        Long,
        Decimal,
        MinorTick,
        Choice,
        Color,
        Symbol
    }

    /// <summary>
    /// The parameters of an indicator by name; asking for a name the indicator lacks adds a
    /// decimal parameter of that name.
    /// </summary>
    public class IndicatorParameters
    {
        private List<IndicatorParameter> parameters = new List<IndicatorParameter>();
        public string Symbol;

        public IndicatorParameter GetParameter(string a_name)
        {
            IndicatorParameter _param = parameters.Find(p => p.DisplayName == a_name);
            if (_param == null)
                parameters.Add(_param = new IndicatorParameter { DisplayName = a_name });
            return _param;
        }

        public IndicatorParameter GetParameter(int a_index)
        {
            return parameters[a_index];
        }

        public int Length
        {
            get { return parameters.Count; }
        }

        public object[] ParametersToArray()
        {
            return parameters.ConvertAll(p => p.GetValue()).ToArray();
        }
    }

    public class SimpleMovingAverage : IndicatorParameters
    {
        public int MovingAveragePeriod;
        public int MovingAverageMethod;
        public int PriceType;
        public System.Windows.Media.Color PrimaryColor;
    }

    public class IndicatorParameter
    {
        public string DisplayName;
        public IndicatorParameterType Type = IndicatorParameterType.Decimal;
        private object value = 0m;

        public object GetValue()
        {
            return value;
        }

        public void SetValue(object a_value)
        {
            value = a_value;
        }

        public Control getUIEditor(TableLayoutPanel a_table, int a_row)
        {
            Control _editor = new Control();
            a_table.Controls.Add(_editor, 1, a_row);
            return _editor;
        }
    }

    public class ChoiceParameter : IndicatorParameter
    {
        public string[] Columns = new string[0];
        public string[] Choices = new string[0];
    }

    public class ColorParameter : IndicatorParameter
    {
    }

    public class SymbolParameter : IndicatorParameter
    {
    }
}
