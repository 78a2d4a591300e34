/*
 * Declares a form view derived from UIControlFormView whose fields hold one DataTable, a component
 * container and many labels, numeric text boxes, a text box and check boxes from lib.ui.control.
 * Construction runs InitializeComponent as its only step. Three private handlers take the dataset
 * control's event arguments for the after-open, after-save and before-save points.
 */
using System.Windows.Forms;
using System.ComponentModel;
using lib.ui.control;
using System.Data;
using System.Data.SqlClient;

namespace lib.ui.appform
{
	/// <summary>
	/// UIViewPasswordPolicy ?????????
	/// </summary>
	public class UIViewPasswordPolicy: UIControlFormView
	{
		/// <summary>
		/// This is the only DataTable the view declares; every other field except components is a
		/// control type from lib.ui.control.
		/// </summary>
		private System.Data.DataTable tablePolicy;
		private lib.ui.control.UILabel uiLabel1;
		private lib.ui.control.UILabel uiLabel2;
		private lib.ui.control.UILabel uiLabel3;
		private lib.ui.control.UILabel uiLabel4;
		private lib.ui.control.UILabel uiLabel7;
		/// <summary>
		/// The numeric text boxes and labels here keep numbered names, so a box's purpose cannot be
		/// read from its name, while the check boxes and the alert-period and reset-count controls
		/// carry descriptive prefixes.
		/// </summary>
		private lib.ui.control.UINumericTextBox uiNumericTextBox1;
		private lib.ui.control.UINumericTextBox uiNumericTextBox2;
		private lib.ui.control.UINumericTextBox uiNumericTextBox3;
		private lib.ui.control.UINumericTextBox uiNumericTextBox4;
		private lib.ui.control.UINumericTextBox uiNumericTextBox5;
		private lib.ui.control.UINumericTextBox uiNumericTextBox6;
		private lib.ui.control.UITextBox uiTextBox1;
		private lib.ui.control.UICheckBox cbChangePwd;
		private lib.ui.control.UINumericTextBox uiNumericTextBox7;
		private lib.ui.control.UILabel uiLabel8;
		private lib.ui.control.UICheckBox cbChangePwdOnAlert;
		private lib.ui.control.UINumericTextBox uiNumericTextBox8;
		private lib.ui.control.UILabel uiLabel9;
		private lib.ui.control.UILabel uiLabel5;
		private lib.ui.control.UILabel uiLabel10;
		private lib.ui.control.UICheckBox cbCheckPasswordAlphanumeric;
		private lib.ui.control.UICheckBox cbCheckPasswordSpecialCharMixedCaseAlphanumeric;
		private lib.ui.control.UINumericTextBox uiNumericTextBox9;
		private lib.ui.control.UILabel uiLabel6;
		private lib.ui.control.UILabel uiLabel11;
		private lib.ui.control.UILabel uiLabel12;
		private lib.ui.control.UINumericTextBox uiNumericTextBox10;
		private lib.ui.control.UINumericTextBox uiNumericTextBox11;
		private lib.ui.control.UILabel uiLabel13;
		private lib.ui.control.UINumericTextBox uiNumericTextBox12;
		private lib.ui.control.UILabel uiLabel14;
		private lib.ui.control.UINumericTextBox uiNumericTextBox13;
		private lib.ui.control.UILabel uiLabel15;
		private lib.ui.control.UINumericTextBox uiNumericTextBox14;
		private lib.ui.control.UILabel lbPwdAlertPeriod;
        private lib.ui.control.UINumericTextBox ntbPwdAlertPeriod;
		private lib.ui.control.UILabel lblTwoFactorResetPwdCount;
		private lib.ui.control.UILabel lblResetPwdCount;
		private lib.ui.control.UINumericTextBox txtTwoFactorResetPwdCount;
		private lib.ui.control.UINumericTextBox txtResetPwdCount;
		private lib.ui.control.UILabel uiLabel16;
		private lib.ui.control.UINumericTextBox uiNumericTextBox15;
		private lib.ui.control.UILabel uiLabel17;
		private lib.ui.control.UINumericTextBox uiNumericTextBox16;
		private lib.ui.control.UILabel uiLabel18;
		private lib.ui.control.UINumericTextBox uiNumericTextBox17;
		private lib.ui.control.UILabel uiLabel19;
		private lib.ui.control.UINumericTextBox uiNumericTextBox18;
		/// <summary>
		/// Typed as IContainer, the interface Windows Forms designer code uses to hold components
		/// that belong to the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// ?????????????????????
		/// </summary>
		public UIViewPasswordPolicy()
		{
			//
			// Windows Form ???????????????????????????????????????????????????????????????????????
			//
			InitializeComponent();
		}

		/// <summary>
		/// ????????????????
		/// </summary>
		/// <param name="disposing">?????????????????? true ?????????????????????????????????????????????</param>
		protected override void Dispose( bool disposing )
		{
            
		}

		#region Windows Form ??????????????????
		/// <summary>
		/// ????????????????????????????? - ?????????????????????????????????????????????????????????????
		/// ????????????????????????????????????????????????????????????????????????
		/// </summary>
		private void InitializeComponent()
		{
			
		}
		#endregion

		#region event control
		/// <summary>
		/// Its signature, an object sender plus UIDataSetControlDataSetEventArgs, is the one it
		/// shares with datasetControl_DataSetOpenAfter.
		/// </summary>
		private void datasetControl_DataSetSaveAfter(object sender, UIDataSetControlDataSetEventArgs e)
		{
			
		}

		private void datasetControl_DataSetOpenAfter(object sender, UIDataSetControlDataSetEventArgs e)
		{
			
		}

		/// <summary>
		/// Unlike the two after-handlers, this one takes UIDataSetControlDataSetCancelEventArgs, so
		/// it needs an event that passes that argument type.
		/// </summary>
		private void datasetControl_DataSetSaveBefore(object sender, UIDataSetControlDataSetCancelEventArgs e)
		{
			
		}
		#endregion
	}
}
