/*
 * An ActiveReports section report that declares its header, footer and detail sections and their
 * controls, including text boxes for an IP location and an IP location warning. It also keeps a
 * _showIpLocation flag that starts false. Detail_Format hides both IP location boxes, and the
 * constructor calls InitializeComponent.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

namespace lib.report
{
    public class RptUserLoginHistory : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// Starts false and is private, so only code in this class can change it.
        /// </summary>
        private bool _showIpLocation = false;
        private ReportHeader ReportHeader;
        private PageHeader PageHeader;
        private Label Label2;
        private Label Label4;
        private Label Label6;
        private Label Label5;
        private Line Line1;
        private Label Label1;
        private Label Label7;
        private Label Label15;
        private Detail Detail;
        private TextBox timeUpdated;
        private TextBox txtUser;
        private TextBox create_time3;
        private TextBox txtRemark;
        private TextBox TextBox1;
        private TextBox txtAction;
        private TextBox txtActionBy;
        private PageFooter PageFooter;
        private TextBox TextBox2;
        private TextBox TextBox3;
        private Label Label12;
        private Label Label13;
        private ReportFooter ReportFooter;
        private Line Line2;
        private Label Label14;
        private Label label3;
        private TextBox txtAuthMode;
        private TextBox txtIpLocation;
        private TextBox txtIpLocationWarning;
        private TextBox TextBox4;
        public RptUserLoginHistory()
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


        /// <summary>
        /// Hides both boxes on every call. If this handles the Detail section's Format event, which
        /// fires once per detail record, each record starts with them hidden, and any code that
        /// shows them must run after this for that record. Both fields must be assigned first, or
        /// the property writes throw.
        /// </summary>
        private void Detail_Format(object sender, EventArgs e)
        {
            // Reset visibility of ipLocation-related controls
            this.txtIpLocation.Visible = false;
            this.txtIpLocationWarning.Visible = false;
        }

        private void RptUserLoginHistory_ReportStart(object sender, EventArgs e)
        {
        }
    }
}
