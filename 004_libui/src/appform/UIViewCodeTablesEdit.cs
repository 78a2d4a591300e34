/*
 * Declares a control form view with a code grid, two data tables with six data column fields
 * between them, key, description and four value column styles, a text box and a label. A private
 * init method is kept apart from the designer-generated InitializeComponent. Two private handlers
 * take the data-set control's open-before and save-before event arguments.
 */
namespace lib.ui.appform
{
	/// <summary>
	/// 通用的对数据库中功能类型对象进行修改的View
	/// </summary>
	public class UIViewCodeTablesEdit : UIControlFormView
	{
		private lib.ui.control.UIGrid gridData;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.ComponentModel.IContainer components;
		private System.Data.DataTable tableCode;
		private lib.ui.control.UIGridColumnStyle gsKey;
		private lib.ui.control.UIGridColumnStyle gsDesc;
		private System.Data.DataTable tableMaster;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private lib.ui.control.UITextBox uiTextBox1;
		private lib.ui.control.UIGridColumnStyle gsValue1;
		private lib.ui.control.UIGridColumnStyle gsValue2;
		private lib.ui.control.UIGridColumnStyle gsValue3;
		private lib.ui.control.UIGridColumnStyle gsValue4;
		private lib.ui.control.UILabel uiLabel1;
		public UIViewCodeTablesEdit()
		{
		}

		/// <summary>
		/// Private and parameterless, so only members of this class can call it.
		/// </summary>
		private void init()
		{
		}
		protected override void Dispose( bool disposing )
		{
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
        }
		#endregion

		private void DataSetControl_DataSetOpenBefore(object sender, UIDataSetControlDataSetCancelEventArgs e)
		{
		}

		private void DataSetControl_DataSetSaveBefore(object sender, UIDataSetControlDataSetCancelEventArgs e)
		{      
        }
    }
}
