/*
 * Covers chart pieces that need no WPF: indicator titles and names, the interval editor's modes
 * and limits, the parameter editor's rows and command arguments, indicator settings saved to and
 * read back from the current user's registry, product profile lookup and building a view by name,
 * reaching private controls by reflection and removing what each test writes.
 */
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
    /// The SP chart code that runs without WPF: the indicator name table, the interval and indicator parameter editors as the chart views drive them.
    /// </summary>
    public class ChartTest
    {
        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and the
        /// call throw NullReferenceException.
        /// </summary>
        private static object field(object a_view, string a_name)
        {
            return a_view.GetType().GetField(a_name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(a_view);
        }

        [Fact]
        public void indicatorNamesAndTheIntervalEditorsRange()
        {
            // Stochastics has the title KD, while an exponential moving average has an empty title
            // but still the name MAExp.
            Assert.Equal("KD", SPIndicator.getIndicatorTitle(IndicatorType.Stochastics));
            Assert.Equal("", SPIndicator.getIndicatorTitle(IndicatorType.ExpMovingAverage));
            Assert.Equal("MAExp", SPIndicator.getIndicatorName(new Indicator { Type = IndicatorType.ExpMovingAverage }));
            Assert.Equal("CTI", SPIndicator.getIndicatorName(new Indicator { Type = IndicatorType.CustomTradeIndicator }));

            ViewSPChartIntervalEditor editor = new ViewSPChartIntervalEditor();
            NumericUpDown interval = (NumericUpDown)field(editor, "txtInterval");
            UIRadioButton minutes = (UIRadioButton)field(editor, "rbMinute");

            // 120 seconds is a whole number of minutes, so the editor switches to minutes and
            // shows 2; 90 is not, so it stays in seconds and reads back 90.
            editor.interval_in_sec = 120;
            Assert.True(minutes.Checked);
            Assert.Equal(2m, interval.Value);
            editor.interval_in_sec = 90;
            Assert.False(minutes.Checked);
            Assert.Equal(90, editor.interval_in_sec);
            // 501 seconds is outside the control's range and the NumericUpDown setter throws
            // rather than clamping; 0 is below its minimum.
            Assert.Throws<ArgumentOutOfRangeException>(() => editor.interval_in_sec = 501);
            Assert.Throws<ArgumentOutOfRangeException>(() => interval.Value = 0);
        }

        /// <summary>
        /// The indicator parameter editor as a chart view makes it; the chart views' saved indicators and product profiles.
        /// </summary>
        [Fact]
        public void indicatorEditorRowsSavedIndicatorsAndProductProfile()
        {
            ClientTest.start();
            ViewSPChartIndicatorParamEditor editor = new ViewSPChartIndicatorParamEditor();
            editor.initializeUI();
            TableLayoutPanel table = (TableLayoutPanel)field(editor, "tableLayoutPanel");
            Assert.Equal("ViewSPChart: loaded", DebugUtil.debugOut("ViewSPChart", "loaded"));

            editor.setPanel("", 1);
            // MACD gives four parameter text boxes and WilliamsR then one, so each getParameters
            // call rebuilds the rows rather than adding to them.
            editor.getParameters(new Indicator(IndicatorType.MACD));
            Assert.Equal(4, table.Controls.OfType<UITextBox>().Count());
            Indicator williams = new Indicator(IndicatorType.WilliamsR);
            williams.Parameters.GetParameter("StudyPeriod").SetValue(20.0m);
            editor.getParameters(williams);
            Assert.Single(table.Controls.OfType<UITextBox>());
            editor.setParameters("HSI", null, IndicatorType.WilliamsR, editor.param_indicator);
            Assert.Equal("HSI", williams.Parameters.Symbol);
            williams.Parameters.GetParameter("Level").SetValue(2.5);
            // Values are joined with commas in parameter order, StudyPeriod 20 then Level 2.5;
            // 0.02 stays 0.02, not rounded or in exponent form.
            Assert.Equal("20,2.5", editor.getIndicatorParamCommandArgs());
            williams.Parameters.GetParameter("Level").SetValue(0.02);
            Assert.Equal("20,0.02", editor.getIndicatorParamCommandArgs());

            // A null symbol gives null, while a symbol with nothing saved gives a setting with
            // zero parameters.
            Assert.Null(obmeno.util.RegkeyUtil.getIndicatorSetting(null));
            Assert.Equal(0, obmeno.util.RegkeyUtil.getIndicatorSetting("TEST.CHART").indicatorParamCount);
            ViewSPChartDelayed.IndicatorSetting saved = new ViewSPChartDelayed.IndicatorSetting { symbol = "TEST.CHART", dataList = new System.Collections.Generic.List<ViewSPChartDelayed.IndicatorData>() };
            saved.dataList.Add(new ViewSPChartDelayed.IndicatorData { panelIdx = 3, indicatorType = IndicatorType.MACD, indicatorParamValues = new object[] { 12m, 1, System.Drawing.Color.Red } });
            obmeno.util.RegkeyUtil.saveIndicatorSetting(saved);
            obmeno.util.IndicatorSetting read = obmeno.util.RegkeyUtil.getIndicatorSetting("TEST.CHART");
            // The registry value is deleted before the asserts, so a failing assert does not leave
            // it behind.
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\obmeno\Chart", true).DeleteValue("Indicator.TEST.CHART");
            Assert.Equal(1, read.indicatorParamCount);
            Assert.Equal(new[] { 3 }, read.indicatorPanelIndexes);
            Assert.Equal((int)IndicatorType.MACD, read.indicatorTypes[0]);
            // Each value comes back with its type: decimal 12, int 1 and the Color.
            Assert.Equal(new object[] { 12m, 1, System.Drawing.Color.Red }, read.indicatorParamValues[0]);

            DataEngineTest.sql("replace into product (product_id, exchange_code, product_code, name, status) values ('TEST-P1', 'TEX', 'TCODE', 'test', 'A')");
            try
            {
                // The stitched key joins exchange code and product code with a dot, and looking up
                // the product code also finds the row by its productId.
                Assert.Equal("TEX.TCODE", obmeno.ui.product.ProductManager.getProductProfile("TEST-P1").stitchedKeyName);
                Assert.Equal("TEST-P1", obmeno.ui.product.ProductManager.getProductProfile("TCODE").productId);
                Assert.Null(obmeno.ui.product.ProductManager.getProductProfile("NO-SUCH"));
            }
            finally
            {
                DataEngineTest.sql("delete from product where product_id = 'TEST-P1'");
            }
            Assert.IsType<ViewSPChartAutoLoadCondition>(obmeno.ui.factory.obmenoFactory.getView("ViewSPChartAutoLoadCondition"));
        }
    }
}
