/*
 * Section report with a page header, detail and page footer, whose text box and label fields are
 * declared after the constructor. It also holds a per-instance lastUser string. The constructor
 * calls InitializeComponent. That method, the ReportStart handler and Detail_Format have empty
 * bodies, so every control field stays null and lastUser keeps its initial value.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptUserAccessRightsListing.
	/// </summary>
	public class RptUserAccessRightsListing : GrapeCity.ActiveReports.SectionReport
	{
        /// <summary>
        /// This is an instance field, so each report object has its own copy, and two reports never
        /// share it.
        /// </summary>
        private string lastUser="";
		public RptUserAccessRightsListing()
		{
			// InitializeComponent has an empty body, so the section and control fields declared
			// below are still null once this runs.
			InitializeComponent();
		}

        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label1;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label14;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUser;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtName;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPage;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotalPage;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label12;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtFunc;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label13;

        #region ActiveReport Designer generated code
        public void InitializeComponent()
		{}

		/// <summary>
		/// The body is empty, so lastUser is neither read nor changed while detail rows are
		/// formatted.
		/// </summary>
		private void Detail_Format(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The body is empty, so starting the report does not reset lastUser or set any field.
		/// </summary>
		private void RptUserAccessRightsListing_ReportStart(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
