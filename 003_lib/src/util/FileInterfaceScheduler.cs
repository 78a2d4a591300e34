/*
 * Runs scheduled file interface jobs. loadConfig reads active jobs and their items and gives each
 * job a first run time; start creates a TimerProcess that calls checkFileInterfaceSchedule on a
 * 60-second interval while holding a lock on this scheduler. A due job goes to
 * runFileInterfaceSchedule, which sends export items to exportFileInterface and import items
 * through uploadFileInterface and runUploadStoredProc. Those record progress in running tables,
 * call stored procedures through ImportScheduler, move processed files and collect status rows in
 * l_downloadStatus for ImportScheduler.update. Running rows with a start time and no end time make
 * these methods return or skip rather than repeat that work.
 */
using System;
using System.ComponentModel;
using System.Collections;

using lib.util;
using System.Collections.Generic;
using System.Data;

using lib.data;
using System.IO;
using lib.info;


using System.Data.SqlClient;
using lib.mq;
using lib.upload;
using lib.json;
namespace lib.util
{
    public partial class FileInterfaceScheduler : System.ComponentModel.Component
    {
        #region Nested Timer class

        /// <summary>
        /// Adapter for TimerProcess: run takes a lock on the host scheduler before checking, so two
        /// ticks never check jobs at the same time, and getInterval returns 60000 ms.
        /// </summary>
        public class FileInterfaceSchedulerTimer : ITimerProcess
        {
            private FileInterfaceScheduler host = null;
            public FileInterfaceSchedulerTimer(FileInterfaceScheduler a_host)
            {
                host = a_host;
            }

            public void run()
            {
                lock (host)
                {
                    host.checkFileInterfaceSchedule();
                }
            }
            public int getInterval()
            {
                return 60 * 1000;

            }
            
        }
        #endregion
        
        private string _sqlProcess;
        /// <summary>
        /// Insert template for DOB_M_RunningFileInterfaceExport; exportFileInterface assigns it and
        /// formats it with eight values.
        /// </summary>
        private string _sqlExport;
        /// <summary>
        /// Written by getImportParam from the SITE_PROFILE system profile, with ConstantUtil.H as
        /// fallback, and read by the SFTP calls, so it holds whatever the latest getImportParam
        /// call stored.
        /// </summary>
        private string siteId;

        /// <summary>
        /// Created once by start; null means the timer has not been started.
        /// </summary>
        TimerProcess fileInterfaceScheduleTimer = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Jobs that have at least one item, rebuilt from scratch by each loadConfig call and
        /// walked on every timer tick.
        /// </summary>
        private List<FileInterfaceScheduleJob> scheduleJobs = new List<FileInterfaceScheduleJob>();
        private DataTable features = new DataTable();
        private DataTable l_tableSchedule;
        /// <summary>
        /// Status rows gathered during uploads: a Download Failed row for each concatenation fetch
        /// that returns nothing, plus upload results loaded with LoadOption.Upsert;
        /// runUploadStoredProc hands the table to ImportScheduler.update at the end.
        /// </summary>
        private DataTable l_downloadStatus;
        private DataTable l_uploadStatus;
        /// <summary>
        /// Zip entry marker that getZippedFileNames looks for when a path has no exclamation mark.
        /// </summary>
        private const string ZipKeyWord = ".zip@";
        private PostUploadStoredProc _callbackDelegate;
        /// <summary>
        /// Filled by QuataDorFileProcess: the latest send time of interrupted-process notifications
        /// and the earliest creation time of requests whose file has not arrived.
        /// </summary>
        private DataTable NBUploadSchedule;
        private DataTable NBUploadProcess;

        #region Component Designer generated code
        /// <summary>
        /// Required for Windows.Forms Class Composition Designer support
        /// </summary>
        public FileInterfaceScheduler(IContainer container)
        {

            // Registering with the container lets the container dispose this component with the
            // rest; neither constructor starts the timer, so start must still be called.
            container.Add(this);
        }

        public FileInterfaceScheduler()
        {
        }

        private void init()
        {

        }

        public void loadConfig()
        {
            // Clearing first makes each call a full reload, so jobs that are no longer active or
            // have lost all their items drop out.
            scheduleJobs.Clear();
            string q_sql = "select * from DOB_M_FileInterfaceScheduleJob where IsActive = 'Y'";
            DataTable t = QueryDB(q_sql, null, MapTable);
            foreach (DataRow r in t.Rows)
            {
                FileInterfaceScheduleJob job = new FileInterfaceScheduleJob();
                job.ID = r["Seq"].ToString();
                job.Name = r["Item"].ToString();
                // Int32.Parse throws for an empty or non-numeric ScheduleDay, which ends the
                // reload with the list only partly rebuilt.
                job.ScheduleDay = Int32.Parse(r["ScheduleDay"].ToString());
                job.ScheduleTime = r["ScheduleTime"].ToString();

                DateTime now = DateTime.Now;
                // The first run is computed from load time, so a job whose time has already passed
                // today waits for its next selected day.
                job.NextRunTime = job.getNextRunTime(now);

                q_sql = "select * from DOB_M_FileInterfaceScheduleJobItem where Item = {0}";
                // Items are matched by the job's Item name, quoted by StringUtil.toSqlValue, not
                // by its Seq.
                string formatted_sql = String.Format(q_sql, StringUtil.toSqlValue(job.Name));
                DataTable t2 = QueryDB(formatted_sql, null, MapTable);
                foreach (DataRow r2 in t2.Rows)
                {
                    FileInterfaceScheduleJobItem item = new FileInterfaceScheduleJobItem();
                    item.FileUploadDownload = r2["FileUploadDownload"].ToString();
                    item.FileSeq = r2["File_Seq"].ToString();
                    item.FileName = r2["FileName"].ToString();
                    item.FileFormat = r2["FileFormat"].ToString();
                    item.FilePath = r2["FilePath"].ToString();
                    job.JobItems.Add(item);
                }
                if (job.JobItems.Count > 0)
                    scheduleJobs.Add(job);
            }
        }

