/*
 * Section report that implements UIReportTemplate. Its field set matches RptTemplateA4L: a page
 * header with five labels, a detail and a page footer. The constructor calls InitializeComponent.
 * That method and initTemplate have empty bodies, so none of the fields is assigned and the
 * ReportParam has no effect.
 */
using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptTemplateA4P.
	/// </summary>
	public class RptTemplateA4P : GrapeCity.ActiveReports.SectionReport, UIReportTemplate
	{
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCompany;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblPrintTime;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCriteria;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportId;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        public RptTemplateA4P()
		{
			InitializeComponent();
		}
		
        /// <summary>
        /// The body is empty, so a caller that passes a ReportParam gets no label text, and the
        /// label fields stay null.
        /// </summary>
        public void initTemplate(ReportParam a_param)
        {}

        public void InitializeComponent()
        {}
    }
}
