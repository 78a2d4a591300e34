using GrapeCity.ActiveReports;

namespace lib.info
{
    /// <summary>
    /// A report to run: the section report of its class, or, for a report without a static
    /// layout, a report laid out from its data.
    /// </summary>
    public class UIActiveReport
    {
        private SectionReport report;
        private SectionReport dataDefBasedReport = new SectionReport();

        public void setReport(SectionReport a_report)
        {
            report = a_report;
        }

        public SectionReport getReport()
        {
            return report;
        }

        public SectionReport getDataDefBasedReport()
        {
            return dataDefBasedReport;
        }

        /// <summary>
        /// The report of the parameters run on the rows of its SQL key.
        /// </summary>
        public ReportData getReportData(ReportParam a_param)
        {
            return (ReportData)new lib.ui.ProcessParameter().fetch(a_param.m_report_sql, typeof(ReportData), a_param);
        }

        public static GrapeCity.ActiveReports.Document.SectionDocument getDocument(ReportParam a_param)
        {
            return getDocument(a_param, ClientInfo.CurrentDBEngine.retrieveTable(a_param.m_report_sql, new lib.data.ParameterRow()));
        }

        /// <summary>
        /// Runs the report class m_report_name on the rows.
        /// </summary>
        public static GrapeCity.ActiveReports.Document.SectionDocument getDocument(ReportParam a_param, System.Data.DataTable a_rows)
        {
            SectionReport _report = (SectionReport)lib.util.TypeHelper.CreateInstance(a_param.m_report_name, new object[0]);
            _report.DataSource = a_rows;
            _report.Run();
            return _report.Document;
        }
    }
}