        public void start()
        {
            // The null check makes repeated start calls create just one timer.
            if (fileInterfaceScheduleTimer == null)
            {
                fileInterfaceScheduleTimer = new TimerProcess(new FileInterfaceSchedulerTimer(this));

                fileInterfaceScheduleTimer.start();
            }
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



        #endregion

        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        private void checkFileInterfaceSchedule()
        {
            debugOut("Checking Events...");
            // One timestamp serves every job in this check, so jobs due in the same tick are
            // compared and rescheduled against the same instant.
            DateTime now = DateTime.Now;
            debugOut("Now: " + now);
            foreach (FileInterfaceScheduleJob job in scheduleJobs)
            {
                debugOut("job.NextRunTime:" + job.NextRunTime + ",now:" + now + ",a:" + Convert.ToDateTime(job.NextRunTime.ToString("G")) + ",b:" + Convert.ToDateTime(now.ToString("G")));

                if (job.isReadyToRun(now))
                {
                    debugOut("Process File Interface Schedule: id-", job.ID, ",name-", job.Name, ",schedule day-", job.ScheduleDay, ",schedule time-", job.ScheduleTime);
                    string retMsg = runFileInterfaceSchedule(job, now);
                    // NextRunTime advances only when the run returns null or an empty string; any
                    // other message leaves the job due, so it runs again on the next tick.
                    if (retMsg == null || retMsg == "") job.NextRunTime = job.getNextRunTime(now);
                    debugOut("Process Finished!");
                }
            }
        }

        private string runFileInterfaceSchedule(FileInterfaceScheduleJob a_job, DateTime a_time)
        {
            foreach (FileInterfaceScheduleJobItem item in a_job.JobItems)
            {
                // Items whose FileUploadDownload equals ConstantUtil.O or ConstantUtil.O2 are
                // exported with the first row of their export parameters; ConstantUtil.I takes the
                // import path below.
                if (item.FileUploadDownload == ConstantUtil.O || item.FileUploadDownload == ConstantUtil.O2)
                    exportFileInterface(a_job.ID, getExportParam(item.FileSeq).Rows[0]);
                if (item.FileUploadDownload == ConstantUtil.I)
                {
                    DataTable t = getImportParam(item.FileSeq);
                    DataRow importParam = t.Rows[0];
                    tableSchedule(importParam, false);
                    if (item.FileFormat == "XML"|| item.FileFormat == "JSON")
                    {
                        // For XML and JSON items, FilePath holds comma-separated arguments for
                        // JsonUtil.convertFTPToDatatable, and its string result is combined with
                        // the import field mapping by setJsonValueWithPos for a_time.
                        string[] params_string = item.FilePath.Split(',');
                        string jsonRoot = JsonUtil.convertFTPToDatatable(params_string);
                        string source_full_path = importParam["SourceDir"].ToString();
                        if (importParam["SourceDir"] != null && !importParam["SourceDir"].Equals(""))
                        {
                            source_full_path += "/" + importParam["FileName"].ToString();
                        }
                        else
                        {
                            source_full_path = lib.CommonConstant.user_path + "/" + importParam["SourceDir"].ToString();
                        }
                        if (source_full_path.Contains("\\"))
                        {
                            source_full_path = source_full_path.Replace("\\", "/");
                        }

                        if (!source_full_path.StartsWith("/") && !source_full_path.Contains(":"))
                        {
                            source_full_path = "/" + source_full_path;
                        }
                        debugOut("File upload full path =" + source_full_path);

                        DataTable t2 = JsonUtil.setJsonValueWithPos(jsonRoot, t, a_time);
                        // Each resulting row is expanded by ImportScheduler.getDefaultField; a
                        // report is exported to that row's FilePath in the item's format, and the
                        // expanded row goes to uploadFileInterface.
                        foreach (DataRow dr in t2.Rows)
                        {

                            DataTable t_temp = ImportScheduler.getDefaultField(dr);
                            DataRow r1 = t_temp.Rows[0];


                            exportReport(getReportParameterBySeq(r1["ExportSeq"].ToString()), r1["FilePath"].ToString(), item.FileFormat);

                            uploadFileInterface(a_job.ID, t_temp.Rows[0]);
                        }
                    }

                    else
                    {
                        // Other formats: getFTPIO is asked for the item's FilePath and site, and
                        // each string it returns is written into FilePath of a default row built
                        // from the import parameters before that row is uploaded.
                        IList<string> ftpsResult = lib.sftp.getFTPIO(item.FilePath,this.siteId,"");
                        if(ftpsResult!=null)
                        {
                            foreach(string s in ftpsResult)
                            {
                                debugOut("process local file: "+s);
                                DataTable t_temp = ImportScheduler.getDefaultField(importParam);
                                DataRow r1 = t_temp.Rows[0];
                                r1["FilePath"] = s;
                                uploadFileInterface(a_job.ID, r1);
                            }
                        }
                        
                    }
                    
                    // One detail log per import item, with the job name and the item's FilePath.
                    logDetail(2,a_job.Name, item.FilePath, tableSchedule(null,false), tableSchedule(null, true));
                    
                }
                return "";
            }
            debugOut("Job completed.");
            return "";
        }

        private void exportFileInterface(string a_job_id, DataRow a_row) //_job_id is seq from DOB_M_FileInterfaceScheduleJob.
        {
            if (a_row == null)
            {
                debugOut("No Data");
                logDetail(a_job_id, "No Record matched that download ID. Seq: " + a_job_id);
                return; //No Record matched that download ID
            }
            // Running rows are those with StartTime set and EndTime still null; the updates
            // further down fill EndTime in.
            string sqlRecordExport = "select * from DOB_M_RunningFileInterfaceExport where StartTime is not null and EndTime is null and Seq = " + StringUtil.toSqlValue(a_row["Seq"].ToString());
            if (QueryDBNoAlias(sqlRecordExport, null, null).Rows.Count > 0)
                return; //Already processing


            string fileName = a_row["FileName"].ToString();
            string format = a_row["FileFormat"].ToString();
            // ExportFile_Type is converted to a 16-bit number and cast to FileInterfaceExportType;
            // Text runs SQL, and every other value takes the report branch.
            FileInterfaceExportType type = (FileInterfaceExportType)Convert.ToInt16(a_row["ExportFile_Type"]);
            ReportParam reportPara = getReportParameterBySeq(a_row["ExportFileReport_Seq"].ToString());
            // Stored procedure rows from getActiveFileInterfaceStoreProcedures for this export's
            // Seq; the Text branch uses them in row order and the report branch by OrderInSeq.
            DataTable call_sp = getActiveFileInterfaceStoreProcedures(a_row["Seq"].ToString());

            #region Logic Comment
            /*
             * ExportFile_Type 
             *  = true
             *  -  Export Line by Line
             *     - check whether the file exists?
             *       - Each line to append
             *  = false
             *  -  Report
             *     - call storeProcedure with combination of parameter
             * 
             */
            #endregion

            _sqlExport = "Insert into DOB_M_RunningFileInterfaceExport (File_Seq, File_Name, File_Format, Export_Type, Export_Param_List, StartTime,Web_User,Web_Site) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}";
            // The template leaves its closing parenthesis off and ");" is appended after
            // formatting. Export_Type is N for Text and Y otherwise, Export_Param_List is the
            // report page URL or the text 'NULL' when there is no report, the user is admin, and
            // Web_Site is SQL null.
            string formatted_sql = String.Format(_sqlExport,
                                    StringUtil.toSqlValue(a_row["Seq"].ToString()),
                                    StringUtil.toSqlValue(fileName),
                                    StringUtil.toSqlValue(format),
                                    type == FileInterfaceExportType.Text ? StringUtil.toSqlValue("N") : StringUtil.toSqlValue("Y"),
                                    reportPara == null ? "'NULL'" : StringUtil.toSqlValue(reportPara.reportPageUrl),
                                    StringUtil.toSqlValue(StringUtil.dateString(DateTime.Now)),
                                    StringUtil.toSqlValue("admin"),
                                    "null"
                                    ) + ");";
            updateDB(formatted_sql);
            if (type == FileInterfaceExportType.Text)
            {
                debugOut("This file is export with SQL. ID: " + a_row["Seq"].ToString());

                // Each StoredProcedure entry runs through updateDB, prefixed with select unless it
                // starts with DB#C:. After the last entry the running row's EndTime is set; after
                // earlier ones the update only touches rows whose TimeDelay is not Y. With three
                // entries, the first two run the limited update and the third the full one.
                for (int i = 0; i < call_sp.Rows.Count; i++)
                {
                    debugOut("Query SQL = " + call_sp.Rows[i]["StoredProcedure"]);

                    formatted_sql = call_sp.Rows[i]["StoredProcedure"].ToString();
                    if (!formatted_sql.StartsWith("DB#C:"))
                        formatted_sql = "select " + call_sp.Rows[i]["StoredProcedure"].ToString();
                    string msg = updateDB(formatted_sql);
                    debugOut(msg);
                    if (i+1 == call_sp.Rows.Count)
                    {
                        //Upload file                     
                        formatted_sql = "Update DOB_M_RunningFileInterfaceExport Set EndTime = "
                                            + StringUtil.toSqlValue(StringUtil.dateString(DateTime.Now))
                                            + "Where File_Seq = "
                                            + StringUtil.toSqlValue(a_row["Seq"].ToString())
                                            + " AND EndTime is null;";
                        debugOut(formatted_sql);
                        updateDB(formatted_sql);
                    }
                    else
                    {
                        formatted_sql = "Update DOB_M_RunningFileInterfaceExport Set EndTime = "
                                            + StringUtil.toSqlValue(StringUtil.dateString(DateTime.Now))
                                            + "Where File_Seq = "
                                            + StringUtil.toSqlValue(a_row["Seq"].ToString())
                                            + " AND EndTime is null and TimeDelay != 'Y';";
                        debugOut(formatted_sql);
                        updateDB(formatted_sql);
                    }

                }
            }
            else //FileInterfaceExportType.Report
            {
                debugOut("This file is export with Report. ID: " + a_row["Seq"].ToString());
                foreach (DataRow r in call_sp.Rows)
                {
                    // Entries without the DB#C: prefix run as exec of the StoredProcedure at row
                    // index OrderInSeq in call_sp, so OrderInSeq must be a zero-based index within
                    // that table. After each call the report is exported to the row's FilePath in
                    // its FileFormat and deleteGeneratedReport is called for that path.
                    formatted_sql = r["StoredProcedure"].ToString();
                    if (!formatted_sql.StartsWith("DB#C:"))
                        formatted_sql = "exec " + call_sp.Rows[int.Parse(r["OrderInSeq"].ToString())]["StoredProcedure"].ToString();
                    debugOut(updateDB(formatted_sql), "A");
                    exportReport(reportPara, r["FilePath"].ToString(), r["FileFormat"].ToString());
                    deleteGeneratedReport(r["FilePath"].ToString());

                    // EndTime is set when OrderInSeq is the last index, for example 2 when there
                    // are three rows.
                    if (int.Parse(r["OrderInSeq"].ToString()) == call_sp.Rows.Count - 1)
                    {
                        //Upload file
                        formatted_sql = "Update DOB_M_RunningFileInterfaceExport Set EndTime = "
                                            + StringUtil.toSqlValue(StringUtil.dateString(DateTime.Now))
                                            + "Where File_Seq = "
                                            + StringUtil.toSqlValue(a_row["Seq"].ToString())
                                            + " AND EndTime is null and TimeDelay != 'Y';";
                        debugOut(formatted_sql);
                        updateDB(formatted_sql);
                    }
                }

            }

            debugOut("---->Exporing DONE -----> ID =" + a_row["Seq"].ToString());

        }

        private void uploadFileInterface(string a_job_id, DataRow a_row)
        {
            if (a_row == null)
            {
                debugOut("Download ID: {0} not found !!!", lib.CommonConstant.DATA_PROCESS_IS_PROCESSING);
                return; //No Record matched that download ID
            }
            // Same running-row check as for exports, here against
            // DOB_M_RunningFileInterfaceUpload.
            string sqlUploadRunning = "select * from DOB_M_RunningFileInterfaceUpload where StartTime is not null and EndTime is null and Seq = " + StringUtil.toSqlValue(a_row["Seq"].ToString());
            if (QueryDBNoAlias(sqlUploadRunning, null, null).Rows.Count > 0)
            {
                debugOut("Download ID: {0} is already processing !!!", lib.CommonConstant.EXPORT_DATA_IS_PROCESSING);
                return; //Already processing
            }

            string fileName = a_row["FileName"].ToString();
            string path = lib.CommonConstant.user_path + ConstantUtil.SLASH + a_row["FilePath"].ToString();
            // ImportFile_Type is converted to a 16-bit number and cast to FileInterfaceImportType;
            // SQLConcatenation builds the file name from configured fields, and any other type
            // fetches by FilePath.
            FileInterfaceImportType type = (FileInterfaceImportType)Convert.ToInt16(a_row["ImportFile_Type"]);
            if (type == FileInterfaceImportType.SQLConcatenation)
            {
                DataTable getConcatString = ImportScheduler.getDefaultField(a_row);
                DataRow r = getConcatString.NewRow();
                // r is a detached copy of the first default row, so field values are read from the
                // untouched copy while the SQLConcatenationField column of Rows[0] is built up.
                r.ItemArray = getConcatString.Rows[0].ItemArray;
                #region SQLConcatenationfield
                string sql = @"SELECT [IK...IV_B].*, REachFileLocationSource FROM
                                (select Distinct SQLConcatenationField from DOB_M_FileInterfaceFileUpload
                                Where FileUpload_Seq = ? Group By SQLConcatenationField
                                 ) A 
                                INNER JOIN (
                                select Distinct SQLConcatenationField, SQLConcatenationOrder, SQLConcatenationFix, SQLConcatenationSeq from DOB_M_FileInterfaceFileUpload
                                Where FileUpload_Seq = ?
                                ) B
                                ON A.SQLConcatenationField = B.SQLConcatenationField
                                LEFT JOIN DOB_M_FileInterfaceRefField C
                                ON A.SQLConcatenationField = C.RefFieldAlias
                                WHERE REachFileLocationSource = ''
                                ORDER BY SQLConcatenationSeq";
                DataTable t_SQLConcatenationfield = QueryDB(sql, null, new string[] { "IK", "IV_B", }, new string[] { a_row["Seq"].ToString(), a_row["Seq"].ToString() });
                // Each configured field is appended with its separator for Ascending order and
                // prepended otherwise; FileLastModifiedTime uses the last write time of the file
                // named by the FileGenerationDate reference. Starting from an empty column, values
                // 01 and X with separators _ and - give 01_X- ascending and -X_01 descending.
                foreach (DataRow r1 in t_SQLConcatenationfield.Rows)
                {
                    if (r1["SQLConcatenationField"].ToString() == "FileLastModifiedTime")
                    {
                        string fileGenerationDateSQL = "SELECT REachFileLocation FROM DOB_M_FileInterfaceRefField WHERE RefFieldAlias = 'FileGenerationDate'";
                        DataTable t_fileGenerationDateSQL = QueryDBNoAlias(fileGenerationDateSQL, null, null);
                        if (t_fileGenerationDateSQL != null && t_fileGenerationDateSQL.Rows.Count > 0)
                        {
                            string fileInfo = getFileInfo(t_fileGenerationDateSQL.Rows[0]["REachFileLocation"].ToString()).LastWriteTime.ToString();
                            if (r1["SQLConcatenationOrder"].ToString().Equals(ImportScheduler.Order.Ascending.ToString()))
                                getConcatString.Rows[0]["SQLConcatenationField"] += fileInfo + r1["SQLConcatenationSeq"];
                            else
                                getConcatString.Rows[0]["SQLConcatenationField"] = r1["SQLConcatenationSeq"] + fileInfo + getConcatString.Rows[0]["SQLConcatenationField"];
                        }
                    }
                    else
                    {
                        if (r1["SQLConcatenationOrder"].ToString().Equals(ImportScheduler.Order.Ascending.ToString()))
                            getConcatString.Rows[0]["SQLConcatenationField"] += r["" + r1["SQLConcatenationField"]].ToString() + r1["SQLConcatenationSeq"];
                        else
                            getConcatString.Rows[0]["SQLConcatenationField"] = r1["SQLConcatenationSeq"] + r["" + r1["SQLConcatenationField"]].ToString() + getConcatString.Rows[0]["SQLConcatenationField"];
                    }
                }
                #endregion

                DataTable mySQLConcatenationfield = QueryDB(@"SELECT * FROM DOB_M_FileInterfaceFileUploadSQLConcatenation WHERE Status = 'Y' ORDER BY ?", null, new string[] { "IK"}, new string[] { "OrderInSeq" });

                foreach (DataRow r1 in getConcatString.Rows)
                {
                    foreach (DataRow r2 in mySQLConcatenationfield.Rows)
                    {
                        // FILLER rows take their fixed text from the FILLER column and lose their
                        // field name. Every row's FixedValue is then extended by the default-row
                        // column named in Select_Function_From_File_Field and by AppendValue, each
                        // only when non-empty; AB with column value 01 and AppendValue .csv
                        // becomes AB01.csv.
                        if (r2["Field"].ToString().Equals("FILLER"))
                        {
                            r2["FixedValue"] = r2["FILLER"];
                            r2["Field"] = "";
                        }
                        r2["FixedValue"] = r2["FixedValue"] 
                            + (r2["Select_Function_From_File_Field"] == null || r2["Select_Function_From_File_Field"].ToString() == ""? ""
                                : "" + ((DataRow)getConcatString.Rows[0])[r2["Select_Function_From_File_Field"].ToString()])
                            + (r2["AppendValue"]==null ||r2["AppendValue"].ToString()==""? ""
                                : "" + r2["AppendValue"]);

                        debugOut("FixedValue: " + r2["FixedValue"]);


                    }


                    // ImportScheduler.getConcatString turns the configured FileName and the
                    // prepared rows into the name that is fetched.
                    string newFileName = ImportScheduler.getConcatString(fileName, mySQLConcatenationfield);
                    // Path and name are joined by exactly one ConstantUtil.SLASH: one trailing
                    // separator on the path and one leading separator on the name are removed, so
                    // with "/" as the separator, /data/ and /in.csv give /data/in.csv.
                    if (path.EndsWith(ConstantUtil.SLASH))
                        path = path.Substring(0, path.Length - 1);
                    if (newFileName.StartsWith(ConstantUtil.SLASH))
                        newFileName = newFileName.Substring(1);

                    string realPath = path + ConstantUtil.SLASH + newFileName;

                    string[] params_string = realPath.Split(',');
                    // realPath split on commas is the argument array for lib.sftp.getFTP. A
                    // non-empty result is passed on with element 0 as the host and element 1,
                    // converted to int, as the port; a null or empty one adds a Download Failed
                    // row naming the path to l_downloadStatus.
                    IList<string> ftpsResult = lib.sftp.getFTP(params_string, this.siteId, "");
                    if (ftpsResult != null && ftpsResult.Count > 0)
                    {
                        debugOut("SFTPs file: Success");
                        runUploadStoredProc(a_row, ftpsResult[0], Convert.ToInt32(ftpsResult[1]));
                    }
                    else
                    {
                        //file does not exist
                        DataRow statusRow = l_downloadStatus.NewRow();

                        statusRow["ImportID"] = a_row["File_Seq"].ToString();
                        statusRow["ImportTime"] = StringUtil.dateString(DateTime.Now);
                        statusRow["Status"] = "Download Failed";
                        statusRow["Description"] = "SFTP [" + realPath.ToString() + "] error";

                        l_downloadStatus.Rows.Add(statusRow);
                        debugOut("SFTPs file: file does not exist or connection error");
                    }

                }
            }
            else
            {
                // Other import types fetch by FilePath through getFTPIO and call
                // runUploadStoredProc with a null host and the first returned string parsed as the
                // port.
                IList<string> ftpsResult = lib.sftp.getFTPIO(a_row["FilePath"].ToString(), this.siteId, "");

                runUploadStoredProc(a_row, null, int.Parse(ftpsResult[0]));
            }
        }

        private void runUploadStoredProc(DataRow a_row, string a_host, int a_port)
        {
            tableSchedule(null, false);
            // StringUtil.split breaks a_host at each <__SPLIT__> marker and the body runs once per
            // piece, treated as a local full path; a null row or an unfinished upload row for that
            // path skips the piece.
            foreach (string a_local_full_path in StringUtil.split(a_host,"<__SPLIT__>"))
            {
                if (a_row == null)
                {
                    debugOut("SP stop , Download ID: {0} not found !!!", lib.CommonConstant.DATA_PROCESS_IS_PROCESSING);
                    continue; //No Record matched that download ID
                }
                string sqlRecordUpload = "select * from DOB_M_RunningFileInterfaceUpload where StartTime is not null and EndTime is null and FullDir = " + StringUtil.toSqlValue(a_local_full_path);
                if (QueryDBNoAlias(sqlRecordUpload, null, null).Rows.Count > 0)
                {
                    debugOut("SP stop , Download ID: {0} is already processing !!!", lib.CommonConstant.EXPORT_DATA_IS_PROCESSING);
                    continue; //Already processing
                }
                //call stored procedure 
                DataTable call_sp = getActiveFileInterfaceStoreProcedures(a_row["Seq"].ToString());
                string fileName = a_row["FileName"].ToString();
                string path = lib.CommonConstant.user_path + ConstantUtil.SLASH + a_row["FilePath"].ToString();
                // Only the last segment of FileName is kept. The Substring keeps the separator,
                // which the check below strips, so with "/" as SLASH in/a.csv becomes /a.csv and
                // then a.csv; a name without a separator stays whole because Math.Max turns -1
                // into 0.
                fileName = fileName.Substring(Math.Max(0, fileName.LastIndexOf(ConstantUtil.SLASH)));
                if (path.EndsWith(ConstantUtil.SLASH))
                    path = path.Substring(0, path.Length - 1);
                if (fileName.StartsWith(ConstantUtil.SLASH))
                    fileName = fileName.Substring(1);

                string realPath = path + ConstantUtil.SLASH + fileName;


                string rs = null;
                FileInfo fi = new FileInfo(realPath);

                // A missing local file is logged as an upload error and no procedure runs for it;
                // the retry check and logDetail below still run.
                if (fi == null || !fi.Exists)
                {
                    logUploadError(a_row["Seq"].ToString(), "[" + fileName + "]" + " 文件丟失 = " + realPath);
                }
                else
                {

                    // The first row of call_sp does the upload itself through
                    // ImportScheduler.upload, given the local path, the real path and the file
                    // length.
                    ImportScheduler.upload(call_sp.Rows[0]["StoredProcedure"].ToString(), a_local_full_path, realPath, false, fi.Length);

                    // Unfinished running-upload rows for this file Seq, oldest first. The file
                    // counts as finished when there are none, or exactly one whose File_Name
                    // equals this file's name.
                    DataTable undone_sp = StringUtil.nvl(QueryDBNoAlias
                        ("select *  from DOB_M_RunningFileInterfaceUpload where File_Seq = " + StringUtil.toSqlValue(a_row["Seq"].ToString()) +
                        "and  EndTime is null and StartTime is not null order by StartTime", null, null), null);
                    debugOut("undone_sp.Rows.Count = " + (undone_sp == null ? "null" : undone_sp.Rows.Count + (undone_sp.Rows.Count == 0 ? "" : "; undone_sp.Rows[0] = " + undone_sp.Rows[0]["File_Name"])));

                    if (undone_sp == null || undone_sp.Rows.Count == 0 || (undone_sp.Rows.Count == 1 && undone_sp.Rows[0]["File_Name"].ToString() == fileName))
                    {
                        // hasInErrorLog selects the destination: true moves the file to
                        // successDir, false to EmptyProcessDir, and an empty setting or R or P
                        // leaves it in place. The new name is the row's FileName, a hyphen, a
                        // yyyyMMddHHmmss stamp and the original extension.
                        if (ImportScheduler.hasInErrorLog(a_local_full_path))
                        {
                            string successDir = StringUtil.nvl(a_row["successDir"]);
                            if (!successDir.Equals("") && successDir != "R" && successDir != "P")
                            {
                                object msg;
                                msg = ImportScheduler.MoveFile(realPath, successDir + ConstantUtil.SLASH + a_row["FileName"] + "-"
                                + StringUtil.dateString(DateTime.Now, "yyyyMMddHHmmss") + fi.Extension);
                                // MoveFile's result is read as an error message when it is not
                                // null.
                                if (msg != null)
                                {
                                    logUploadError(a_row["Seq"].ToString(), "移動文件錯誤 " + msg);
                                    debugOut("移動Success文件錯誤");
                                }
                                else
                                {
                                    debugOut("移動Success文件成功");
                                }
                            }
                        }
                        else
                        {
                            debugOut("File for SUCCESS file: [" + a_row["FileName"] + "]" + a_local_full_path + " is empty.");
                            string emptyDir = StringUtil.nvl(a_row["EmptyProcessDir"]);
                            if (!emptyDir.Equals("") && emptyDir != "R" && emptyDir != "P")
                            {
                                object msg;
                                msg = ImportScheduler.MoveFile(realPath, emptyDir + ConstantUtil.SLASH + a_row["FileName"] + "-"
                                + StringUtil.dateString(DateTime.Now, "yyyyMMddHHmmss") + fi.Extension);
                                if (msg != null)
                                {
                                    logUploadError(a_row["Seq"].ToString(), "移動文件錯誤 " + msg);
                                    debugOut("移動Success文件錯誤");
                                }
                                else
                                {
                                    debugOut("移動Success文件成功");
                                    l_downloadStatus.Load(ImportScheduler.getUploadStatus(l_tableSchedule.AsEnumerable()
                                        , new string[] { ImportID, RECORDSUCCESS, RECORDSUPDATESUCCESS, RECORDERROR, RECORDTOTAL }).CreateDataReader(), LoadOption.Upsert);
                                }
                            }
                        }
                    }
                    // With exactly one procedure row the file is finished here; with more, the
                    // rows from index 1 on are called for it in the else branch.
                    if (call_sp.Rows.Count == 1)
                    {
                        // Any port other than -1 notifies the SFTP server and, on success, moves
                        // the files listed for realPath into SuccessProcessDir; -1 moves the local
                        // file to SERVER_PATH under a _Consumed_ name with a yyyyMMddHHmmssffff
                        // stamp.
                        if (a_port != -1)
                        {
                            // A null result means the notification succeeded; any other value
                            // becomes the error text of an interrupted-upload email for the row's
                            // Email_Seq.
                            rs = lib.sftp.notifySFTPAfterProcessed(realPath, a_row["SuccessProcessDir"].ToString(), a_row["EmptyProcessDir"].ToString(), a_row["ErrorDir"].ToString(), a_host, a_port);
                            if (rs != null)
                            {
                                lib.sftp.sendSFTPInterruptedEmail(
                                    a_row["FileName"].ToString(), "SFTP [" + realPath.ToString() + "]文件處理錯誤: " + rs,
                                    a_row["Email_Seq"].ToString()
                                );
                            }
                            else
                            {
                                string[] files = lib.sftp.getFiles(realPath);
                                foreach (string file in files)
                                {
                                    l_downloadStatus.Load(ImportScheduler.getUploadStatus(l_tableSchedule.AsEnumerable()
                                        , new string[] { ImportID, RECORDSUCCESS, RECORDSUPDATESUCCESS, RECORDERROR, RECORDTOTAL }).CreateDataReader(), LoadOption.Upsert);

                                    object moveFileMsg;
                                    if (getZippedFileNames(file).Length > 0)
                                    {
                                        moveFileMsg = ImportScheduler.MoveFile(file, a_row["SuccessProcessDir"] + ConstantUtil.SLASH + Path.GetFileNameWithoutExtension(file));
                                    }
                                    else {
                                        moveFileMsg = ImportScheduler.MoveFile(file, a_row["SuccessProcessDir"] + ConstantUtil.SLASH + Path.GetFileName(file));
                                    }

                                    debugOut("SFTPs file: imported move file done." + moveFileMsg);

                                    int expireDay = Convert.ToInt32(a_row["FileMaximumLife"]);
                                    string lastModifyDate = StringUtil.toMySQLCommandFormat(DateTime.Now.AddDays(expireDay));
                                    string originalExpireDate = StringUtil.dateString(File.GetCreationTime(file).AddDays(expireDay));

                                    debugOut("SFTPs file: Sent notification request to SFTP server: " + realPath);
                                    debugOut("SFTPs file: Sent Modify Datetime: " + lastModifyDate);
                                    debugOut("SFTPs file: Sent Orignial Expiration Datetime: " + originalExpireDate);

                                }
                            }
                        }
                        else
                        {
                            string[] getLocalFilePath = getFiles(realPath);
                            debugOut("Local file " + getLocalFilePath[0] + " import done");

                            ImportScheduler.MoveFile(getLocalFilePath[0], a_row["SERVER_PATH"].ToString() + ConstantUtil.SLASH + a_row["FileName"] + "_Consumed_"
                                + StringUtil.dateString(DateTime.Now, "yyyyMMddHHmmssffff") + Path.GetExtension(getLocalFilePath[0]), a_row["FilemaximumLife"].ToString());
                            ImportScheduler.UpdateLastModifyDate("", 0, getLocalFilePath[0], "-1", "2999-12-31");

                            l_downloadStatus.Load(ImportScheduler.getUploadStatus(l_tableSchedule.AsEnumerable()
                                    , new string[] { ImportID, RECORDSUCCESS, RECORDSUPDATESUCCESS, RECORDERROR, RECORDTOTAL }).CreateDataReader(), LoadOption.Upsert);
                        }
                    }
                    else
                    {
                        string[] local_copy_file = null;
                        // Procedures from index 1 each get a call. For an SFTP import the file is
                        // fetched again with getSFTP using the row's host settings, and a failed
                        // fetch skips only that procedure; otherwise the local path is used.
                        // getConcatString fills the procedure template from local_copy_file, whose
                        // first element is realPath.
                        for (int i = 1; i < call_sp.Rows.Count; i++)
                        {
                            if (a_port != -1)
                            {
                                string rs0 = lib.sftp.getSFTP(new string[] { realPath, lib.upload.ImportScheduler.getSourceDir()[0], a_row["HOST_IP"].ToString(), a_row["PORT"].ToString(), a_row["SFTP_UPLOAD_FOLDER"].ToString(), a_row["HOST_USER"].ToString(), a_row["HOST_PASSWORD"].ToString() }, this.siteId, "");

                                if (rs0 == null)
                                {
                                    debugOut("SFTPs : imported file downloaded from SFTP server.");
                                    local_copy_file = new string[] { realPath, "-1", "2999-12-31" };
                                    l_downloadStatus.Load(ImportScheduler.getUploadStatus(l_tableSchedule.AsEnumerable()
                                    , new string[] { ImportID, RECORDSUCCESS, RECORDSUPDATESUCCESS, RECORDERROR, RECORDTOTAL }).CreateDataReader(), LoadOption.Upsert);
                                }
                                else
                                {
                                    debugOut("SFTPs : imported file failed to download from SFTP server. " + rs0);

                                    continue; //Download fail
                                }
                            }
                            else
                            {
                                local_copy_file = new string[] { realPath, "", "" };

                            }


                            string call = ImportScheduler.getConcatString(call_sp.Rows[i]["StoredProcedure"].ToString(), local_copy_file);
                            // QueryDB runs the call and the Result column of its first row is
                            // logged.
                            debugOut("CALL Stored Procedure: " + QueryDB(call, null, "IV_A", "1").Rows[0]["Result"] + ", local file = " + local_copy_file[0]);
                        }
                    }
                }

                int e_time = StringUtil.ConvertDatetimeToSec(StringUtil.dateString(DateTime.Now), StringUtil.toSqlValue(StringUtil.dateString(DateTime.Now)));

                // Retry: when the seconds value for now reaches that of the row's NextRunTime and
                // RetryUploadFile is positive, the count drops by one in memory and in
                // DOB_M_FILEINTERFACESCHEDULEJOB, and uploadFileInterface runs again with the same
                // row. Each nested run repeats this check, so a count of 2 gives at most two extra
                // attempts.
                if (e_time >= StringUtil.ConvertDatetimeToSec(a_row["NextRunTime"].ToString(), StringUtil.toSqlValue(a_row["NextRunTime"].ToString())) && Convert.ToInt32(a_row["RetryUploadFile"]) > 0)
                {
                    a_row["RetryUploadFile"] = Convert.ToInt32(a_row["RetryUploadFile"]) - 1;

                    string l_sql = @"update DOB_M_FILEINTERFACESCHEDULEJOB set RetryUploadFile = " + StringUtil.toSqlValue(a_row["RetryUploadFile"].ToString()) + " where SEQ = " + StringUtil.toSqlValue(a_row["SEQ"].ToString());
                    string updfreq = updateDB(l_sql);
                    
                    debugOut("update retrytimes: " + updfreq);
                    uploadFileInterface(a_row["File_Seq"].ToString(), a_row);
                    debugOut("uploadFileInterface: " + updfreq);
                }
                logDetail(2, a_row["FileName"].ToString(), a_row["FilePath"].ToString(), tableSchedule(null, false), tableSchedule(null, true));

            }


            // AcceptChanges marks every collected status row as unchanged before
            // ImportScheduler.update gets the table, once all pieces of a_host have been handled.
            l_downloadStatus.AcceptChanges();
            ImportScheduler.update(l_downloadStatus);
        }

        /// <summary>
        /// A null or empty path only logs. The type is matched after ToLower, so PDF, Word and
        /// EXCEL also select their generators, a null type throws NullReferenceException, and any
        /// other type only logs.
        /// </summary>
        private void exportReport(ReportParam a_reportParam, string a_filePath, string a_fileType)
        {
            if (a_filePath == null || a_filePath.Equals(""))
            {
                debugOut("File Path is null or empty");
                return;
            }
            switch (a_fileType.ToLower())
            {
                case "pdf":
                    {
                        RptPdfGenerator.getInstance().export(a_reportParam, a_filePath);
                        break;
                    }
                case "word":
                    {
                        RptDocGenerator.getInstance().export(a_reportParam, a_filePath);
                        break;
                    }
                case "excel":
                    {
                        RptXlsGenerator.getInstance().export(a_reportParam, a_filePath);
                        break;
                    }
                default:
                    {
                        debugOut("File Path must have extension。");
                        break;
                    }
            }
            return;
        }

        private DataTable getExportParam(string a_seq)
        {
            
            // Aliases expose NextRunTime as NextRun, SUGGESTED_RETRY as RetryUploadFile and
            // FINISH_CALLING_SP as EXPIRE; the ? is filled with a_seq by
            // JoinForFileInterfaceEntity.
            string sql0 = "Select *, NextRunTime as NextRun, NextRunTime as NextRunTime, SUGGESTED_RETRY as RetryUploadFile, FINISH_CALLING_SP as EXPIRE from DOB_M_FileInterfaceFileExport AS fileExport Where fileExport.Seq = ?";
            return JoinForFileInterfaceEntity(sql0, null, fileInterfaceQueryTable, a_seq);
        }

        private DataTable getImportParam(string a_seq)
        {
            siteId = StringUtil.nvl(lib.sftp.querySystemProfile("SITE_PROFILE"), ConstantUtil.H);
            string l_sql = "Select * from DOB_M_FileInterfaceFileUpload Where File_Seq = ?";
            // Mapping rows for this upload ordered by SEQ; they are returned, edited, only when
            // the mapping, the reference fields and the upload rows are all present and some
            // upload row with this File_Seq has no StartTime, and null is returned otherwise.
            DataTable l_runningImportParamFieldMapping =
                StringUtil.nvl(QueryDBNoAlias($"Select InternalTableName, InternalField, RefField, Format, Concat, Split, ExportSeq from DOB_M_RunningFileInterfaceImportFieldMap Where FileUploadSeq = {StringUtil.toSqlValue(a_seq)} order by SEQ"), null);
            DataTable l_refFieldParam = StringUtil.nvl(QueryDBNoAlias("select RefFieldAlias, REACHFILELOCATION from DOB_M_FileInterfaceRefField"), null);
            DataTable l_upload = StringUtil.nvl(QueryDBNoAlias(l_sql, null, a_seq), null);

            //file existing need match by seq of DOB_M_FileInterfaceFileUpload from file_seq, and active.
            if (l_runningImportParamFieldMapping != null && l_refFieldParam != null && l_upload != null && //all not null
                l_runningImportParamFieldMapping.Rows.Count > 0 && l_refFieldParam.Rows.Count > 0 && l_upload.Rows.Count > 0 //all count> 0 ;
                && l_upload.Select("StartTime is Null and File_Seq = " + a_seq).Length > 0)//no StartTime and match file_seq
            {
                //check whether vs will be running the same field in DataMapping for sure  this can be worked from DOB_M_FileInterfaceFileUploadSQLConcatenation
                foreach (DataRow r in l_runningImportParamFieldMapping.Rows)
                {
                    // A FileInfo mapping has a RefField like 2.3 that indexes
                    // fileInterfaceQueryTable as [2][3]; when that names FileLastModifiedTime,
                    // RefField is replaced by that column of the running-export row if exactly one
                    // such row exists.
                    if (r["InternalField"].ToString().Equals("FileInfo", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string[] fileLocationInfo = r["RefField"].ToString().Split('.');
                        string queryTableInfo = fileInterfaceQueryTable[Int32.Parse(fileLocationInfo[0])][Int32.Parse(fileLocationInfo[1])];

                        if (queryTableInfo.Equals("FileLastModifiedTime", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string sql = "select " + queryTableInfo + " AS 'RefField' from DOB_M_RunningFileInterfaceExport Where Seq = ?";
                            DataTable tabeInfo = QueryDB(sql, null, a_seq);
                            if (tabeInfo != null && tabeInfo.Rows.Count == 1)
                                r["RefField"] = tabeInfo.Rows[0]["RefField"];
                        }
                    }
                    else
                        foreach (DataRow row in l_refFieldParam.Rows)
                        {
                            // Other mappings whose RefField equals a reference alias get the alias
                            // replaced by its REachFileLocation.
                            if (r["RefField"].Equals("" + row["RefFieldAlias"]))
                                r["RefField"] = r["RefField"].ToString().Replace("" + row["RefFieldAlias"], "" + row["REachFileLocation"]);
                        }
                }
                return l_runningImportParamFieldMapping;
            }
            return null;
        }

        /// <summary>
        /// Reads a_xml into a DataSet through loadFiles and takes the FILES_TABLE_FILE column of
        /// the first row of each table, so the array has one slot per table; slots at the end stay
        /// null when some tables have no rows.
        /// </summary>
        private static string[] getFiles(string a_xml)
        {
            DataSet dataset = new DataSet();
            loadFiles(dataset, a_xml);

            int fileSeq = 0;
            string[] files = new string[dataset.Tables.Count];

            foreach (DataTable table in dataset.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (fileSeq == files.Length)
                    {
                        string[] oldFiles = files;
                        files = new string[files.Length * 2];
                        oldFiles.CopyTo(files, 0);
                    }
                    files[fileSeq++] = "" + row[ConstantUtil.FILES_TABLE_FILE];

                    break;
                }
            }
            return files;
        }

        /// <summary>
        /// Returns null when the FileInfo constructor rejects the path, such as an empty string,
        /// instead of throwing.
        /// </summary>
        private FileInfo getFileInfo(string a_file)
        {
            try
            {
                return new FileInfo(a_file);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string[] getZippedFileNames(string a_file)
        {
            int index = a_file.LastIndexOf(ConstantUtil.EXCLAMATION_MARK);
            if (index == -1)
            {
                index = a_file.IndexOf(ZipKeyWord);
                if (index > 0)
                    index += 4;
            }
            if (index == -1)
                return new string[] { };

            string zipFilePath = a_file.Substring(0, index);
            if (!File.Exists(zipFilePath))
                return new string[] { };

            List<string> result = new List<string>();
            return result.ToArray();
        }

        /// <summary>
        /// Any exception, including a missing FILES_TABLE_NAME table, is written to the console and
        /// swallowed; the finally block closes the reader either way.
        /// </summary>
        private static void loadFiles(DataSet a_dataset, string a_xml)
        {
            StringReader reader = null;
            try
            {
                reader = new StringReader(a_xml);
                a_dataset.ReadXml(reader);
                a_dataset.Tables[ConstantUtil.FILES_TABLE_NAME].Load(a_dataset.CreateDataReader());
            }
            catch (Exception e) {
                Console.WriteLine(e);
            }
                
            finally { 
                if (reader != null)
                    reader.Close();
            }
        }
        protected void logUploadError(string a_id, string a_msg)
        {
            logDetail(a_id, a_msg);
        }
        ///<param name="program"> Folder Name</param>
        ///<param name="filename"> .zip File</param>
        ///<param name="tablename"> Table Name storedPro destination</param>
        ///<param name="storedPro"> Stored procedure</param>
        private void callSftpUpload(string program, string filename, string tablename, string storedPro)
        {
            debugOut("This file is for SFTP.");
            // Paths are built by plain concatenation, so program must bring its own separators,
            // for example data/ to reach data/ImportFile.exe under the user path.
            string program_path = lib.CommonConstant.user_path + program;

            string fileName = program_path + ConstantUtil.SLASH + filename;

            string invokeCS = program_path + @"ImportFile.exe";            
            if (!File.Exists(invokeCS))
            {
                debugOut("Error. Missing file: " + invokeCS);
                return;
            }

            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.FileName = invokeCS;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            // Each of the three arguments is wrapped in double quotes with inner quotes escaped as
            // \", and a null table name or procedure becomes an empty argument.
            psi.Arguments = "\"" + fileName.Replace("\"", "\\\"") + "\" \"" + (tablename ?? "").Replace("\"", "\\\"") + "\" \"" + (storedPro ?? "").Replace("\"", "\\\"") + "\"";
            debugOut("Call CS File: " + psi.FileName +" "+ psi.Arguments);
            // The process is started and not waited for, so this method returns while
            // ImportFile.exe may still be running.
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(psi);
            
        }


        /// <summary>
        /// The mothod used for request 5078/7285, use in FileInterfaceScheduler, Job Name = “NB TF SEG1" and "The process has been interrupted" case
        /// </summary>
        /// <returns>
        /// Query the max time of err_subject as NextRunTime, and max time of file_arrivel as earliest time for insert the data into Files.xml
        /// </returns>
        private DataTable QuataDorFileProcess()
        {
            debugOut("Start to query NextRunTime and earlistTime");
            NBUploadSchedule = QueryDBNoAlias("SELECT MAX(SEND_TIME) AS NextRunTime FROM SEMT_NOTIFICATION_LOG WHERE Err_Subject = 'The process has been interrupted'");
            NBUploadProcess = QueryDBNoAlias("SELECT MIN(CREATED_TIME) AS earliestTime FROM SEMT_NB_REQ_LOG WHERE FILE_ARRIVED IS NULL");
            // MAX and MIN without GROUP BY return one row even when nothing matches, so the row
            // counts pass whenever both queries return a table; the earliest-time table is
            // returned and the other stays in NBUploadSchedule.
            if (NBUploadSchedule != null && NBUploadProcess != null && NBUploadSchedule.Rows.Count > 0 && NBUploadProcess.Rows.Count > 0)
            {
                debugOut("NextRunTime is " + NBUploadSchedule.Rows[0]["NextRunTime"].ToString() + " and earlistTime is " + NBUploadProcess.Rows[0]["earliestTime"].ToString());
                return NBUploadProcess;
            }
            return null;
        }

        /// <summary>
        /// Send an email when a scheduled upload has been interrupted
        /// </summary>
        protected void sendFileInterfaceSchedulerInterruptedEmail(string a_upload_name, string a_custom_msg, string a_email_to)
        {
            // The body is HTML joined with <BR>; a null custom message leaves the error field
            // empty and any other is bracketed, so timeout appears as [timeout]. The subject is
            // the upload name followed by failed to import.
            string msg = "Scheduled Interrupted time: " + StringUtil.dateString(DateTime.Now) + "<BR>"
                + "Upload name: " + a_upload_name + "<BR>"
                + "Error Message: " + (a_custom_msg == null ? "" : "[" + a_custom_msg + "]") + "<BR>";

            lib.email.sendEmail(a_upload_name + " failed to import", msg, a_email_to);
        }
    }
}
