/*
 * Section report that declares only a page header, detail and page footer, and that implements
 * UIReportTemplate. The constructor calls InitializeComponent. Both that method and initTemplate
 * have empty bodies, so the three section fields stay null and the ReportParam is never read.
 */
using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptBlankA4L.
	/// </summary>
	public class RptBlankA4L : GrapeCity.ActiveReports.SectionReport, UIReportTemplate
	{
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        public RptBlankA4L()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The body is empty, so the ReportParam passed in, including null, has no effect on the
		/// report.
		/// </summary>
		public void initTemplate( ReportParam a_param )
		{}

		public void InitializeComponent()
		{}
	}
}
