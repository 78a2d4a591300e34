/*
 * An ActiveReports section report that declares as fields its report header and footer, page
 * header and footer, a detail section, and the labels, text boxes and lines placed in them. The
 * constructor runs InitializeComponent, the usual place where such controls are built and
 * arranged.
 */
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptUserControl : SectionReport
    {
        private ReportHeader ReportHeader;
        private PageHeader PageHeader;
        private Label Label25;
        private Label Label24;
        private Label Label19;
        private Label Label23;
        private Label Label22;
        private Label lblHeading;
        private Label Label26;
        private Detail Detail;
        private TextBox txt_login_fail_count;
        private TextBox txt_last_failure_time;
        private TextBox txt_user_status;
        private TextBox txt_last_login_time;
        private TextBox txt_usergroup_code;
        private PageFooter PageFooter;
        private TextBox txtTotalPage;
        private Label Label16;
        private TextBox txtPage;
        private Label Label15;
        private Line Line2;
        private TextBox txt_user_code;
        private TextBox txt_name;
        private Line Line1;
        private ReportFooter ReportFooter;
        /// <summary>
        /// The constructor does no other setup, so the report's layout depends entirely on what
        /// InitializeComponent does.
        /// </summary>
        public RptUserControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region ActiveReports Designer generated code

        public void InitializeComponent()
        {
        }

        #endregion

    }
}
