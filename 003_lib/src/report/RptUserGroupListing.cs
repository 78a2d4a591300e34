/*
 * An ActiveReports section report that declares a page header, a detail section and a page footer
 * with their labels, line and text boxes. Its constructor calls InitializeComponent to build them.
 */
using System;
using lib.interfaces;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptUserGroupListing : GrapeCity.ActiveReports.SectionReport
    {
	
        public RptUserGroupListing()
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
        private Label Label3;
        private Detail Detail;
        private TextBox TextBox2;
        private TextBox TextBox1;
        private TextBox TextBox3;
        private TextBox TextBox4;
        private PageFooter PageFooter;
        private TextBox txtPage;
        private TextBox txtTotalPage;
        private Label Label12;
        private TextBox txtDate;
        private Label label2;
        private Label Label13;

        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Has the (object, EventArgs) signature of the ReportStart event, which ActiveReports
        /// raises once when a run begins. Because it is private, it runs only if this class
        /// subscribes it.
        /// </summary>
        private void RptUserGroupListing_ReportStart(object sender, EventArgs e)
        {
        }
    }
}
