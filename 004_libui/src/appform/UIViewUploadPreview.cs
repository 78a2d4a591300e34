/*
 * Declares a preview view with upload and exit buttons, a message label and a grid over tableData
 * in dataSet, plus two string properties naming the upload table and upload system.
 * uploadFromDataTable and processUpload are the public entry points, while retrieveData and the
 * button handlers are private.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace lib.ui.appform
{
    /// <summary>
    /// 文本预览默认界面
    /// </summary>
    public class UIViewUploadPreview :  lib.ui.control.UIView
    {
		private string _tableName;
		private string _uploadSystemId;
		private lib.ui.control.UIButton btnUpload;
		private lib.ui.control.UIButton btnExit;
		private lib.ui.control.UILabel lblMessage;
		protected lib.ui.control.UIGrid gridData;
		protected System.Data.DataSet  dataSet;
		protected System.Data.DataTable tableData;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UIViewUploadPreview()
		{
		}
		/// <summary>
		/// DefaultValue only tells the designer which value to leave unserialized; it does not
		/// assign the field, which starts as null because it is an uninitialized string.
		/// </summary>
		[DefaultValue(null)]
		public string uploadTableName
		{
			set { _tableName = value; }
			get { return _tableName; }
		}
		[DefaultValue(null)]
		public string uploadSystemId
		{
			set { _uploadSystemId = value; }
			get { return _uploadSystemId; }
		}
		/// <summary>
        /// 从数据表里取数据老预览
        /// </summary>
        /// <param name="a_table"></param>
        /// <param name="a_param"></param>
        public void uploadFromDataTable(DataTable a_table, String a_param)
        {
        }
        /// <summary>
        /// 处理预览
        /// </summary>
        /// <param name="a_param"></param>
        public void processUpload(String a_param)
        {
        }
		private void retrieveData()
		{
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
		}

		private void btnUpload_Click(object sender, System.EventArgs e)
		{
		}
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
			// The designer container is released only when disposing is true and it was created,
			// and it goes before base.Dispose so child components are freed while the view is
			// still alive.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
	}
}
