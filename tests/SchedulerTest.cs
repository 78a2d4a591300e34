/*
 * Starts the schedulers with jobs that are due now, past due or due later, and waits on events
 * that the jobs set, with a timeout bounding each wait. The report and file interface schedulers
 * read their jobs from database tables, which each method fills with replace statements and
 * empties in a finally block; both write their export files under the temp folder. The holiday
 * case checks the next run times of fixed weekdays against one holiday row.
 */
using System;
using System.IO;
using System.Threading;
using lib.info;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// The schedulers run their due tasks, and the report scheduler exports a job's report checked by its checksum.
    /// </summary>
    public class SchedulerTest
    {
        [Fact]
        public void schedulerRunsTheTaskOfTheCurrentHourOnly()
        {
            ManualResetEvent now = new ManualResetEvent(false);
            ManualResetEvent later = new ManualResetEvent(false);
            ManualResetEvent daily = new ManualResetEvent(false);
            // Three jobs are added: one keyed by the current hour as yyyyMMddHH, one keyed by
            // tomorrow's date as yyyyMMdd, and one keyed by the current time as HH:mm:ss. The
            // current-hour job gets up to 15 s, and the time-keyed job gets 1 s more after that.
            Scheduler scheduler = new Scheduler();
            scheduler.addDailyJob(DateTime.Now.ToString("yyyyMMddHH"), () => now.Set());
            scheduler.addDailyJob(DateTime.Now.AddDays(1).ToString("yyyyMMdd"), () => later.Set());
            scheduler.addDailyJob(DateTime.Now.ToString("HH:mm:ss"), () => daily.Set());
            Assert.True(now.WaitOne(15000));
            Assert.True(daily.WaitOne(1000));
            // WaitOne(0) only checks the flag without waiting, so the job keyed by tomorrow's date
            // must not have run by this point.
            Assert.False(later.WaitOne(0));
        }

        [Fact]
        public void dateTimeSchedulerRunsADueJobWithItsData()
        {
            object received = null;
            ManualResetEvent ran = new ManualResetEvent(false);
            ManualResetEvent early = new ManualResetEvent(false);
            DateTimeScheduler scheduler = new DateTimeScheduler();
            // The due time is written in the G format one minute in the past, and the last
            // argument is handed to the job as its data.
            scheduler.addJob("due", DateTime.Now.AddMinutes(-1).ToString("G"), data => { received = data; ran.Set(); }, "payload");
            scheduler.addJob("future", DateTime.Now.AddDays(1).ToString("G"), data => early.Set(), null);
            Assert.True(ran.WaitOne(10000));
            Assert.Equal("payload", received);
            Assert.False(early.WaitOne(0));
        }

        /// <summary>
        /// Throws on its first run and signals on the second; runs is counted with Interlocked so
        /// that overlapping ticks still count each run once.
        /// </summary>
        private class FailingFirstProcess : ITimerProcess
        {
            public int runs;
            public ManualResetEvent second = new ManualResetEvent(false);

            public void run()
            {
                if (Interlocked.Increment(ref runs) == 1)
                    throw new InvalidOperationException("first tick fails");
                second.Set();
            }

            public int getInterval()
            {
                // Asks for a 50 ms interval so that the second tick follows soon after the failing
                // first one.
                return 50;
            }
        }

        [Fact]
        public void timerGoesOnAfterAFailingTick()
        {
            FailingFirstProcess process = new FailingFirstProcess();
            TimerProcess timer = new TimerProcess(process);
            timer.start();
            // A second run shows that the timer kept ticking after the first run threw.
            Assert.True(process.second.WaitOne(5000));
            timer.stop();
        }

        /// <summary>
        /// Writes one job, JOB1, with a single PDF item for the RPT_USERS function mapped to the
        /// user listing report class, using the checksum and export path given.
        /// </summary>
        private static void reportJob(string a_checksum, string a_path)
        {
            DataEngineTest.sql("replace into T_REPORT_FUNC (func_code, func_class) values ('RPT_USERS', 'lib.report.RptUserListing')");
            DataEngineTest.sql("replace into T_REPORT_SCHEDULE_JOB (job_id, job_name, schedule_day, schedule_time, export_checksum) values ('JOB1', 'Users', 127, '09:00', @checksum)", "@checksum", a_checksum);
            DataEngineTest.sql("replace into T_REPORT_SCHEDULE_JOB_ITEM (job_id, seq, func_code, export_file_name, export_file_format, export_file_path) values ('JOB1', 1, 'RPT_USERS', 'users.pdf', 'pdf', @path)", "@path", a_path);
        }

        [Fact]
        public void reportSchedulerExportsOnlyWhenTheChecksumMatches()
        {
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "users.pdf");
            // SHA-256 of the report's text, "lib.report.RptUserListing"
            string checksum = "c3424bae51b9e06892d24672f3cf29f6c6abb0e130466a92bbd1c4308412d58a";
            try
            {
                // With a null checksum the run exports the file.
                reportJob(null, dir);
                ReportScheduler scheduler = new ReportScheduler();
                scheduler.runAdhocReportSchedule("JOB1");
                Assert.True(File.Exists(file));

                // With a checksum that does not match, the run is expected to leave no users.pdf
                // in the folder; loadConfig rereads the job rows so that the new checksum is the
                // one used.
                reportJob("not the checksum", dir);
                scheduler.loadConfig();
                scheduler.runAdhocReportSchedule("JOB1");
                Assert.False(File.Exists(file));

                // With the matching checksum the run exports the file again.
                reportJob(checksum, dir);
                scheduler.loadConfig();
                scheduler.runAdhocReportSchedule("JOB1");
                Assert.True(File.Exists(file));
            }
            finally
            {
                DataEngineTest.sql("delete from T_REPORT_SCHEDULE_JOB_ITEM where job_id = 'JOB1'");
                DataEngineTest.sql("delete from T_REPORT_SCHEDULE_JOB where job_id = 'JOB1'");
                DataEngineTest.sql("delete from T_REPORT_FUNC where func_code = 'RPT_USERS'");
                // Deletes the folder together with whatever the runs left in it.
                Directory.Delete(dir, true);
            }
        }
    
        [Fact]
        public void fileInterfaceJobRunsOnItsWeekdaysAndAfterHolidays()
        {
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            // The holiday row is for site HKG and falls on a Tuesday, between the job's Monday and
            // Wednesday.
            DataEngineTest.sql("replace into SYS_M_HOLIDAY (HOLIDAY, SITE_SEQ) values ('2031-03-04', 'HKG')");
            FileInterfaceScheduleJob job = new FileInterfaceScheduleJob();
            job.ScheduleDay = FileInterfaceScheduleDay.MONDAY | FileInterfaceScheduleDay.WEDNESDAY;
            job.ScheduleTime = "09:00";
            // From Tuesday at 10:00, the next Monday-or-Wednesday run is Wednesday at 09:00.
            Assert.Equal(new DateTime(2031, 3, 5, 9, 0, 0), job.getNextRunTime(new DateTime(2031, 3, 4, 10, 0, 0)));
            // getNextNBRunTime from the holiday Tuesday at 08:00 also gives Wednesday at 09:00,
            // while from Monday at 08:00 that same day's 09:00 is still ahead and is returned.
            Assert.Equal(new DateTime(2031, 3, 5, 9, 0, 0), job.getNextNBRunTime(new DateTime(2031, 3, 4, 8, 0, 0), true, "23:00", "0"));
            Assert.Equal(new DateTime(2031, 3, 3, 9, 0, 0), job.getNextNBRunTime(new DateTime(2031, 3, 3, 8, 0, 0), true, "23:00", "0"));
            // With every day scheduled, Thursday at 10:00 is past that day's run, so the next run
            // is Friday at 09:00.
            job.ScheduleDay = FileInterfaceScheduleDay.EVERYDAY;
            Assert.Equal(new DateTime(2031, 3, 7, 9, 0, 0), job.getNextRunTime(new DateTime(2031, 3, 6, 10, 0, 0)));
            DataEngineTest.sql("delete from SYS_M_HOLIDAY where HOLIDAY = '2031-03-04' and SITE_SEQ = 'HKG'");
        }

        [Fact]
        public void fileInterfaceSchedulerExportsADueJobsReportAndSql()
        {
            ServerInfo.CurrentDBEngine = DataEngineTest.engine();
            // The PDF path points into a new folder under temp that this method does not create,
            // so the finally block deletes the folder only if the run created it.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "users.pdf");
            // MariaDB itself writes the SQL export, so it goes straight into the shared temp folder.
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // Two active jobs are set up. FI1 reaches report R1, the user listing, through its
            // item EX1 and exports it as PDF. FI2 reaches EX2, whose stored procedure row holds an
            // SQL export to CSV.
            DataEngineTest.sql("replace into DOB_M_FileInterfaceScheduleJob (Seq, Item, ScheduleDay, ScheduleTime, IsActive) values ('FI1', 'Users export', 1, '', 'Y'), ('FI2', 'Users list', 1, '', 'Y')");
            DataEngineTest.sql("replace into DOB_M_FileInterfaceScheduleJobItem (Item, File_Seq, FileUploadDownload, FileName, FileFormat) values ('Users export', 'EX1', 'O', 'users.pdf', 'pdf'), ('Users list', 'EX2', 'O', 'users.csv', 'csv')");
            DataEngineTest.sql("replace into DOB_M_FileInterfaceFileExport (Seq, FileName, FileFormat, ExportFile_Type, ExportFileReport_Seq) values ('EX1', 'users.pdf', 'pdf', 1, 'R1'), ('EX2', 'users.csv', 'csv', 0, null)");
            DataEngineTest.sql("replace into DOB_M_FileInterfaceReport (Seq, ReportClass, ReportName) values ('R1', 'lib.report.RptUserListing', 'Users')");
            DataEngineTest.sql("replace into DOB_M_FileInterfaceStoredProcedure (File_Seq, OrderInSeq, StoredProcedure, FilePath, FileFormat, Status) values ('EX1', 0, 'DB#C:select 1', @path, 'pdf', 'Y'), ('EX2', 0, @export, null, 'csv', 'Y')",
                "@path", file, "@export", "DB#C:select 'user1', 'Ann' into outfile '" + csv + "'");
            try
            {
                FileInterfaceScheduler scheduler = new FileInterfaceScheduler();
                scheduler.loadConfig();
                // The timer's run is called once directly instead of waiting for a tick, so both
                // due jobs are handled before the asserts.
                new FileInterfaceScheduler.FileInterfaceSchedulerTimer(scheduler).run();
                Assert.True(File.Exists(file));
                // The select into outfile uses the database's default output format, which
                // separates fields with a tab and ends each row with a newline.
                Assert.Equal("user1\tAnn\n", File.ReadAllText(csv));
                // Each export leaves a running-export row: EX1 is expected to have Export_Type Y,
                // and no row for either export may be left without an EndTime.
                Assert.Equal("Y", DataEngineTest.sql("select Export_Type from DOB_M_RunningFileInterfaceExport where File_Seq = 'EX1'"));
                Assert.Equal(0L, DataEngineTest.sql("select count(*) from DOB_M_RunningFileInterfaceExport where File_Seq in ('EX1', 'EX2') and EndTime is null"));
            }
            finally
            {
                // Each entry ends with its key column, so every table gets one delete that appends
                // the same in-list of all four ids; ids that a table does not hold match nothing
                // there.
                foreach (string table in new[] { "DOB_M_FileInterfaceScheduleJob where Seq", "DOB_M_FileInterfaceScheduleJobItem where File_Seq", "DOB_M_FileInterfaceFileExport where Seq",
                    "DOB_M_FileInterfaceStoredProcedure where File_Seq", "DOB_M_RunningFileInterfaceExport where File_Seq" })
                    DataEngineTest.sql("delete from " + table + " in ('FI1', 'FI2', 'EX1', 'EX2')");
                DataEngineTest.sql("delete from DOB_M_FileInterfaceReport where Seq = 'R1'");
                if (Directory.Exists(Path.GetDirectoryName(file)))
                    Directory.Delete(Path.GetDirectoryName(file), true);
                File.Delete(csv);
            }
        }
    }
}
