/*
 * Section report that has a report header and report footer as well as the page header, detail and
 * page footer, each followed by labels, text boxes and lines. The constructor calls
 * InitializeComponent. That method and Detail_Format have empty bodies, and no ReportStart handler
 * exists here, so every section and control field stays null and rows get no per-row formatting.
 */
using System;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	/// <summary>
	/// Summary description for RptUserActivationHistory.
	/// </summary>
	public class RptUserActivationHistory : GrapeCity.ActiveReports.SectionReport
	{
		public RptUserActivationHistory()
		{
			// InitializeComponent has an empty body, so this call assigns none of the fields
			// declared below, and each of them reads as null after construction.
			InitializeComponent();
		}

		#region ActiveReport Designer generated code
        /// <summary>
        /// The field list runs from ReportHeader through TextBox4, in this order: report header,
        /// page header, detail, page footer, then report footer. The controls that follow each
        /// section field belong to it only by their place in the declaration order.
        /// </summary>
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label2;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label4;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label6;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox timeUpdated;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUser;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemark;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAction;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox2;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox3;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label12;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label13;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		/// <summary>
		/// The report footer's fields run to the end of the list. No shown code places them in that
		/// section or gives them values.
		/// </summary>
		private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label14;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox5;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label1;
		private GrapeCity.ActiveReports.SectionReportModel.Label Label7;
		private GrapeCity.ActiveReports.SectionReportModel.Label label3;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox6;
		private GrapeCity.ActiveReports.SectionReportModel.Label label5;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox4;

		#endregion

		#region ActiveReport Designer generated code



		public void InitializeComponent()
		{}

		/// <summary>
		/// The body is empty, so detail text boxes such as txtAction and txtRemark get no per-row
		/// changes from this class.
		/// </summary>
		private void Detail_Format(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
