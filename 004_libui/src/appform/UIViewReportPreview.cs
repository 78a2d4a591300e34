/*
 * Hosts a GrapeCity ActiveReports Viewer inside a UIFunctionFormView panel for previewing reports,
 * together with toolbar buttons and a save dialog filtered to CSV files. The constructor builds
 * the designer controls and then calls init to configure the viewer. Static and instance members
 * declare the ways a report can be shown, printed, fetched as ReportData and exported from a
 * ReportParam, a file name, raw bytes or a SQL key with parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Export.Excel.Section;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Export.Html.Section;
using GrapeCity.ActiveReports.Export.Word.Section;
using GrapeCity.ActiveReports.Export.Xml.Section;
using GrapeCity.ActiveReports.Export.Image.Section;
using GrapeCity.ActiveReports.Viewer.Win;
using lib.ui.form;

namespace lib.ui.appform 
{
	#region UIViewReportPreview
	public class UIViewReportPreview : UIFunctionFormView
    {
        /// <summary>
        /// Protected so derived preview panels can reach it.
        /// </summary>
        protected System.Collections.IList exportFileFormats;

        /// <summary>
        /// Public so callers can use the viewer directly; it sits at (0,22) with size 750x424
        /// inside the 750x446 panel, leaving a 22-pixel strip at the top.
        /// </summary>
        public GrapeCity.ActiveReports.Viewer.Win.Viewer viewer;

        private SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripButton excelBtn;
        /// <summary>
        /// Set to -1 in InitializeComponent, before any button is placed.
        /// </summary>
        private int excelBtnIndex;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.ToolStripButton saveBtn;

        public UIViewReportPreview() {
		
			InitializeComponent();

			// Must follow InitializeComponent, because init dereferences viewer, which is created
			// there; reversing the order would throw NullReferenceException.
			init();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
                    // Nulling the field after disposal makes a second Dispose(true) call skip the
                    // container.
                    components = null;
                }
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.excelBtnIndex = -1;
            this.viewer = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.saveBtn = new System.Windows.Forms.ToolStripButton();
            this.viewer.SuspendLayout();
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.DarkGray;
            this.viewer.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.viewer.Location = new System.Drawing.Point(0, 22);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(750, 424);
            this.viewer.TabIndex = 2;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = null;
            this.saveFileDialog.Filter = "csv file (*.csv)|*.csv";
            // 
            // saveButton
            // 
            this.saveButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(42, 35);
            this.saveButton.Text = "CSV";
            // 
            // saveBtn
            // 
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(36, 36);
            // 
            // UIViewReportPreview
            // 
            this.Controls.Add(this.viewer);
            this.Name = "UIViewReportPreview";
            this.Size = new System.Drawing.Size(750, 446);
            this.Load += new System.EventHandler(this.UIViewReportPreview_Load);
            this.viewer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#region Function
		[ModuleAuth(ModuleAuth.Code.NONE)]
		private void init() {

            // Applied once per instance, right after the viewer is constructed.
            viewer.SwitchToPageNoInput = true;
        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private static void debugOut(object a_msg, params object[] a_param)
        {
            
        }

        #region Dispatcher
        /// <summary>
        /// The showReport overloads below accept a ReportParam, a UIActiveReport, a file name,
        /// ReportData or raw bytes; the byte[] forms are private, take the target panel, and one
        /// adds a full-screen flag.
        /// </summary>
        [ModuleAuth(ModuleAuth.Code.NONE)]
		public static void printReport(ReportParam a_param)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static void showReport(UIActiveReport a_report)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static void showReport(string a_file_name)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private static void showReport(UIViewReportPreview a_panel, byte[] a_report)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private static void showReport(UIViewReportPreview a_panel, byte[] a_report, bool a_full_screen)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static void showReport(ReportData a_data)
		{

		}

		[ModuleAuth(ModuleAuth.Code.NONE)]
        public static void showReport(ReportParam a_report_param)
		{

		}

        /// <summary>
        /// ReportData can be requested either from a ReportParam alone or from a SQL key with a
        /// ParameterRow plus the ReportParam.
        /// </summary>
        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static ReportData getReportData(ReportParam a_report_param)
        {
            return null;
        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static ReportData getReportData(string a_sqlkey, lib.data.ParameterRow a_param, ReportParam a_report_param)
        {
            return null;
        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public void retrieveReport(byte[] a_data)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public void retrieveReport(ReportParam a_report_param)
        {
            
        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        public void retrieveReport(string a_sqlkey, lib.data.ParameterRow a_param, ReportParam a_report_param)
        {

        }
        #endregion

        #region Export report
        /// <summary>
        /// The public form takes a ReportParam, a target file path and a format string; the private
        /// overload takes a SectionDocument that has already been generated.
        /// </summary>
        [ModuleAuth(ModuleAuth.Code.NONE)]
        public static void exportReport(ReportParam a_param, string a_file, string a_export_format)
        {

        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private static void exportReport(GrapeCity.ActiveReports.Document.SectionDocument a_doc, string a_file, string a_export_format)
        {
        }

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private void exportReport()
        {
        }

        /// <summary>
        /// Carries ModuleAuth ENTER, unlike most members here, which use NONE.
        /// </summary>
        [ModuleAuth(ModuleAuth.Code.ENTER)]
        private DataTable exportCSVHRIFB(DataTable l_orig_table)
        {
            return null;
        }

        [ModuleAuth(ModuleAuth.Code.ENTER)]
        private void exportExcelHTAI()
        {
        }
        #endregion
        #endregion

        #region Event

        [ModuleAuth(ModuleAuth.Code.NONE)]
        private void UIViewReportPreview_Load(object sender, System.EventArgs e)
        {

        }

        [ModuleAuth(ModuleAuth.Code.ENTER)]
        void viewer_ToolClick(object sender, EventArgs e)
        {
        }
        #endregion
    }
	#endregion ~UIViewReportPreview

}
