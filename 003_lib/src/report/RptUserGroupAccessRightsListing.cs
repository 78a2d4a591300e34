/*
 * An ActiveReports section report that declares a page header, a detail section and a page footer
 * with their labels, line and text boxes, plus a lastUserGroup string field. The constructor calls
 * InitializeComponent to set up the layout.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptUserGroupAccessRightsListing : SectionReport
    {
        string lastUserGroup;
	
        public RptUserGroupAccessRightsListing()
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
        private TextBox txtCode;
        private TextBox txtName;
        private PageFooter PageFooter;
        private TextBox txtPage;
        private TextBox txtTotalPage;
        private Label Label12;
        private TextBox txtFunc;
        private Label Label13;

        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Detail_Format and the ReportStart method follow the ActiveReports (object, EventArgs)
        /// handler signature. Because they are private, they run only if they are subscribed to the
        /// report's events from inside this class.
        /// </summary>
        private void Detail_Format(object sender, EventArgs e)
        {
        }

        private void RptUserGroupAccessRightsListing_ReportStart(object sender, EventArgs e)
        {
        }
    }
}
