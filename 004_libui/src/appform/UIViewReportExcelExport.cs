/*
 * Subclass of UIViewReport offering a parameterless constructor, one taking a report key, and one
 * taking a report key and a report class name. None chains to another constructor explicitly, so
 * each runs the parameterless UIViewReport constructor first.
 */
using System.Windows.Forms;

namespace lib.ui.appform
{
	/// <summary>
	/// 把reportviewer的内容导出到excel.用户可以在Customize时进行修改
	/// </summary>
	public class UIViewReportExcelExport : UIViewReport
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

        public UIViewReportExcelExport()
		{
        }
		public UIViewReportExcelExport(string a_report_key)
		{
		}
		public UIViewReportExcelExport(string a_report_key, string a_report_cls)
		{
		}
        protected override void Dispose(bool disposing)
		{
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
        }
		#endregion
    }
}
