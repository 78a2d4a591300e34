using System;

namespace lib.info
{
    /// <summary>
    /// A report to run: its class, its name and the page it is shown on.
    /// </summary>
    [Serializable]
    public class ReportParam
    {
        public string reportClass;
        public string reportName;
        public string reportPageUrl;
        /// <summary>
        /// The SQL key of the report's rows, the name of its parameters, and its report class.
        /// </summary>
        public string m_report_sql;
        public string m_report_param;
        public string m_report_name;

        public string getReportClass()
        {
            return reportClass;
        }

        public string getReportName()
        {
            return reportName;
        }
    }
}
