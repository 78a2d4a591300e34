using System;
using System.Linq;
using System.Windows.Forms;
using lib.ui.appform;
using lib.ui.control;
using lib.ui.form;
using ModulusFE;
using ModulusFE.Indicators;
using obmeno.ui.sp;
using Xunit;

namespace tests
{
    /// <summary>
    /// C4: the SP chart code that runs without WPF: the indicator name table and the interval editor, opened from the main form.
    /// </summary>
    public class ChartTest
    {
        private static object field(object a_view, string a_name)
        {
            return a_view.GetType().GetField(a_name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(a_view);
        }

        [Fact]
        public void indicatorNamesAndTheIntervalEditorsRange()
        {
            Assert.Equal("KD", SPIndicator.getIndicatorTitle(IndicatorType.Stochastics));
            Assert.Equal("", SPIndicator.getIndicatorTitle(IndicatorType.ExpMovingAverage));
            Assert.Equal("MAExp", SPIndicator.getIndicatorName(new Indicator { Type = IndicatorType.ExpMovingAverage }));
            Assert.Equal("CTI", SPIndicator.getIndicatorName(new Indicator { Type = IndicatorType.CustomTradeIndicator }));

            UIMainForm main = ClientTest.start();
            // Not shown: its radio buttons' null Text fails their window on Mono, so their choice is followed without windows.
            ViewSPChartIntervalEditor editor = (ViewSPChartIntervalEditor)lib.ui.UIFormFactory.instantiateForm("MTS.SPChartIntervalEditor");
            NumericUpDown interval = (NumericUpDown)field(editor, "txtInterval");
            UIRadioButton minutes = (UIRadioButton)field(editor, "rbMinute");

            editor.interval_in_sec = 120;
            Assert.True(minutes.Checked);
            Assert.Equal(2m, interval.Value);
            editor.interval_in_sec = 90;
            Assert.False(minutes.Checked);
            Assert.Equal(90, editor.interval_in_sec);
            Assert.Throws<ArgumentOutOfRangeException>(() => editor.interval_in_sec = 501);
            Assert.Throws<ArgumentOutOfRangeException>(() => interval.Value = 0);

        }
    }
}
