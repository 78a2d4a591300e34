/*
 * Holds one scheduled file interface job, its weekday mask, HH:mm time and file items, and works
 * out when it runs next. FileInterfaceScheduler sets NextRunTime from getNextRunTime when loading,
 * polls isReadyToRun on each tick and recomputes the time after a run. getNextNBRunTime is a
 * separate calculation that also steps past holidays found in the database and emails the chosen
 * time to the site's help desk address.
 */
using System;
using System.IO;
using System.Collections.Generic;
using lib.util;
using lib.exception;
using lib.data;
using System.Web;
using System.Data;
using lib.mq;
using lib.upload;

namespace lib.util
{
    public partial class FileInterfaceScheduleJob
    {
        private string _jobId;
        private string _jobName;
        private int _jobScheduleDay;
        private string _jobScheduleTime;
        private DateTime _nextRunTime;
        private List<FileInterfaceScheduleJobItem> _jobItems = new List<FileInterfaceScheduleJobItem>();

        public FileInterfaceScheduleJob()
        {
            
        }

        public string ID
        {
            get
            {
                return _jobId;
            }
            set
            {
                _jobId = value;
            }
        }

        public string Name
        {
            get
            {
                return _jobName;
            }
            set
            {
                _jobName = value;
            }
        }

        public int ScheduleDay
        {
            get
            {
                return _jobScheduleDay;
            }
            set
            {
                _jobScheduleDay = value;
            }
        }

        public string ScheduleTime
        {
            get
            {
                return _jobScheduleTime;
            }
            set
            {
                _jobScheduleTime = value;
            }
        }

        public DateTime NextRunTime
        {
            get
            {
                return _nextRunTime;
            }
            set
            {
                _nextRunTime = value;
            }
        }

        public List<FileInterfaceScheduleJobItem> JobItems
        {
            get
            {
                return _jobItems;
            }
            set
            {
                _jobItems = value;
            }
        }

        public bool isReadyToRun(DateTime a_time)
        {
            // Inclusive: a job is ready when NextRunTime equals a_time, and an unset NextRunTime
            // (DateTime.MinValue) is always ready.
            return NextRunTime <= a_time;
        }

        /// <summary>
        /// Example: ScheduleTime 09:30, a_time Wednesday 10:00. Today's 09:30 has passed, so the
        /// candidate is Thursday 09:30; with a mask of MONDAY only, each loop pass moves it one day
        /// until Monday 09:30. Seven passes, one per DayOfWeek value, reach any selected weekday.
        /// </summary>
        public DateTime getNextRunTime(DateTime a_time)
        {
            try
            {
                DateTime next;
                // HH:mm needs a 24-hour time such as 07:05; an empty or malformed value such as
                // 9.30 throws, the catch logs it and a_time is returned, so the job is due again
                // on the next check.
                next = DateTime.ParseExact(ScheduleTime, "HH:mm", null);
                next = a_time.Date + next.TimeOfDay;
                // <= pushes a candidate equal to a_time to tomorrow, so a job recomputed at its
                // own run minute is not scheduled again for that minute.
                if (next <= a_time)
                    next = next.Date.AddDays(1) + next.TimeOfDay;
                // If no bit of the mask is set, nothing matches and the loop ends seven days after
                // the first candidate.
                foreach (int day in Enum.GetValues(typeof(DayOfWeek)))
                {
                    if (isRunOnDate(next, ScheduleDay))
                    {   
                        if (!isHoliday(a_time, "0"))
                        {
                            debugOut("Holiday, no run today!");
                            break;
                        }
                        
                        break;
                    }
                    debugOut("Because the day is not selected, so the next Scheduled Time should be tomorrow.");
                    next = next.Date.AddDays(1) + next.TimeOfDay;
                }
                debugOut("Next schedule time: " + next.ToString());
                return next;
            }
            catch(Exception e)
            {
                debugOut(e.Message);
            }
            return a_time;
        }

