/*
 * Declares an ActiveReports SectionReport subclass whose fields hold its report, page and detail
 * sections and their labels, text boxes and lines, including user, action, action-by, time and
 * IP-location text boxes. A private _showIpLocation flag sits beside them. The constructor runs
 * InitializeComponent before the report can be used. The detail format and report start handlers
 * are where per-row and per-run logic attaches.
 */
using System;
using System.ComponentModel;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptBlockedUserLoginHistory : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// Has no initializer, so it is false on each new instance until code in this class sets
        /// it.
        /// </summary>
        private bool _showIpLocation;

        /// <summary>
        /// The constructor does nothing but call InitializeComponent, so the layout is set before
        /// any ReportStart handler runs.
        /// </summary>
        public RptBlockedUserLoginHistory()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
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
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIpLocation;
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
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIpLocationWarning;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox4;

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Runs for each record the detail section formats, after binding and before rendering, so
        /// per-row values of txtIpLocation or txtIpLocationWarning can be adjusted here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Detail_Format(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ReportStart fires once as the run begins, ahead of the first section, so anything every
        /// row depends on has to be in place by the end of this handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RptBlockUserLoginHistory_ReportStart(object sender, EventArgs e)
        {
        }
    }
}
