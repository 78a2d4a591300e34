/*
 * Section report whose fields declare a page header, group header, detail, group footer and page
 * footer, each followed by its labels, text boxes and a line. The constructor calls
 * InitializeComponent. That method and all three event handlers have empty bodies, so no section
 * or control is created, nothing is formatted, and every field keeps its default null.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptAuditTrail.
	/// </summary>
	public class RptAuditTrail : GrapeCity.ActiveReports.SectionReport
	{
		public RptAuditTrail()
		{
			// InitializeComponent is the only setup step. Its body is empty, so any code that sets
			// a property on a section or control field of a new instance will throw
			// NullReferenceException.
			InitializeComponent();
		}

		#region ActiveReport Designer generated code



        /// <summary>
        /// Each section field is followed by the control fields declared after it, up to the next
        /// section field. No shown code adds those controls to a section, so this grouping comes
        /// only from the order of the declarations.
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

		#region ActiveReport Events
		/// <summary>
		/// The body is empty, so starting the report changes no field and sets no data source.
		/// </summary>
		private void RptAuditTrail_ReportStart(object sender, EventArgs eArgs) 
		{
		}
		#endregion

		#region ActiveReport Designer generated code



		public void InitializeComponent()
		{}

		/// <summary>
		/// Nothing happens per detail row here. Every text box in the detail group keeps whatever
		/// value the engine or a caller gives it.
		/// </summary>
		private void Detail_Format(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The body is empty, so each group header prints with no per-group changes made by this
		/// class.
		/// </summary>
		private void GroupHeader1_Format(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
