/*
 * Maps chart indicator types to strings and default colors through three independent static switch
 * lookups. getIndicatorTitle gives short display titles. getIndicatorName gives the names that
 * ViewSPChart.addChartIndicator puts in the second field of a quick-study command.
 * getIndicatorDefaultColor gives arrays of white colors sized per type. The title and name tables
 * mostly agree but differ for several types (Stochastics is "KD" as a title and "Stoch" as a
 * name), so a change to one table does not carry over to the other. A type with no case gets an
 * empty string from the text lookups and the three-color array from the color lookup.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using lib.util;
using ModulusFE.Indicators;
using lib.ui.control;

namespace obmeno.ui.sp
{
    /// <summary>
    /// Holds no state; every member is a static lookup on the indicator type.
    /// </summary>
    public class SPIndicator
    {
        /// <summary>
        /// Short title for a type, one literal per case. ExpMovingAverage, CustomTradeIndicator and
        /// StochasticsFast have no case here and fall through to the empty string at the end.
        /// </summary>
        public static String getIndicatorTitle(ModulusFE.IndicatorType a_type)
        {
            switch (a_type)
            {
                case ModulusFE.IndicatorType.MovingAverage:
                    {
                        return "MA";
                    }
                case ModulusFE.IndicatorType.BollingerBands:
                    {
                        return "BB";
                    }
                case ModulusFE.IndicatorType.ParabolicSAR:
                    {
                        return "PSAR";
                    }
                case ModulusFE.IndicatorType.VolumeRatio:
                    {
                        return "VR";
                    }
                case ModulusFE.IndicatorType.MACD:
                    {
                        return "MACD";
                    }
                case ModulusFE.IndicatorType.WilliamsR:
                    {
                        return "WR";
                    }
                case ModulusFE.IndicatorType.AccuDistrLine:
                    {
                        return "ADL";
                    }
                case ModulusFE.IndicatorType.RSI:
                    {
                        return "RSI";
                    }
                case ModulusFE.IndicatorType.OnBalanceVolume:
                    {
                        return "OBV";
                    }
                case ModulusFE.IndicatorType.EaseOfMovement:
                    {
                        return "EMV";
                    }
                case ModulusFE.IndicatorType.MoneyFlowIndex:
                    {
                        return "MFI";
                    }
                case ModulusFE.IndicatorType.DirectionalMovement:
                    {
                        return "DMI";
                    }
                case ModulusFE.IndicatorType.RateOfChange:
                    {
                        return "ROC";
                    }
                case ModulusFE.IndicatorType.DetrendedPriceOsc:
                    {
                        return "DPO";
                    }
                case ModulusFE.IndicatorType.Moneyflow:
                    {
                        return "MF";
                    }
                case ModulusFE.IndicatorType.Stochastics:
                    {
                        // Stochastics is titled "KD" here while getIndicatorName calls it "Stoch",
                        // so code matching one string must not assume the other.
                        return "KD";
                    }
                case ModulusFE.IndicatorType.PriceChannel:
                    {
                        return "PC";
                    }
				// DualMovingAverage carries the same "DMA" string in both text tables.
				case ModulusFE.IndicatorType.DualMovingAverage:
					{
						return "DMA";
					}
            }
            // Reached for every type without a case, so callers get an empty string rather than
            // null and can test for an empty title.
            return "";
        }

        /// <summary>
        /// Default colors per type, with every entry white. Only the array length varies with the
        /// type, so a caller can rely on the length to know how many color slots a type has.
        /// </summary>
        public static Color[] getIndicatorDefaultColor(ModulusFE.IndicatorType a_type, string a_suffix_name)
        {
            // Both arrays are built anew on each call, so a caller that recolors an entry does not
            // change the defaults handed to later callers.
            Color[] l_colors3 = new Color[] { Colors.White, Colors.White, Colors.White };
            Color[] l_colors6 = new Color[] { Colors.White, Colors.White, Colors.White, Colors.White, Colors.White, Colors.White };
            // MovingAverage, ExpMovingAverage, BollingerBands and DualMovingAverage return six
            // colors; each other listed type returns three.
            switch (a_type)
            {
                case ModulusFE.IndicatorType.MovingAverage:
                    {
                        return l_colors6;
                    }
                case ModulusFE.IndicatorType.ExpMovingAverage:
                    {
                        return l_colors6;
                    }
                case ModulusFE.IndicatorType.BollingerBands:
                    {
                        return l_colors6;
                    }
                case ModulusFE.IndicatorType.ParabolicSAR:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.VolumeRatio:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.MACD:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.WilliamsR:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.AccuDistrLine:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.RSI:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.OnBalanceVolume:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.EaseOfMovement:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.MoneyFlowIndex:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.DirectionalMovement:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.RateOfChange:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.DetrendedPriceOsc:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.Moneyflow:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.Stochastics:
                    {
                        return l_colors3;
                    }
                case ModulusFE.IndicatorType.PriceChannel:
                    {
                        return l_colors3;
                    }
				case ModulusFE.IndicatorType.DualMovingAverage:
					{
						return l_colors6;
					}
            }
            // Unlisted types, StochasticsFast and CustomTradeIndicator among them, also get three
            // colors.
            return l_colors3;
        }

        /// <summary>
        /// Name of the indicator's type as used in the quick-study command text. For example,
        /// addChartIndicator for a MovingAverage with no editor builds
        /// "&lt;symbol&gt;,MA,ClosePrice,0". a_indicator.Type is read directly, so a null indicator
        /// throws NullReferenceException.
        /// </summary>
        public static String getIndicatorName(ModulusFE.Indicators.Indicator a_indicator)
        {
            switch (a_indicator.Type)
            {
                case ModulusFE.IndicatorType.MovingAverage:
                    {
                        return "MA";
                    }
                // ExpMovingAverage and CustomTradeIndicator have names here but no title in
                // getIndicatorTitle.
                case ModulusFE.IndicatorType.ExpMovingAverage:
                    {
                        return "MAExp";
                    }
                case ModulusFE.IndicatorType.BollingerBands:
                    {
                        return "BBands";
                    }
                case ModulusFE.IndicatorType.ParabolicSAR:
                    {
                        return "PSAR";
                    }
                case ModulusFE.IndicatorType.VolumeRatio:
                    {
                        return "VR";
                    }
                case ModulusFE.IndicatorType.MACD:
                    {
                        return "MACD";
                    }
                case ModulusFE.IndicatorType.WilliamsR:
                    {
                        return "WR";
                    }
                case ModulusFE.IndicatorType.AccuDistrLine:
                    {
                        return "ADL";
                    }
                case ModulusFE.IndicatorType.RSI:
                    {
                        return "RSI";
                    }
                case ModulusFE.IndicatorType.OnBalanceVolume:
                    {
                        return "OBV";
                    }
                case ModulusFE.IndicatorType.EaseOfMovement:
                    {
                        // Several names differ from their titles: EaseOfMovement is "EoM" (title
                        // "EMV"), MoneyFlowIndex is spelled out (title "MFI"), BollingerBands is
                        // "BBands" (title "BB") and Stochastics is "Stoch" (title "KD").
                        return "EoM";
                    }
                case ModulusFE.IndicatorType.MoneyFlowIndex:
                    {
                        return "MoneyFlowIndex";
                    }
                case ModulusFE.IndicatorType.DirectionalMovement:
                    {
                        return "DMI";
                    }
                case ModulusFE.IndicatorType.RateOfChange:
                    {
                        return "ROC";
                    }
                case ModulusFE.IndicatorType.DetrendedPriceOsc:
                    {
                        return "DPO";
                    }
                case ModulusFE.IndicatorType.Moneyflow:
                    {
                        return "MF";
                    }
                case ModulusFE.IndicatorType.Stochastics:
                    {
                        return "Stoch";
                    }
                case ModulusFE.IndicatorType.PriceChannel:
                    {
                        return "PC";
                    }
                case ModulusFE.IndicatorType.CustomTradeIndicator:
                    {
                        return "CTI";
                    }
				case ModulusFE.IndicatorType.DualMovingAverage:
					{
						return "DMA";
					}
            }
            // StochasticsFast and any other type without a case get an empty name, which leaves
            // the second field of a command built from it empty.
            return "";
        }
    }
}
