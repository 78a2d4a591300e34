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
