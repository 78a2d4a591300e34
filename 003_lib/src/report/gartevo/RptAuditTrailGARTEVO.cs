/*
 * An ActiveReports section report whose fields declare a page header, a group header and footer
 * pair, a detail section with old and new value text boxes, and a page footer. The constructor
 * calls InitializeComponent to set up these controls.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report.gartevo
{
    public class RptAuditTrailGARTEVO : GrapeCity.ActiveReports.SectionReport
    {
	
        private void RptAuditTrailGARTEVO_ReportStart(object sender, System.EventArgs eArgs)
        {
        }

        public RptAuditTrailGARTEVO()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region ActiveReports Designer generated code
        private PageHeader PageHeader;
        private Label Label2;
        private Label Label3;
        private Label Label4;
        private Label Label5;
        private Label Label6;
        private Line Line1;
        /// <summary>
        /// In ActiveReports a GroupHeader prints each time its group value changes and a
        /// GroupFooter closes that group, so the detail rows between them form one group.
        /// </summary>
        private GroupHeader GroupHeader1;
        private Label Label1;
        private TextBox TextBox1;
        private TextBox TextBox2;
        private Label Label8;
        private TextBox txtTime;
        private TextBox control_key_value3;
        private Detail Detail;
        private TextBox control_key_value1;
        private TextBox table_id1;
        private TextBox table_id3;
        private TextBox txtOldValue;
        private TextBox txtNewValue;
        private TextBox control_key_value4;
        private GroupFooter GroupFooter1;
        private PageFooter PageFooter;
        private TextBox txtPage;
        private TextBox txtTotalPage;
        private Label Label12;
        private Label lblapprove_user;
        private TextBox txtapprove_user;
        private TextBox txtapprove_time;
        private Label label7;
        private TextBox textBox3;
        private Label Label13;

        public void InitializeComponent()
        {
        }

        #endregion

        /// <summary>
        /// Detail_Format, GroupHeader1_Format and the ReportStart method have the ActiveReports
        /// (object, EventArgs) handler signature. Format handlers run once per printed instance of
        /// their section, and because these are private they run only if subscribed within this
        /// class.
        /// </summary>
        private void Detail_Format(object sender, System.EventArgs e)
        {
        }

        private void GroupHeader1_Format(object sender, System.EventArgs e)
        {
        }

    }
}
