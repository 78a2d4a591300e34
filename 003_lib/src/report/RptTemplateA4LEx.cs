/*
 * Section report that implements UIReportTemplate. Its fields match RptTemplateA4L: a page header
 * with five labels, a detail and a page footer. The constructor calls InitializeComponent. Both it
 * and initTemplate have empty bodies, so the labels are never created and no ReportParam value
 * reaches them.
 */
using lib.info;
using lib.util;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptTemplateA4LEx.
	/// </summary>
	public class RptTemplateA4LEx : GrapeCity.ActiveReports.SectionReport, UIReportTemplate
	{
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCompany;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblPrintTime;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCriteria;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportId;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;

		public RptTemplateA4LEx()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The ReportParam argument is ignored, so null and non-null values behave the same, and
		/// every label field stays null.
		/// </summary>
		public void initTemplate( ReportParam a_param )
		{}

		public void InitializeComponent()
		{}
	}
}
