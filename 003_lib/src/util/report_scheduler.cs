/*
 * Loads report functions and scheduled export jobs from the database and runs a job by exporting
 * each of its items' reports to PDF. loadConfig fills the functions table, keyed by func code, and
 * the scheduleJobs list, each job with its items. runAdhocReportSchedule loads them on first use,
 * finds jobs by ID and calls runReportSchedule, which looks up each item's function and calls
 * exportReport. exportReport builds the report through ReportGenerator, runs it and hashes it with
 * SHA-256. It writes the PDF only when the job has no checksum or the checksum matches.
 */
using lib.data;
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
        /// <summary>
        /// Null until loadConfig runs; runAdhocReportSchedule tests for that null to decide whether
        /// to load.
        /// </summary>
        private List<ReportScheduleJob> scheduleJobs;
        /// <summary>
        /// Hashtable from func_code to ReportFunc, read by runReportSchedule for each job item.
        /// </summary>
        private IDictionary functions;

        private DataTable features;


        /// <summary>
        /// Adding the component to the container ties its disposal to the container's.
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
            // Neither constructor loads configuration; loadConfig runs when called directly or on
            // the first ad hoc run.
            InitializeComponent();
        }

        private void init()
        {
        }

        /// <summary>
        /// Reads the report functions and the schedule jobs with their items (SQL keys
        /// ReportFunction, ReportScheduleJob and ReportScheduleJobItem).
        /// </summary>
        public void loadConfig()
        {
            // Both collections are rebuilt on each call, so a reload replaces what was loaded
            // before instead of merging into it.
            functions = new Hashtable();
            foreach (DataRow r in ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, "ReportFunction", new ParameterRow(), null).Rows)
            {
                ReportFunc func = new ReportFunc();
                // DBNull gives an empty string from ToString, so null text columns arrive as empty
                // strings, not null.
                func.funcCode = r["func_code"].ToString();
                func.funcClass = r["func_class"].ToString();
                func.initParam = r["init_param"].ToString();
                func.initParam2 = r["init_param2"].ToString();
                // A later row with the same func_code replaces the earlier one, since the
                // Hashtable indexer overwrites.
                functions[func.funcCode] = func;
            }
            scheduleJobs = new List<ReportScheduleJob>();
            foreach (DataRow r in ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, "ReportScheduleJob", new ParameterRow(), null).Rows)
            {
                ReportScheduleJob job = new ReportScheduleJob();
                job.ID = r["job_id"].ToString();
                job.Name = r["job_name"].ToString();
                // Convert.ToInt32 throws InvalidCastException for a DBNull schedule_day, which
                // ends the whole load.
                job.ScheduleDay = Convert.ToInt32(r["schedule_day"]);
                job.ScheduleTime = r["schedule_time"].ToString();
                job.Mode = r["mode"].ToString();
                job.StartTime = r["start_time"].ToString();
                job.EndTime = r["end_time"].ToString();
                // Kept as null rather than an empty string because exportReport treats null as
                // having no checksum; an empty string would reach the comparison and never equal a
                // 64-character hash.
                job.ExportChecksum = r.IsNull("export_checksum") ? null : r["export_checksum"].ToString();
                job.TimePeriod = r["time_period"].ToString();
                job.JobItems = new List<ReportScheduleJobItem>();
                ParameterRow param = new ParameterRow();
                // One query per job, filtered on its job_id; items keep the order of the returned
                // rows.
                param.add("job_id", job.ID);
                foreach (DataRow r2 in ServerInfo.CurrentDBEngine.retrieveTable(Util.CO_SYSTEM_SITE, "ReportScheduleJobItem", param, null).Rows)
                {
                    ReportScheduleJobItem item = new ReportScheduleJobItem();
                    item.FuncCode = r2["func_code"].ToString();
                    item.ParamSetting = r2["param_setting"].ToString();
                    item.GroupFilter = r2["group_filter"].ToString();
                    item.ExportFileName = r2["export_file_name"].ToString();
                    item.ExportFileFormat = r2["export_file_format"].ToString();
                    item.ExportFilePath = r2["export_file_path"].ToString();
                    item.SftpFilePath = r2["sftp_file_path"].ToString();
                    job.JobItems.Add(item);
                }
                scheduleJobs.Add(job);
            }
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
            // After the first load, later changes in the database are not seen until loadConfig is
            // called again.
            if (scheduleJobs == null)
                loadConfig();
            foreach (ReportScheduleJob job in scheduleJobs)
            {
                // Ordinal, case-sensitive match: every job with this ID runs with DateTime.Now as
                // its time, and an unknown ID runs nothing.
                if (job.ID == a_scheduleId)
                    runReportSchedule(job, DateTime.Now);
            }
        }

        private void checkReportSchedule()
        {
        }

        /// <summary>
        /// Exports each item's report to its file; returns how many were run.
        /// </summary>
        private int runReportSchedule(ReportScheduleJob a_job, DateTime a_time)
        {
            // count rises only after exportReport returns, so if an export throws, the exception
            // leaves this method and no count is returned.
            int count = 0;
            foreach (ReportScheduleJobItem item in a_job.JobItems)
            {
                // Each item's func code must match a loaded ReportFunction row; a Hashtable lookup
                // of an unknown key yields null, and the next line then throws
                // NullReferenceException.
                ReportFunc func = (ReportFunc)functions[item.FuncCode];
                ReportParam param = new ReportParam();
                param.reportClass = func.funcClass;
                param.reportName = func.funcCode;
                // Path.Combine of D:\out and daily.pdf gives D:\out\daily.pdf. The job-level
                // checksum goes with every item, so each item's report is compared against the
                // same value.
                exportReport(param, Path.Combine(item.ExportFilePath, item.ExportFileName), item.ExportFileFormat, a_job.ExportChecksum, item);
                count++;
            }
            return count;
        }

        /// <summary>
        /// The SHA-256 of the text's UTF-8 bytes, in lower-case hex.
        /// </summary>
        String ComputeSha256Hash(string rawData)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // BitConverter gives dash-separated upper-case pairs; removing the dashes and
                // lower-casing yields 64 hex characters, for example
                // ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad for abc.
                return BitConverter.ToString(sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData))).Replace("-", "").ToLowerInvariant();
            }
        }

        // Execute the report and refresh the checksum if no exportChecksum is provided
        // or compare the exportChecksum with the generated checksum. Only the stdout
        // file will be written if all the checksums are matched.
        private void exportReport(ReportParam a_reportParam, String a_filePath, String a_fileType, string exportCheckSum, ReportScheduleJobItem item)
        {
            // Any earlier file at the path is removed first, so a checksum mismatch leaves no file
            // there rather than an old one.
            if (a_filePath != null)
            {
                if (System.IO.File.Exists(a_filePath))
                {
                    System.IO.File.Delete(a_filePath);
                }
            }

            UIActiveReport rpt = ReportGenerator.createAndInitReport(a_reportParam);

            DataSet _ds = new DataSet();
            SectionReport actReport = null;
            // isStaticFormatReport returns true for every class, so this branch is taken and the
            // empty DataSet is not attached.
            if (ReportGenerator.isStaticFormatReport(a_reportParam.getReportClass()))
            {
                actReport = (SectionReport)rpt.getReport();
            }
            else
            {
                actReport = (SectionReport)rpt.getDataDefBasedReport();
                actReport.DataSource = _ds;
            }

            // The report must run before export so that actReport.Document holds its pages.
            actReport.Run();

            PdfExport pdf = new PdfExport();
            // The hash covers the text from the report object's ToString, not the PDF bytes
            // written below.
            String generatedCheckSum = ComputeSha256Hash(rpt.getReport().ToString());
            if (exportCheckSum == null)
            {
                // No stored checksum: the file is written without a comparison and the generated
                // hash is logged.
                normalLog("Export Checksum for " + a_reportParam.getReportName() + " is ", generatedCheckSum);
                // FileMode.Create makes the file or truncates an existing one.
                using (FileStream stdout = new FileStream(a_filePath, FileMode.Create))
                {
                    pdf.Export(actReport.Document, stdout);
                    stdout.Close();
                }
                normalLog("FFF ", "Collect all report name param: " + item.ParamSetting);
            }
            else if (generatedCheckSum == exportCheckSum)
            {
                // Exact string equality, so a stored checksum must be lower-case hex as
                // ComputeSha256Hash produces it.
                normalLog("Export Checksum for " + a_reportParam.getReportName() + " matched!", generatedCheckSum);
                using (FileStream stdout = new FileStream(a_filePath, FileMode.Create))
                {
                    pdf.Export(actReport.Document, stdout);
                    stdout.Close();
                }
                normalLog("26", "Collect all report name param: " + item.ParamSetting);
            }
            else
            {
                // Mismatch: only a log line is written, no file.
                normalLog("Export Checksum for " + a_reportParam.getReportName()
                    + " " + exportCheckSum + " unmatched!", generatedCheckSum);
            }
        }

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

    /// <summary>
    /// One ReportFunction row: runReportSchedule copies funcClass into reportClass and funcCode
    /// into reportName.
    /// </summary>
    public class ReportFunc
    {
        public String funcCode;
        public String funcClass;
        public String initParam;
        public String initParam2;
    }

    public class ReportScheduleJob
    {
        public ReportScheduleJob()
        {
        }

        public String ID { get { return _jobId; } set { _jobId = value; } }
        public String Name { get { return _jobName; } set { _jobName = value; } }
        public int ScheduleDay { get { return _jobScheduleDay; } set { _jobScheduleDay = value; } }
        public String ScheduleTime { get { return _jobScheduleTime; } set { _jobScheduleTime = value; } }
        /// <summary>
        /// loadConfig does not set NextRunTime, so after a load it holds the default DateTime
        /// value.
        /// </summary>
        public DateTime NextRunTime { get { return _nextRunTime; } set { _nextRunTime = value; } }
        public String Mode { get { return _mode; } set { _mode = value; } }
        public String StartTime { get { return _startTime; } set { _startTime = value; } }
        public String EndTime { get { return _endTime; } set { _endTime = value; } }
        public String ExportChecksum { get { return _exportChecksum; } set { _exportChecksum = value; } }
        public String TimePeriod { get { return _timePeriod; } set { _timePeriod = value; } }
        public List<ReportScheduleJobItem> JobItems { get { return _jobItems; } set { _jobItems = value; } }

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

        public bool isReadyToRun(DateTime a_time)
        {
            return true;
        }

        public DateTime getNextRunTime(DateTime a_time)
        {
            // new DateTime() equals DateTime.MinValue.
            return new DateTime();
        }

        private bool isRunOnDate(DateTime a_time, int a_scheduleDay)
        {
            return true;
        }
    }

}
