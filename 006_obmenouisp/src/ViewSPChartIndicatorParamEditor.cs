/*
 * Builds an editor for one indicator's parameters and writes the edited values back into that
 * indicator. getParameters picks the parameter names shown for the indicator's type, removes the
 * previous value controls and adds a labelled row per parameter. Choice parameters get a combo,
 * colors get the parameter's own editor, symbol parameters get no value control, and the rest get
 * a text box. valueControls and shownParams grow together, and OK reads them pairwise, sets each
 * parameter and closes the hosting form. The chart views also use the class through
 * param_indicator and the command helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using lib.ui.control;
using lib.ui;
using Drawing = System.Drawing;
using ModulusFE;
using ModulusFE.Indicators;
using ModulusFE.StockChartX_IndicatorsParameters;
using obmeno.ui.product;
using obmeno.ui.factory;
using obmeno.util;

namespace obmeno.ui.sp
{
    public partial class ViewSPChartIndicatorParamEditor : UIView
    {
        /// <summary>
        /// Value controls added by getParameters, in row order; the next getParameters call removes
        /// them from the table.
        /// </summary>
        private List<System.Windows.Forms.Control> valueControls = new List<System.Windows.Forms.Control>();

        /// <summary>
        /// The parameter behind each entry of valueControls, at the same index.
        /// </summary>
        private List<ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter> shownParams = new List<ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter>();

        /// <summary>
        /// The indicator whose parameters are edited, set by getParameters and setParameters.
        /// </summary>
        public ModulusFE.Indicators.Indicator param_indicator;

        #region Component Designer generated code

        public ViewSPChartIndicatorParamEditor()
        {
            this.InitializeComponent();
        }

        public override void initializeUI()
        {
        }

        /// <summary>
        /// The combo is set to schemaPanels.Panel.centeredString. getPanel returns its value as
        /// text and getPanelIndex returns its position.
        /// </summary>
        public void setPanel(string a_panel_value, int a_num_panel)
        {
            comboPanel.Value = schemaPanels.Panel.centeredString;
        }

        /// <summary>
        /// Text of the panel combo's value, appended as the last field of addChartIndicator's
        /// command; a null value throws NullReferenceException here.
        /// </summary>
        public string getPanel()
        {
            return comboPanel.Value.ToString();
        }

        /// <summary>
        /// Rebuilds the rows for a_indicator and makes it param_indicator. Each call first removes
        /// the value controls of the previous call and empties both lists, so they describe only
        /// this indicator.
        /// </summary>
        public void getParameters(ModulusFE.Indicators.Indicator a_indicator)
        {
            foreach (System.Windows.Forms.Control l_ctrl in this.valueControls)
            {
                this.tableLayoutPanel.Controls.Remove(l_ctrl);
            }
            this.valueControls.Clear();
            this.shownParams.Clear();
            param_indicator = a_indicator;

            IList<ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter> l_params = new List<ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter>();

            // Only the names listed here get rows. Types with an empty case or no case, such as
            // RSI or CustomTradeIndicator, get no value rows at all.
            switch (a_indicator.Type)
            {
                case (ModulusFE.IndicatorType.MovingAverage):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("MovingAveragePeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("MovingAverageMethod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("PriceType"));
                        l_params.Add(a_indicator.Parameters.GetParameter("PrimaryColor"));
                        break;
                    }
                // BollingerBands and DualMovingAverage share the same seven fields: two study
                // periods and two methods, the price type and two colors.
                case (ModulusFE.IndicatorType.BollingerBands):
                case (ModulusFE.IndicatorType.DualMovingAverage):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("PrimaryStudyPeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("PrimaryStudyMethod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("GraphPriceType"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SecondaryStudyPeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SecondaryStudyMethod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("PrimaryColor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SecondaryColor"));
                        break;
                    }
                case (ModulusFE.IndicatorType.ParabolicSAR):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("ParabolicStartPeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("ParabolicMaximum"));
                        l_params.Add(a_indicator.Parameters.GetParameter("ParabolicStepSize"));
                        break;
                    }
                case (ModulusFE.IndicatorType.VolumeRatio):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("VolumeRatioFormulaSelection"));
                        l_params.Add(a_indicator.Parameters.GetParameter("VolumeRatioDateSelection"));
                        l_params.Add(a_indicator.Parameters.GetParameter("LowerRange"));
                        l_params.Add(a_indicator.Parameters.GetParameter("UpperRange"));
                        break;
                    }
                case (ModulusFE.IndicatorType.MACD):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("FastLinePeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SlowLinePeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter("MACDPriceType"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SignalLinePeriod"));

                        break;
                    }
                case (ModulusFE.IndicatorType.WilliamsR):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter("StudyPeriod"));

                        break;
                    }
                case ModulusFE.IndicatorType.AccuDistrLine:
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.RSI):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.OnBalanceVolume):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.EaseOfMovement):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.MoneyFlowIndex):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.DirectionalMovement):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter ("ADXPeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("DMIPeriod"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("DMIMethod"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("DMIPriceType"));
                        break;
                    }
                case (ModulusFE.IndicatorType.RateOfChange):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.DetrendedPriceOsc):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.Moneyflow):
                    {
                        break;
                    }
                case (ModulusFE.IndicatorType.Stochastics):
                    {
                        l_params.Add(a_indicator.Parameters.GetParameter ("StudyPeriodStochastics"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("PriceUpdown"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("NumberOfPeriods"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("UpperRange"));
                        l_params.Add(a_indicator.Parameters.GetParameter ("LowerRange"));

                        break;
                    }
                // StochasticsFast lists the Stochastics fields plus StochasticsMovingAverage,
                // placed before the range limits.
                case(ModulusFE.IndicatorType.StochasticsFast):
                {
                        l_params.Add(a_indicator.Parameters.GetParameter("StudyPeriodStochastics"));
                        l_params.Add(a_indicator.Parameters.GetParameter("PriceUpdown"));
                        l_params.Add(a_indicator.Parameters.GetParameter("NumberOfPeriods"));
                        l_params.Add(a_indicator.Parameters.GetParameter("StochasticsMovingAverage"));
                        l_params.Add(a_indicator.Parameters.GetParameter("UpperRange"));
                        l_params.Add(a_indicator.Parameters.GetParameter("LowerRange"));

                        break;
                }
                // PriceChannel shows eight fields: three values and five colors. The chart views
                // widen stored five-value lists to eight to match this count.
                case(ModulusFE.IndicatorType.PriceChannel):
                {
                        l_params.Add(a_indicator.Parameters.GetParameter("Step"));
                        l_params.Add(a_indicator.Parameters.GetParameter("Reverse"));
                        l_params.Add(a_indicator.Parameters.GetParameter("SmoothingFactor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("UpColor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("DownColor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("ReverseUpColor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("ReverseDownColor"));
                        l_params.Add(a_indicator.Parameters.GetParameter("ConColor"));


                        break;
                        
                }
                case ModulusFE.IndicatorType.CustomTradeIndicator:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // For choice, color and other parameters, a value control goes in column 1 at the
            // current RowCount and RowCount is then raised. The label goes in column 0 at RowCount
            // - 1, the row just filled.
            foreach (ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter l_param in l_params)
            {
                if (l_param is ModulusFE.StockChartX_IndicatorsParameters.ChoiceParameter)
                {
                    ChoiceParameter l_param1 = (ModulusFE.StockChartX_IndicatorsParameters.ChoiceParameter)l_param;
                    string[] l_columns = l_param1.Columns;
                    string[] l_choices = l_param1.Choices;

                    UIWinCombo l_combo = new UIWinCombo();
                    l_combo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                    l_combo.FormattingEnabled = true;

                    // Items pair Choices[i] with Columns[i] for every column, so Choices must be
                    // at least as long as Columns or the loop throws IndexOutOfRangeException.
                    for (int i = 0; i < l_columns.Length; i++)
                    {
                        l_combo.addDataItem(l_choices[i], l_columns[i]);
                    }

                    // The current value, converted to int, becomes the combo value, which
                    // btnOK_Click converts back with Convert.ToInt32.
                    l_combo.Value = System.Convert.ToInt32(l_param1.GetValue());

                    tableLayoutPanel.Controls.Add(l_combo, 1, tableLayoutPanel.RowCount);

                    // Rows are 20 high for combos and text boxes and 30 high for color editors.
                    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    tableLayoutPanel.RowCount = tableLayoutPanel.RowCount + 1;

                    valueControls.Add(l_combo);
                    this.shownParams.Add(l_param);
                }
                else if (l_param is ModulusFE.StockChartX_IndicatorsParameters.ColorParameter)
                {
                    // The color editor comes from the parameter itself and is placed at the given
                    // row. btnOK_Click accepts it only if it is a UIColorPicker.
                    this.valueControls.Add(l_param.getUIEditor(tableLayoutPanel, tableLayoutPanel.RowCount));
                    this.shownParams.Add(l_param);

                    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
                    tableLayoutPanel.RowCount = tableLayoutPanel.RowCount + 1;
                }
                else if (l_param is ModulusFE.StockChartX_IndicatorsParameters.SymbolParameter)
                {
                }
                else
                {
                    UITextBox l_txt = new UITextBox();
                    l_txt.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                    // The value is shown as a decimal, so Long, Integer and Decimal parameters all
                    // edit in the same kind of box; a value Convert.ToDecimal cannot read throws
                    // here.
                    l_txt.Value = Convert.ToDecimal(l_param.GetValue());
                    tableLayoutPanel.Controls.Add(l_txt, 1, tableLayoutPanel.RowCount);

                    this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    tableLayoutPanel.RowCount = tableLayoutPanel.RowCount + 1;

                    this.valueControls.Add(l_txt);
                    this.shownParams.Add(l_param);
                }

                UILabel l_label3 = new UILabel();
                l_label3.Width = 150;
                l_label3.Dock = System.Windows.Forms.DockStyle.Left;
                l_label3.Text = Language(l_param.DisplayName);
                tableLayoutPanel.Controls.Add(l_label3, 0, tableLayoutPanel.RowCount - 1);
            }
        }

        /// <summary>
        /// Puts the symbol into the indicator's parameters and makes the indicator param_indicator.
        /// The chart views call this right after getParameters with that same param_indicator, so
        /// in effect it adds the symbol.
        /// </summary>
        public void setParameters(string a_symbol, IList<ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter> a_params, ModulusFE.IndicatorType a_type, ModulusFE.Indicators.Indicator a_indicator)
        {
            a_indicator.Parameters.Symbol = a_symbol;
            param_indicator = a_indicator;
        }

        /// <summary>
        /// The panel the indicator goes to: the position of the chosen panel.
        /// </summary>
        public int getPanelIndex()
        {
            return comboPanel.SelectedIndex;
        }

        public object[] getIndicatorParamValues()
        {
            // All of the indicator's parameters in ParametersToArray order, including any that
            // have no row. This is what the chart views store for an entry added with an editor.
            return param_indicator.Parameters.ParametersToArray();
        }

        /// <summary>
        /// The parameter values as the quick-study command takes them: comma-separated, decimal
        /// and double values without trailing zeros, with "." as the separator.
        /// </summary>
        public string getIndicatorParamCommandArgs()
        {
            // For values {14, 20.50m, 3.0} the result is "14,20.5,3"; an empty array gives an
            // empty string.
            List<string> l_args = new List<string>();
            foreach (object l_obj in getIndicatorParamValues())
            {
                l_args.Add(toCommandArg(l_obj));
            }
            return String.Join(",", l_args);
        }

        /// <summary>
        /// One parameter value as the quick-study command takes it: decimal and double values
        /// without trailing zeros and with "." as the separator (14.25 stays "14.25", 20.0 becomes
        /// "20"), anything else through ToString, so a null value throws.
        /// </summary>
        public static string toCommandArg(object a_value)
        {
            // The format keeps up to 28 decimals and rounds away the rest, and zero prints as "0".
            // Other numeric types such as float are not matched and go through ToString.
            return (a_value is decimal || a_value is double) ? ((IFormattable)a_value).ToString("0.############################", System.Globalization.CultureInfo.InvariantCulture) : a_value.ToString();
        }

        #endregion

        #region Private Methods
        private void debugOut(object a_msg, params object[] a_param)
        {
            lib.util.Library.debugOut("ViewSPChartIndicatorParamEditor", a_msg, a_param);
        }

        /// <summary>
        /// Writes each shown control's value into its parameter, then closes the form hosting this
        /// view. Parent must be set and its top-level control must be a Form, or the close throws.
        /// Cancel closes without writing, so parameters change only here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.tableLayoutPanel.Focus();
            // The loop runs over the shown parameters, which line up with valueControls by index.
            for (int i = 0; i < this.shownParams.Count; i++)
            {
                ModulusFE.StockChartX_IndicatorsParameters.IndicatorParameter l_param
                    = this.shownParams[i];

                if (this.valueControls[i] is UITextBox)
                {
                    // Text box values are written as they are for the numeric types and as int for
                    // Choice; a text box behind a parameter of any other type leaves that
                    // parameter unchanged.
                    if (l_param.Type == IndicatorParameterType.Long ||
                        l_param.Type == IndicatorParameterType.Integer ||
                        l_param.Type == IndicatorParameterType.Decimal ||
                        l_param.Type == IndicatorParameterType.MinorTick)
                    {
                        l_param.SetValue(((UITextBox)this.valueControls[i]).Value);
                    }
                    else if (l_param.Type == IndicatorParameterType.Choice)
                    {
                        l_param.SetValue(Convert.ToInt32(((UITextBox)this.valueControls[i]).Value));
                    }
                }
                else if (this.valueControls[i] is UIWinCombo)
                {
                    // Combo values are stored back as int, mirroring the int set in getParameters.
                    l_param.SetValue(Convert.ToInt32(((UIWinCombo)this.valueControls[i]).Value));
                }
                else if (this.valueControls[i] is UIColorPicker)
                {
                    l_param.SetValue(((UIColorPicker)this.valueControls[i]).Value);
                }
                else
                {
                    // A control of any other type shows a message box, and the loop carries on
                    // with the next parameter.
                    System.Windows.Forms.MessageBox.Show("valueControl is not found");
                }
            }
            
            ((System.Windows.Forms.Form)this.Parent.TopLevelControl).Close();
        }

        /// <summary>
        /// Closes without touching any parameter, so the indicator keeps whatever values it already
        /// had.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Form)this.Parent.TopLevelControl).Close();
        }
        #endregion

    }
}
