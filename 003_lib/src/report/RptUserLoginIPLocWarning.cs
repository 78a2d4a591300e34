/*
 * Section report that has a report header, page header, detail, page footer and report footer,
 * each with labels and text boxes, plus a private _showIpLocation flag. The constructor calls
 * InitializeComponent. That method, the ReportStart handler and Detail_Format have empty bodies,
 * so every control field stays null, the flag keeps its default, and no row formatting is applied.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
    /// <summary>
    /// Summary description for RptUserLoginIPLocWarning.
    /// </summary>
    public class RptUserLoginIPLocWarning : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// A bool field defaults to false. No shown code assigns it, so it reads false for every
        /// instance of this report.
        /// </summary>
        private bool _showIpLocation;

        /// <summary>
        /// Each section field is followed by its control fields, up to the next section field. This
        /// is a grouping by declaration order only, because the shown code adds no control to any
        /// section.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label2;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label4;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label6;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label5;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label1;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label7;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label15;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox timeUpdated;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUser;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox create_time3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemark;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAction;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtActionBy;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox3;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label12;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label13;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label14;
        private GrapeCity.ActiveReports.SectionReportModel.Label label3;
        /// <summary>
        /// txtAuthMode, txtIpLocation and txtIpLocationWarning are the last fields declared after
        /// ReportFooter. Nothing shown sets their values or visibility.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAuthMode;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIpLocation;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIpLocationWarning;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox4;


        public RptUserLoginIPLocWarning()
        {
            // InitializeComponent has an empty body, so after construction the section and control
            // fields above are all null. Any use of them before they are assigned will throw
            // NullReferenceException.
            InitializeComponent();
        }

        #region ActiveReport Designer generated code
        public void InitializeComponent()
        { }

        /// <summary>
        /// The body is empty, so _showIpLocation has no effect on how detail rows are laid out.
        /// </summary>
        private void Detail_Format(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// The body is empty, so starting the report neither reads nor sets _showIpLocation, and it
        /// leaves the control fields null.
        /// </summary>
        private void RptUserLoginIPLocWarning_ReportStart(object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
