/*
 * Declares a form view derived from UIControlFormView that holds two DataTables with their data
 * columns, a grid with two column styles, a tab control, text boxes, buttons and a directory
 * dialog. Construction goes through a private init method, and initializeUI overrides a base-class
 * member. Private handlers cover the form's load, dataset open, clear and save-before points, two
 * numbered buttons and the browse button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using lib.ui.control;
using System.Data;
using System.Data.SqlClient;

namespace lib.ui.appform
{
	/// <summary>
	/// UIViewReportJob ?????????
	/// </summary>
	public class UIViewReportJob: UIControlFormView
	{
		private lib.ui.control.UILabel uiLabel1;
		private lib.ui.control.UILabel uiLabel2;
		private lib.ui.control.UITabControl uiTabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private lib.ui.control.UIButton uiButton2;
		private lib.ui.control.UIButton uiButton1;
		private lib.ui.control.UITextBox txtName;
		private lib.ui.control.UITextBox txtCode;
		/// <summary>
		/// tableMember and tableMaster are the two data tables the view declares; dataColumn2 and
		/// dataColumn3 are declared separately as DataColumn fields.
		/// </summary>
		private System.Data.DataTable tableMember;
		private System.ComponentModel.IContainer components;
		private lib.ui.control.UIGrid uiGrid;
		private System.Data.DataTable tableMaster;
		private System.Data.DataColumn dataColumn2;
		private lib.ui.collection.ControlComponent controlComponent1;
		private lib.ui.control.UIGridColumnStyle gsJobItem;
		private lib.ui.control.UIGridColumnStyle gsJobItemDescription;
		private lib.ui.control.UITextBox txtDir;
		private lib.ui.control.UILabel uiLabel3;
		/// <summary>
		/// btnBrowse, dirDialog and txtDir are declared side by side with a uiLabel3 label, and
		/// btnBrowse has its own click handler, btnBrowse_Click.
		/// </summary>
		private lib.ui.control.UIButton btnBrowse;
		private lib.ui.control.UIDirectoryDialog dirDialog;
		private System.Data.DataColumn dataColumn3;

		/// <summary>
		/// ?????????????????????
		/// </summary>
		public UIViewReportJob()
		{
			// The constructor calls init rather than InitializeComponent, so init is the only step
			// run when the view is created.
			init();
		}

		private void init()
		{
		}

		/// <summary>
		/// ????????????
		/// </summary>
		public override void initializeUI()
		{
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
		/// The sender and System.EventArgs signature matches the standard EventHandler delegate
		/// that the Form Load event uses.
		/// </summary>
		private void UIViewReportJob_Load(object sender, System.EventArgs e)
		{
		}

		private void uiControl_DataSetOpenAfter(object sender, UIDataSetControlDataSetEventArgs e)
		{
		}

		private void uiControl_DataSetClearAfter(object sender, UIDataSetControlDataSetEventArgs e)
		{
		}

		private void uiButton1_Click(object sender, System.EventArgs e)
		{
		}

		private void uiButton2_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Takes one message object followed by a params array, so callers may pass any number of
		/// extra arguments, including none.
		/// </summary>
		private void debugOut(object a_msg, params object[] a_param)
		{
		}

		/// <summary>
		/// This is the only handler in the view that takes UIDataSetControlDataSetCancelEventArgs;
		/// the open and clear handlers take UIDataSetControlDataSetEventArgs.
		/// </summary>
		private void uiControl_DataSetSaveBefore(object sender, UIDataSetControlDataSetCancelEventArgs e)
		{
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
