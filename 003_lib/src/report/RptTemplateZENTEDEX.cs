/*
 * Section report that implements UIReportTemplate and declares a page header, detail, page footer
 * and two labels. The constructor calls InitializeComponent. That method, initTemplate and the two
 * BeforePrint handlers have empty bodies, so no field is assigned and nothing changes before a
 * header or footer prints.
 */
using System;
using lib.info;
using lib.util;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;

namespace lib.report
{
	public class RptTemplateZENTEDEX : GrapeCity.ActiveReports.SectionReport, UIReportTemplate
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblCompany;
        private GrapeCity.ActiveReports.SectionReportModel.Label lblPrintTime;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;

        public RptTemplateZENTEDEX()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The ReportParam is not read, so every call leaves lblCompany and lblPrintTime unset.
        /// </summary>
        public void initTemplate(ReportParam a_param)
        {}

        public void InitializeComponent()
        {}
        /// <summary>
        /// The body is empty, so each page footer prints without changes from this class.
        /// </summary>
        private void PageFooter_BeforePrint(object sender, EventArgs e)
        {}
        /// <summary>
        /// The body is empty, so each page header prints without changes from this class.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, EventArgs e)
        {}
    }
}
