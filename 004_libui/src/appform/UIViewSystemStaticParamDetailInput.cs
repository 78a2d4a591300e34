/*
 * Edits one parameter row in a dialog whose text boxes are bound by column name. After the base
 * initialization, initializeUI locks the type, code and default fields when the type is "*S". The
 * DataRowChanged and ProtectKeyFields events further restrict the code box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lib.ui.control;
using lib.info;

namespace lib.ui.appform
{
	public class UIViewSystemStaticParamDetailInput : UIDetailDataRowInputView
	{
		private lib.ui.control.UILabel uiLabel4;
		private lib.ui.control.UILabel lblTranType;
		private lib.ui.control.UINumericTextBox txtNumeric;
		private lib.ui.control.UITextBox txtChar;
		/// <summary>
		/// Bound to param_type and capped at 4 characters; initializeUI compares its text with
		/// "*S".
		/// </summary>
		private lib.ui.control.UITextBox txtParamType;
		private lib.ui.control.UILabel uiLabel1;
		private lib.ui.control.UITextBox txtParamCode;
		private lib.ui.control.UILabel uiLabel2;
		private lib.ui.control.UITextBox txtCharDefault;
		private lib.ui.control.UINumericTextBox txtNumericDefault;
		private lib.ui.control.UILabel lblNumericDefault;
		private lib.ui.control.UILabel lblCharDefault;
		private lib.ui.control.UITextBox txtName;
		private lib.ui.control.UILabel lbName;

		/// <summary>
		/// Given a path and the comma-separated names of the seven bound columns.
		/// </summary>
		FormulaCalcCommon calc = new FormulaCalcCommon( "system/param","param_type,param_code,numeric_default,char_default,name,char,numeric" ); 

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UIViewSystemStaticParamDetailInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public override void initializeUI()
		{
			base.initializeUI ();

			// This is an exact, case-sensitive match. "*S" disables the code, the type and both
			// defaults with their labels, while numeric, char and name stay editable. "*s" or
			// "*S1" leave everything enabled.
			if( txtParamType.Text == "*S" )
			{
				txtParamCode.Enabled = txtParamType.Enabled = 
				lblNumericDefault.Enabled = lblCharDefault.Enabled = 
				txtCharDefault.Enabled = txtNumericDefault.Enabled = false;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.uiLabel4 = new lib.ui.control.UILabel();
			this.lblTranType = new lib.ui.control.UILabel();
			this.txtNumeric = new lib.ui.control.UINumericTextBox();
			this.txtChar = new lib.ui.control.UITextBox();
			this.txtParamType = new lib.ui.control.UITextBox();
			this.uiLabel1 = new lib.ui.control.UILabel();
			this.txtParamCode = new lib.ui.control.UITextBox();
			this.uiLabel2 = new lib.ui.control.UILabel();
			this.txtCharDefault = new lib.ui.control.UITextBox();
			this.txtNumericDefault = new lib.ui.control.UINumericTextBox();
			this.lblNumericDefault = new lib.ui.control.UILabel();
			this.lblCharDefault = new lib.ui.control.UILabel();
			this.txtName = new lib.ui.control.UITextBox();
			this.lbName = new lib.ui.control.UILabel();
			// 
			// uiLabel4
			// 
			this.uiLabel4.Name = "uiLabel4";
			this.uiLabel4.Text = "默认char字";
			// 
			// lblTranType
			// 
			this.lblTranType.Name = "lblTranType";
			this.lblTranType.Text = "主系统参数";
			// 
			// txtNumeric
			// 
			this.txtNumeric.DataColumn = "numeric";
			this.txtNumeric.DropDownForm = null;
			this.txtNumeric.IntegerPart = 9;
			this.txtNumeric.Location = new System.Drawing.Point(153, 224);
			this.txtNumeric.Name = "txtNumeric";
			this.txtNumeric.Size = new System.Drawing.Size(125, 23);
			this.txtNumeric.TabIndex = 2;
			this.txtNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtChar
			// 
			this.txtChar.DataColumn = "char";
			this.txtChar.DropDownForm = null;
			this.txtChar.Location = new System.Drawing.Point(153, 248);
			this.txtChar.MaxLength = 40;
			this.txtChar.Name = "txtChar";
			this.txtChar.Size = new System.Drawing.Size(125, 23);
			this.txtChar.TabIndex = 3;
			// 
			// txtParamType
			// 
			this.txtParamType.DataColumn = "param_type";
			this.txtParamType.DropDownForm = null;
			this.txtParamType.Location = new System.Drawing.Point(153, 8);
			this.txtParamType.MaxLength = 4;
			this.txtParamType.Name = "txtParamType";
			this.txtParamType.Size = new System.Drawing.Size(65, 23);
			this.txtParamType.TabIndex = 4;
			// 
			// uiLabel1
			// 
			this.uiLabel1.Name = "uiLabel1";
			this.uiLabel1.Text = "参数类别";
			// 
			// txtParamCode
			// 
			this.txtParamCode.DataColumn = "param_code";
			this.txtParamCode.DropDownForm = null;
			this.txtParamCode.Location = new System.Drawing.Point(153, 32);
			this.txtParamCode.MaxLength = 40;
			this.txtParamCode.Name = "txtParamCode";
			this.txtParamCode.Size = new System.Drawing.Size(225, 23);
			this.txtParamCode.TabIndex = 5;
			// 
			// uiLabel2
			// 
			this.uiLabel2.Name = "uiLabel2";
			this.uiLabel2.Text = "参数代码";
			// 
			// txtCharDefault
			// 
			this.txtCharDefault.DataColumn = "char_default";
			this.txtCharDefault.DropDownForm = null;
			this.txtCharDefault.Location = new System.Drawing.Point(153, 200);
			this.txtCharDefault.MaxLength = 40;
			this.txtCharDefault.Name = "txtCharDefault";
			this.txtCharDefault.Size = new System.Drawing.Size(125, 23);
			this.txtCharDefault.TabIndex = 0;
			// 
			// txtNumericDefault
			// 
			this.txtNumericDefault.DataColumn = "numeric_default";
			this.txtNumericDefault.DropDownForm = null;
			this.txtNumericDefault.IntegerPart = 9;
			this.txtNumericDefault.Location = new System.Drawing.Point(153, 176);
			this.txtNumericDefault.Name = "txtNumericDefault";
			this.txtNumericDefault.Size = new System.Drawing.Size(125, 23);
			this.txtNumericDefault.TabIndex = 1;
			this.txtNumericDefault.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblNumericDefault
			// 
			this.lblNumericDefault.Location = new System.Drawing.Point(56, 176);
			this.lblNumericDefault.Name = "lblNumericDefault";
			this.lblNumericDefault.Size = new System.Drawing.Size(92, 23);
			this.lblNumericDefault.Text = "默认int(8B)";
			this.lblNumericDefault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCharDefault
			// 
			this.lblCharDefault.Location = new System.Drawing.Point(56, 200);
			this.lblCharDefault.Name = "lblCharDefault";
			this.lblCharDefault.Size = new System.Drawing.Size(92, 23);
			this.lblCharDefault.Text = "默认char(40B)";
			this.lblCharDefault.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtName
			// 
			this.txtName.DataColumn = "name";
			this.txtName.DropDownForm = null;
			this.txtName.Location = new System.Drawing.Point(153, 56);
			this.txtName.MaxLength = 20;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(225, 23);
			this.txtName.TabIndex = 6;
			// 
			// lbName
			// 
			this.lbName.Name = "lbName";
			this.lbName.Text = "说明";
			// 
			// UIViewSystemStaticParamDetailInput
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(384, 273);
			this.ControlBox = true;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
										  this.txtName,
										  this.lbName,
										  this.txtCharDefault,
										  this.txtNumericDefault,
										  this.lblNumericDefault,
										  this.lblCharDefault,
										  this.txtParamCode,
										  this.uiLabel2,
										  this.txtParamType,
										  this.uiLabel1,
										  this.txtChar,
										  this.txtNumeric});
			this.Name = "UIViewSystemStaticParamDetailInput";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统参数管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.BeforeOK += new System.EventHandler(this.UIViewSystemStaticParamDetailInput_BeforeOK);
			this.DataRowChanged += new System.EventHandler(this.UIViewSystemStaticParamDetailInput_DataRowChanged);
			this.ProtectKeyFields += new System.EventHandler(this.UIViewSystemStaticParamDetailInput_ProtectKeyFields);

		}
		#endregion

		private void UIViewSystemStaticParamDetailInput_BeforeOK(object sender, System.EventArgs e)
		{
		
		}

		private void UIViewSystemStaticParamDetailInput_DataRowChanged(object sender, System.EventArgs e)
		{
			// Only in Query state is the code made read-only, and nothing in this class clears the
			// flag again.
			if( this.FunctionState == appcore.FunctionState.Query )
				txtParamCode.ReadOnly = true;
		}

		private void UIViewSystemStaticParamDetailInput_ProtectKeyFields(object sender, System.EventArgs e)
		{
			// Disables only the code box; the type box stays enabled unless initializeUI locked
			// it.
			txtParamCode.Enabled = 
				false;
		}
	}
}
