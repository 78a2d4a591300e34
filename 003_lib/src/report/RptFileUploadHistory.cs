/*
 * Declares an ActiveReports SectionReport subclass with fields for its sections and for text boxes
 * such as txtUser, txtAction, txtActionBy, txtRemark, timeUpdated and create_time3, plus a private
 * _showIpLocation flag. The constructor calls InitializeComponent, and two private handlers take
 * the detail section's Format event and the report's ReportStart event.
 */
using System;
using System.ComponentModel;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptFileUploadHistory : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// A bool field, so it is false on construction until assigned.
        /// </summary>
        private bool _showIpLocation;

        /// <summary>
        /// Only InitializeComponent runs here, so each instance starts with the same layout.
        /// </summary>
        public RptFileUploadHistory()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #region ActiveReports Designer generated code
        /// <summary>
        /// Section fields come first, then the labels, lines and text boxes placed in them;
        /// ActiveReports renders each detail control once per record.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label2;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label4;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label6;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label5;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label7;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label15;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox timeUpdated;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUser;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox create_time3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemark;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAction;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtActionBy;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox3;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label12;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label13;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;

        /// <summary>
        /// NoInlining, a runtime attribute, keeps this method in its own frame instead of being
        /// inlined into callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Format on the detail section is raised per record, after field binding and before the
        /// row is rendered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Detail_Format(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ReportStart is raised a single time per run, before any section is processed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RptFileUploadHistory_ReportStart(object sender, EventArgs e)
        {

        }
    }
}
