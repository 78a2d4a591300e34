using lib.info;
using lib.service;
using lib.ui.control;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Configuration;
using System.Windows.Forms;

using System.Security.Cryptography;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Export.Html;
using GrapeCity.ActiveReports.Export.Html.Section;
using GrapeCity.ActiveReports.Export.Pdf;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Export.Word;
using GrapeCity.ActiveReports.Export.Xml;
using GrapeCity.ActiveReports.Export.Excel;
using GrapeCity.ActiveReports.Export.Excel.Section;
using Word = GrapeCity.ActiveReports.Export.Word.Section;

namespace lib.util
{
    public partial class ReportScheduler : Component
    {
        String siteId;

        private TimerProcess reportScheduleTimer;
        private System.ComponentModel.IContainer components;
        private List<ReportScheduleJob> scheduleJobs;
        private IDictionary functions;

        private DataTable features;


        /// <summary>
        /// Registers with the container so the component is disposed along with it.
        /// </summary>
        public ReportScheduler(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        public ReportScheduler()
        {
            InitializeComponent();
        }

        private void init()
        {
        }

        public void loadConfig()
        {
        }

        public void start()
        {
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        private void debugOut(Object a_msg, params Object[] a_param)
        {
        }

        public void runAdhocReportSchedule(String a_scheduleId)
        {
        }

        private void checkReportSchedule()
        {
        }

        private int runReportSchedule(ReportScheduleJob a_job, DateTime a_time)
        {
            return 0;
        }

        String ComputeSha256Hash(string rawData)
        {
            return null;
        }

        // Execute the report and refresh the checksum if no exportChecksum is provided
        // or compare the exportChecksum with the generated checksum. Only the stdout
        // file will be written if all the checksums are matched.
        private void exportReport(ReportParam a_reportParam, String a_filePath, String a_fileType, string exportCheckSum, ReportScheduleJobItem item)
        {
            if (a_filePath != null)
            {
                // Any previous output is removed first, so when the checksums do not match no file
                // is left at the path.
                if (System.IO.File.Exists(a_filePath))
                {
                    System.IO.File.Delete(a_filePath);
                }
            }

            UIActiveReport rpt = ReportGenerator.createAndInitReport(a_reportParam);

            DataSet _ds = new DataSet();
            SectionReport actReport = null;
            // Static-format reports run on their own layout; other reports use the data-definition
            // report bound to a new, empty DataSet.
            if (ReportGenerator.isStaticFormatReport(a_reportParam.getReportClass()))
            {
                actReport = (SectionReport)rpt.getReport();
            }
            else
            {
                actReport = (SectionReport)rpt.getDataDefBasedReport();
                actReport.DataSource = _ds;
            }

            // The report must be run before its document can be exported.
            actReport.Run();

            PdfExport pdf = new PdfExport();
            // The checksum is taken from the SHA-256 of the report object's ToString() text, not
            // from the exported PDF bytes.
            String generatedCheckSum = ComputeSha256Hash(rpt.getReport().ToString());
            // With no stored checksum the file is always written and the new checksum is logged so
            // it can be recorded.
            if (exportCheckSum == null)
            {
                normalLog("Export Checksum for " + a_reportParam.getReportName() + " is ", generatedCheckSum);
                using (FileStream stdout = new FileStream(a_filePath, FileMode.Create))
                {
                    pdf.Export(rpt.getReport().Document, stdout);
                    stdout.Close();
                }
                normalLog("FFF ", "Collect all report name param: " + item.ReportParam);
            }
            else if (generatedCheckSum == exportCheckSum)
            {
                normalLog("Export Checksum for " + a_reportParam.getReportName() + " matched!", generatedCheckSum);
                using (FileStream stdout = new FileStream(a_filePath, FileMode.Create))
                {
                    pdf.Export(rpt.getReport().Document, stdout);
                    stdout.Close();
                }
                normalLog("26", "Collect all report name param: " + item.ReportParam);
            }
            else
            {
                normalLog("Export Checksum for " + a_reportParam.getReportName()
                    + " " + exportCheckSum + " unmatched!", generatedCheckSum);
            }
        }

        /// <summary>
        /// Adapter that lets the timer process drive the scheduler through ITimerProcess.
        /// </summary>
        public class ReportSchedulerTimer : ITimerProcess
        {
            private ReportScheduler host;

            public ReportSchedulerTimer(ReportScheduler a_host)
            {
                host = a_host;
            }

            public void run()
            {
            }

            public int getInterval()
            {
                return 0;
            }
        }
    }

    public class ReportFunc
    {
        public String funcCode;
        public String funcClass;
        public String initParam;
        public String initParam2;
    }

    /// <summary>
    /// One scheduled job with its timing, mode, time window, expected export checksum and list of
    /// report items.
    /// </summary>
    public class ReportScheduleJob
    {
        public ReportScheduleJob()
        {
        }

        public String ID { get { return null; } set { } }
        public String Name { get { return null; } set { } }
        public int ScheduleDay { get { return 0; } set { } }
        public String ScheduleTime { get { return null; } set { } }
        public DateTime NextRunTime { get { return new DateTime(); } set { } }
        public String Mode { get { return null; } set { } }
        public String StartTime { get { return null; } set { } }
        public String EndTime { get { return null; } set { } }
        /// <summary>
        /// Expected checksum checked by exportReport; when it is null, exportReport writes the file
        /// unchecked.
        /// </summary>
        public String ExportChecksum { get { return null; } set { } }
        public String TimePeriod { get { return null; } set { } }
        public List<ReportScheduleJobItem> JobItems { get { return null; } set { } }

        private String _jobId;
        private String _jobName;
        private int _jobScheduleDay;
        private String _jobScheduleTime;
        private DateTime _nextRunTime;
        private List<ReportScheduleJobItem> _jobItems;
        private String _mode;
        private String _startTime;
        private String _endTime;
        private String _exportChecksum;
        private String _timePeriod;

        /// <summary>
        /// Tells whether the job is due at the given time.
        /// </summary>
        public bool isReadyToRun(DateTime a_time)
        {
            return true;
        }

        public DateTime getNextRunTime(DateTime a_time)
        {
            return new DateTime();
        }

        private bool isRunOnDate(DateTime a_time, int a_scheduleDay)
        {
            return true;
        }
    }

}
