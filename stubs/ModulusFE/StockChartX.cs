// Stand-in for ModulusFE StockChartX and its indicator parameters (a WPF stock chart, which does
// not run here). Plain types with the members the chart views call, so the views compile and
// their code can be followed; it draws nothing.
using System;
using System.Collections.Generic;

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
}

namespace ModulusFE.Indicators
{
    public class Indicator
    {
        public ModulusFE.IndicatorType Type;
    }
}
