/*
 * Declares a control form view whose designer code builds a single DataTable named static_param
 * with seven columns. The numeric and numeric_default columns are typed long, and the other
 * columns keep the default string type. The table is created here but is not added to a data set
 * or bound to a control in this code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lib.data;
using lib.ui.control;

namespace lib.ui.appform {
	public class UIViewSystemStaticParam : UIControlFormView {
		UIViewSystemStaticParamDetail UIViewSystemStaticParamDetail ;

		private DataTable   tableMaster;
		private     DataColumn  dc_param_type;
		private   DataColumn  dc_param_code;
		private System.Data.DataColumn dc_numeric_default;
		private System.Data.DataColumn dc_char_default;
		private     DataColumn  dc_numeric;
		private     DataColumn  dc_char;
		private     DataColumn  dc_name;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public UIViewSystemStaticParam() {
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tableMaster = new System.Data.DataTable();
			this.dc_param_type = new System.Data.DataColumn();
			this.dc_param_code = new System.Data.DataColumn();
			this.dc_numeric_default = new System.Data.DataColumn();
			this.dc_char_default = new System.Data.DataColumn();
			this.dc_numeric = new System.Data.DataColumn();
			this.dc_char = new System.Data.DataColumn();
			this.dc_name = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.tableMaster)).BeginInit();
			this.SuspendLayout();
			// 
			// tableMaster
			// 
			this.tableMaster.Columns.AddRange(new System.Data.DataColumn[] {
            this.dc_param_type,
            this.dc_param_code,
            this.dc_numeric_default,
            this.dc_char_default,
            this.dc_numeric,
            this.dc_char,
            this.dc_name});
			this.tableMaster.TableName = "static_param";
			// 
			// dc_param_type
			// 
			this.dc_param_type.ColumnName = "param_type";
			// 
			// dc_param_code
			// 
			this.dc_param_code.ColumnName = "param_code";
			// 
			// dc_numeric_default
			// 
			this.dc_numeric_default.ColumnName = "numeric_default";
			this.dc_numeric_default.DataType = typeof(long);
			// 
			// dc_char_default
			// 
			this.dc_char_default.ColumnName = "char_default";
			// 
			// dc_numeric
			// 
			this.dc_numeric.ColumnName = "numeric";
			this.dc_numeric.DataType = typeof(long);
			// 
			// dc_char
			// 
			this.dc_char.ColumnName = "char";
			// 
			// dc_name
			// 
			this.dc_name.ColumnName = "name";
			// 
			// UIViewSystemStaticParam
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(432, 357);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(1)));
			this.Name = "UIViewSystemStaticParam";
			((System.ComponentModel.ISupportInitialize)(this.tableMaster)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
