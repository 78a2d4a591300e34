/*
 * An ActiveReports section report that declares report and page headers and footers, a detail
 * section and their controls, among them lbUserNumber and tbUserNumber. It also holds an int
 * userCount that starts at zero. The constructor calls InitializeComponent.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptUserListing : SectionReport
    {
        /// <summary>
        /// Set to zero only when the object is constructed, not at the start of each run.
        /// </summary>
        int userCount=0;

        public RptUserListing()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
        private PageHeader PageHeader;
        private Label Label1;
        private Line Line1;
        private Label Label14;
        private Detail Detail;
        private TextBox TextBox1;
        private TextBox TextBox2;
        private TextBox user_code1;
        private PageFooter PageFooter;
        private TextBox txtPage;
        private TextBox txtTotalPage;
        private Label Label12;
        private ReportHeader reportHeader1;
        private ReportFooter reportFooter1;
        private Label lbUserNumber;
        private TextBox tbUserNumber;
        private Line line2;
        private Label Label13;

        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// reportFooter1_Format, Detail_Format and the ReportStart method use ActiveReports handler
        /// signatures. ActiveReports raises a section's Format event before it renders each
        /// instance of that section.
        /// </summary>
        private void reportFooter1_Format(object sender, EventArgs e)
        {
        }

        private void Detail_Format(object sender, EventArgs e)
        {
        }

        private void RptUserListing_ReportStart(object sender, EventArgs e)
        {
        }
    }
}
