/*
 * Shows parameter rows in a grid and hands editing of a row to a separate input form.
 * InitializeComponent pairs seven data columns with grid column styles in one "DataTable" table
 * style, so that array's order fixes each cell's index. Two grid events recolor cells as rows load
 * and are formatted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using lib.ui.control;

namespace lib.ui.appform
{
	public class UIViewSystemStaticParamDetail : UIDetailInputView
	{
		private System.Data.DataColumn dc_param_type;
		private System.Data.DataColumn dc_param_code;
		private System.Data.DataColumn dc_name;
		private System.Data.DataColumn dc_numeric_default;
		private System.Data.DataColumn dc_char_default;
		private System.Data.DataColumn dc_numeric;
		private System.Data.DataColumn dc_char;
		private lib.ui.control.UIGridColumnStyle gsParamType;
		private lib.ui.control.UIGridColumnStyle gsParamCode;
		private lib.ui.control.UIGridColumnStyle gsNumericValue;
		private lib.ui.control.UIGridColumnStyle gsCharValue;
		private lib.ui.control.UIGridColumnStyle gsNumericDefaultValue;
		private lib.ui.control.UIGridColumnStyle gsCharDefaultValue;
		private lib.ui.control.UIGridColumnStyle gsName;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public UIViewSystemStaticParamDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dc_param_type = new System.Data.DataColumn();
			this.dc_param_code = new System.Data.DataColumn();
			this.dc_name = new System.Data.DataColumn();
			this.dc_numeric_default = new System.Data.DataColumn();
			this.dc_char_default = new System.Data.DataColumn();
			this.dc_numeric = new System.Data.DataColumn();
			this.dc_char = new System.Data.DataColumn();
			this.gsParamType = new lib.ui.control.UIGridColumnStyle();
			this.gsParamCode = new lib.ui.control.UIGridColumnStyle();
			this.gsNumericValue = new lib.ui.control.UIGridColumnStyle();
			this.gsCharValue = new lib.ui.control.UIGridColumnStyle();
			this.gsNumericDefaultValue = new lib.ui.control.UIGridColumnStyle();
			this.gsCharDefaultValue = new lib.ui.control.UIGridColumnStyle();
			this.gsName = new lib.ui.control.UIGridColumnStyle();
			this.lblTranType.Text = "主系统参数";
			this.gridControl.GroupRowVisibility = Janus.Windows.GridEX.GroupRowVisibility.Hidden;
			this.gridControl.IntegralHeight = false;
			this.gridControl.AllowDrop = true;
			this.gridControl.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridData_FormattingRow);
			this.gridControl.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridData_LoadingRow);
			this.Text = "系统参数管理";
			this.columnStyle.Caption = "主系统参数";
			this.Load += new System.EventHandler(this.UIViewSystemStaticParamDetail_Load);
			// 
			// dc_param_type
			// 
			this.dc_param_type.ColumnName = "param_type";
			// 
			// dc_param_code
			// 
			this.dc_param_code.ColumnName = "param_code";
			// 
			// dc_name
			// 
			this.dc_name.ColumnName = "name";
			// 
			// dc_numeric_default
			// 
			this.dc_numeric_default.ColumnName = "numeric_default";
			this.dc_numeric_default.DataType = typeof(decimal);
			// 
			// dc_char_default
			// 
			this.dc_char_default.ColumnName = "char_default";
			// 
			// dc_numeric
			// 
			this.dc_numeric.ColumnName = "numeric";
			this.dc_numeric.DataType = typeof(decimal);
			// 
			// dc_char
			// 
			this.dc_char.ColumnName = "char";
			// 
			// GSParamType
			// 
			this.gsParamType.DataColumn = this.dc_param_type;
			this.gsParamType.FilterEditType = Janus.Windows.GridEX.FilterEditType.Combo;
			this.gsParamType.HeaderText = "类型";
			this.gsParamType.MappingName = "param_type";
			this.gsParamType.Width = 99;
			// 
			// GSParamCode
			// 
			this.gsParamCode.DataColumn = this.dc_param_code;
			this.gsParamCode.HeaderText = "代码";
			this.gsParamCode.MappingName = "param_code";
			this.gsParamCode.Width = 99;
			// 
			// GSNumeric
			// 
			this.gsNumericValue.Alignment = Janus.Windows.GridEX.TextAlignment.Far;
			this.gsNumericValue.DataColumn = this.dc_numeric;
			this.gsNumericValue.HeaderText = "参数_int";
			this.gsNumericValue.MappingName = "numeric";
			this.gsNumericValue.Width = 76;
			// 
			// GSChar
			// 
			this.gsCharValue.DataColumn = this.dc_char;
			this.gsCharValue.HeaderText = "参数_char";
			this.gsCharValue.MappingName = "char";
			// 
			// GSNumericDefault
			// 
			this.gsNumericDefaultValue.Alignment = Janus.Windows.GridEX.TextAlignment.Far;
			this.gsNumericDefaultValue.DataColumn = this.dc_numeric_default;
			this.gsNumericDefaultValue.HeaderText = "默认_int";
			this.gsNumericDefaultValue.MappingName = "numeric_default";
			this.gsNumericDefaultValue.Width = 74;
			// 
			// GSCharDefault
			// 
			this.gsCharDefaultValue.DataColumn = this.dc_char_default;
			this.gsCharDefaultValue.HeaderText = "默认_char";
			this.gsCharDefaultValue.MappingName = "char_default";
			this.gsCharDefaultValue.Width = 77;
			// 
			// GSName
			// 
			this.gsName.DataColumn = this.dc_name;
			this.gsName.HeaderText = "说明";
			this.gsName.MappingName = "name";
			this.gsName.Width = 199;
			// 
			// gridStyle
			// 
			this.gridStyle.TableStyles.AddRange(new lib.ui.control.UIGridTableStyle[] {
						new lib.ui.control.UIGridTableStyle("DataTable", this.components, new lib.ui.control.UIGridColumnStyle[] {
																														 this.gsParamType,
																														 this.gsParamCode,
																														 this.gsNumericValue,
																														 this.gsCharValue,
																														 this.gsNumericDefaultValue,
																														 this.gsCharDefaultValue,
																														 this.gsName})});
		}
		#endregion

		protected override UIDetailDataRowInputView createInputView()
		{
			return new UIViewSystemStaticParamDetailInput();
		}

		/// <summary>
		/// Marks cell 1, which is param_code by table style order. Its text turns purple when
		/// param_type or name contains an asterisk. Its background is set when the row's
		/// prerequisite flag is true or param_code ends with an asterisk. The row must carry a
		/// boolean prerequisite column, which is not among the designer's columns.
		/// </summary>
		private void gridData_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			DataRow dr =((DataRowView)e.Row.DataRow).Row;

			if( ((string)dr["param_type"]).IndexOf("*") != -1 ||
				((string)dr["name"]).IndexOf("*") != -1 )
				e.Row.Cells[1].FormatStyle.ForeColor = Color.Purple;

			if( (bool)dr["prerequisite"] ||
				((string)dr["param_code"]).EndsWith("*") )
			{
				e.Row.Cells[1].FormatStyle.BackColor = Color.FromArgb( 0xb8, 0xd3, 0xf9 );
			}
		}

		private void gridData_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// Only data records are checked. A deleted row gets one background on the row and on
			// its second cell, so that cell matches even when it holds its own style.
			if( e.Row.RowType == Janus.Windows.GridEX.RowType.Record )
			{
				if( ((DataRowView)e.Row.DataRow).Row.RowState == DataRowState.Deleted )
				{
					e.Row.FormatStyle.BackColor = Color.FromArgb(0xb8, 0xd3, 0xf9);
					e.Row.Cells[1].FormatStyle.BackColor = Color.FromArgb(0xb8, 0xd3, 0xf9);
				}
			}
		}

		private void UIViewSystemStaticParamDetail_Load(object sender, System.EventArgs e)
		{
		}
	}
}
