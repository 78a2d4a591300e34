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
    }
}