        /// <summary>
        /// Returns the earlier of two times on a_time's date: base_time and a 23:00 cutoff. After
        /// success base_time is ScheduleTime; after a failure it is the current clock time plus
        /// five minutes, and the cutoff becomes 00:00 when that retry time is 23:00 or later. While
        /// a_time falls on a holiday for site_id, both times and a_time move on a day. Any
        /// exception, such as a malformed time or a non-numeric site_id, makes the method return
        /// a_time plus five minutes.
        /// </summary>
        public DateTime getNextNBRunTime(DateTime a_time, bool success, string limit, string site_id)
        {
            try
            {
                DateTime base_time;
                DateTime next;
                
                next = DateTime.ParseExact("23:00", "HH:mm", null);
                if (success)
                {
                    base_time = DateTime.ParseExact(ScheduleTime, "HH:mm", null);
                }
                else
                {
                    base_time = DateTime.ParseExact(limit, "HH:mm", null);
                    // Example: a failure at 22:57 gives a retry time of 23:02, which is not before
                    // 23:00, so the cutoff becomes 00:00; both are then moved to a_time's date and
                    // the earlier, 00:00 of that date, is returned unless holidays push both on.
                    base_time = DateTime.ParseExact(DateTime.Now.AddMinutes(5).ToString("HH:mm"), "HH:mm", null);
                    debugOut("NB file fetching, retry after 5 minutes. next run time: " + base_time.TimeOfDay);
                    if (DateTime.ParseExact("23:00", "HH:mm", null) <= base_time)
                    {
                        next = DateTime.ParseExact("00:00", "HH:mm", null);
                    }
                }
                debugOut("NB File Channel trading file fetch end time: " + base_time);

                next = a_time.Date + next.TimeOfDay;
                base_time = a_time.Date + base_time.TimeOfDay;

                if (!success && base_time.AddDays(1) < next)
                {
                    debugOut("no more NB file to fetch, success. stop retry");
                    return next;
                }
                debugOut("base time: " + base_time);
                debugOut("23:00 time: " + next);
                debugOut("a_time: " + a_time);
                // Each pass moves a_time to midnight of the next day and the two candidates one
                // day on with their times of day, so checking goes on day by day until a
                // non-holiday date is found.
                while (isHoliday(a_time, site_id))
                {
                    debugOut("base_time:  " + base_time);
                    debugOut("next: " + next);
                    debugOut("a_time: " + a_time);
                    debugOut("NB File Channel trading file will be fetched tomorrow " + base_time);
                    base_time = base_time.Date.AddDays(1) + base_time.TimeOfDay;
                    debugOut("NB File Channel trading file will be fetched tomorrow " + base_time);
                    next = next.Date.AddDays(1) + next.TimeOfDay;

                    
                    a_time = a_time.Date.AddDays(1) + new TimeSpan();
                }

                string message = "Next schedule time: " + (base_time < next ? base_time : next).ToString();
                debugOut(message);
                // The chosen time is also sent by email through the shared DefaultEmailServer
                // instance, to site_id followed by CommonConstant.HELP_DESK_EMAIL.
                DefaultEmailServer.getInstance().sendEmail(null, null, "system@mailhost.example", site_id + CommonConstant.HELP_DESK_EMAIL, "Next Not Bank File Process time", message, null);
                return (base_time < next ? base_time : next);
            }
            catch (Exception e)
            {
                debugOut(e.Message);
            }
            return a_time.AddMinutes(5);
        }

        /// <summary>
        /// Tests the weekday bit of the schedule mask; bit 1 (EVERYDAY) matches every day.
        /// </summary>
        private bool isRunOnDate(DateTime a_time, int a_scheduleDay)
        {
            if ((a_scheduleDay & FileInterfaceScheduleDay.EVERYDAY) == FileInterfaceScheduleDay.EVERYDAY)
                return true;
            // With mask 34 (MONDAY | FRIDAY) only Monday and Friday return true; mask 35 also has
            // EVERYDAY set and returns true before this switch is reached.
            switch (a_time.DayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.MONDAY) == FileInterfaceScheduleDay.MONDAY);
                case System.DayOfWeek.Tuesday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.TUESDAY) == FileInterfaceScheduleDay.TUESDAY);
                case System.DayOfWeek.Wednesday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.WEDNESDAY) == FileInterfaceScheduleDay.WEDNESDAY);
                case System.DayOfWeek.Thursday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.THURSDAY) == FileInterfaceScheduleDay.THURSDAY);
                case System.DayOfWeek.Friday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.FRIDAY) == FileInterfaceScheduleDay.FRIDAY);
                case System.DayOfWeek.Saturday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.SATURDAY) == FileInterfaceScheduleDay.SATURDAY);
                case System.DayOfWeek.Sunday:
                    return ((a_scheduleDay & FileInterfaceScheduleDay.SUNDAY) == FileInterfaceScheduleDay.SUNDAY);                
            }
            return false;
        }

        /// <summary>
        /// A date counts as a holiday when either count query returns exactly 1: the holiday entry
        /// for a_time's date, compared as dd/MM/yyyy in the invariant culture to match SQL Server's
        /// CONVERT style 103, or a non-working entry for a_time's weekday, which AssemblyUtil
        /// derives from a_time and site_id parsed as an int.
        /// </summary>
        private bool isHoliday(DateTime a_time, string site_id) { 
        
            DataTable t1 = QueryDBNoAlias("SELECT COUNT(1) AS DOW FROM SYS_M_HOLIDAY WHERE CONVERT(VARCHAR(10),HOLIDAY,103)='" + a_time.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' AND SITE_SEQ = 'HKG'");
            debugOut("x>>>>>>>>"+ AssemblyUtil.getDOWStringFromDOWNumberAtSQLServer_mainDB(a_time, int.Parse(site_id)));
            DataTable t2 = QueryDBNoAlias("SELECT COUNT(1) AS DOW FROM GALTENEX.DBO.SYS_M_WORKING_DOW WHERE DOW= '" + AssemblyUtil.getDOWStringFromDOWNumberAtSQLServer_mainDB(a_time, int.Parse(site_id)) + "' AND IS_WORKING = 'N' AND SITE_SEQ = 'HKG'");
            
            if (t1 != null)
            {
                debugOut("Exists query SQL = " + t1.Rows.Count + ", Results: " + t1.Rows[0]["DOW"]);
                if ("" + t1.Rows[0]["DOW"]== "1")
                    return true;
            }
            else
                debugOut("achievement is null!");

            if (t2 != null)
            {
                debugOut("Exists query SQL = " + t2.Rows.Count + ", Results: " + t2.Rows[0]["DOW"]);
                if ("" + t2.Rows[0]["DOW"] == "1")
                    return true;
            }
            else
                debugOut("achievement is null!");
            return false;
        }
    }
}
