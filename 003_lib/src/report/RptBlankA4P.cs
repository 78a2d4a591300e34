/*
 * Section report that declares a detail, page header and page footer section and does not
 * implement UIReportTemplate. The constructor calls the private InitializeComponent, which has an
 * empty body, so every section field stays null.
 */
using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptBlankA4P.
	/// </summary>
	public class RptBlankA4P : GrapeCity.ActiveReports.SectionReport
	{
		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        public RptBlankA4P()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{}
	}
}
