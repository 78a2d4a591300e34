/*
 * Section report that implements UIReportTemplate and declares a page header with five labels, a
 * detail and a page footer. The constructor calls InitializeComponent. Both it and initTemplate
 * have empty bodies, so the labels are never created or filled.
 */
using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptTemplateA4L.
	/// </summary>
	public class RptTemplateA4L : GrapeCity.ActiveReports.SectionReport, UIReportTemplate
	{
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCompany;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblPrintTime;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCriteria;
        /// <summary>
        /// Detail is declared between the label fields. Nothing in the shown code ties any label to
        /// a specific section.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportId;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        public RptTemplateA4L()
		{
			InitializeComponent();
		}
		
        /// <summary>
        /// This is where UIReportTemplate callers pass in their ReportParam. The body is empty, so
        /// the parameter is not read and no label text is set.
        /// </summary>
        public void initTemplate(ReportParam a_param)
        {}

        public void InitializeComponent()
        {}
    }
}
