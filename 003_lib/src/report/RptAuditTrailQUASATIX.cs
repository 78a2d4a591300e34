/*
 * Section report with the same field set as RptAuditTrail: a page header, group header, detail,
 * group footer and page footer, each with labels and text boxes. Here the fields are placed in a
 * Variable region ahead of the constructor. The constructor calls InitializeComponent. That method
 * and the three private handlers have empty bodies, so after construction every section and
 * control field is still null and no row or group formatting takes place.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
    /// <summary>
    /// Summary description for RptAuditTrailQUASATIX.
    /// </summary>
    public class RptAuditTrailQUASATIX : GrapeCity.ActiveReports.SectionReport
    {
        #region Variable



        /// <summary>
        /// The fields after each section field, up to the next section field, are that section's
        /// controls only by the order they are declared in. The shown code places none of them in a
        /// section.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label2;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label3;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label4;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label5;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label6;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label8;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox control_key_value3;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox control_key_value1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox table_id1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox table_id3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOldValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtNewValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox control_key_value4;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPage;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotalPage;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label12;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblapprove_user;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtapprove_user;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtapprove_time;
        private GrapeCity.ActiveReports.SectionReportModel.Label Label13;



        #endregion

        public RptAuditTrailQUASATIX()
        {
            // InitializeComponent has an empty body, so this call leaves all the fields above
            // null. Assigning Text or Visible on any of them right after construction will throw.
            InitializeComponent();
        }

        #region ActiveReport Events
        /// <summary>
        /// The name matches the handler in RptAuditTrail, but because it is private, each class has
        /// its own separate copy. The body is empty.
        /// </summary>
        private void RptAuditTrail_ReportStart(object sender, EventArgs eArgs)
        {
        }
        #endregion

        #region ActiveReport Designer generated code



        public void InitializeComponent()
        { }

        /// <summary>
        /// The body is empty, so detail rows are laid out without any per-row changes from this
        /// class.
        /// </summary>
        private void Detail_Format(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Group headers get no per-group changes here, because the body is empty.
        /// </summary>
        private void GroupHeader1_Format(object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
