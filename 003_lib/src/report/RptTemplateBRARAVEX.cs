/*
 * Declares an ActiveReports SectionReport subclass that also implements lib.info.UIReportTemplate.
 * It holds a page header with company, title, print-time, criteria and report-id labels, a detail
 * section and a page footer.
 */
using System.ComponentModel;
using lib.util;
using lib.info;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptTemplateBRARAVEX : GrapeCity.ActiveReports.SectionReport, lib.info.UIReportTemplate
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCompany;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblPrintTime;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCriteria;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblReportId;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;

        /// <summary>
        /// The constructor calls InitializeComponent but not initTemplate, so initTemplate runs
        /// only when a caller invokes it after construction.
        /// </summary>
        public RptTemplateBRARAVEX()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Public and takes a ReportParam; NoInlining keeps it as a distinct call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void initTemplate(ReportParam a_param)
        {

        }

        #region ActiveReports Designer generated code
        /// <summary>
        /// NoInlining stops this designer-region method from being inlined into the constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
        }

        #endregion
    }
}
