using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using lib.util;
using lib.util;
using Microsoft.Win32;
using lib.data;

namespace lib.util
{
    /// <summary>
    /// Desciption of Scheduler.
    /// </summary>
    public class Scheduler : System.ComponentModel.Component
    {
        #region Constructir & Initialization

        public Scheduler(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            init();
        }

        public Scheduler()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            init();
        }
        #endregion 

        #region Scheduler Objects
        /// <summary>
        /// encapsulating scheduler task
        /// </summary>
        public class SchedulerTask
        {
            public string id;
            public string time;
            public ThreadStart function;
            public WaitCallback function_with_time_passed;
            public SchedulerTaskRunCondition condition;

            public void runTask(object state)
            {
                // A null condition means the task always runs.
                if (condition == null || condition.isRun())
                {
                    // When both delegates are set, only function runs. When function is null, the
                    // WaitCallback is queued again with a null state.
                    if (function != null) {
                        function();
                    } else
                        ThreadPool.QueueUserWorkItem(function_with_time_passed);
                }
            }
        }

        /// <summary>
        /// Task run always, if any.
        /// </summary>
        public class SchedulerTaskAlwaysRun : Scheduler.SchedulerTaskRunCondition
        {
            public bool isRun()
            {
                return true;
            }
        }

        /// <summary>
        /// Interface for assigning condition of running schdule task
        /// </summary>
        /// <remarks>
        /// Using Interface to implement strategry patten.
        /// </remarks>
        public interface SchedulerTaskRunCondition
        {
            /// <summary>
            /// determine if certain event happens
            /// </summary>
            bool isRun();
        }

        #endregion

        #region Fields
        private System.ComponentModel.Container components;
        private System.Threading.Timer sysTimer;
        private System.Collections.IDictionary tasks;
        private string lastTime;
        #endregion

        private void init()
        {
            tasks = new Hashtable();
            // Polls every 10 seconds, with the first check 10 seconds after construction. A job
            // added later is only noticed at the next hour change.
            sysTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.checkJob), null, 10000, 10000);
        }

        private void debugOut(Object a_msg, params object[] a_param)
        {
            try
            {
                // A format error or a null message is swallowed, so debug output can never break
                // the timer.
                System.Diagnostics.Debug.WriteLine(String.Format(a_msg.ToString(), a_param));
            }
            catch (Exception e)
            {
            }
        }
        private void checkJob(object state)
        {
            try
            {
                // Jobs match on the hour, not the minute. For 14:05 on 3 March 2024 the key is
                // "2024030314".
                string _time_in_hour = DateTime.Now.ToString("yyyyMMddHH");

                // lastTime makes each task fire at most once per hour, although the timer ticks
                // about 360 times in that hour.
                if (!_time_in_hour.Equals(lastTime))
                {
                    // This is set before the tasks are checked, so a task that throws is not
                    // retried within the same hour.
                    lastTime = _time_in_hour;
                    debugOut("Check scheduled tasks at: {0}", ServerLib.getSysDateTime().ToString("yyyy/MM/dd HH:mm:ss"));

                    // This loop does not take tasks.SyncRoot, so an add or remove on another
                    // thread during the loop makes it throw. The catch below then skips the rest
                    // of that hour.
                    foreach (SchedulerTask _task in tasks.Values)
                    {
                        // This is a prefix match on the hour key, or for an hh:mm:ss time a match on
                        // its hour. A task time of "20240303" fires
                        // every hour of that day, and an empty time fires every hour.
                        if (_time_in_hour.StartsWith(_task.time) || (_task.time.IndexOf(':') == 2 && _time_in_hour.EndsWith(_task.time.Substring(0, 2))))
                        {
                            debugOut("task fired: {0} (minute pattern [{1}])", _time_in_hour, _task.time);
                            // Each task runs on the thread pool, so a slow task does not hold up
                            // the timer callback.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(_task.runTask), null);
                        }
                        else
                        {
                            debugOut("task pass: {0} (minute pattern [{1}])", _time_in_hour, _task.time);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                debugOut("EXCEPTION in check schedule job: {0}", e.Message);
            }
        }
        #region Public method
        /// <summary>
        /// remove schedule task from timer.
        /// </summary>
        public void removeDailyJob(string a_id)
        {
            lock (tasks.SyncRoot)
            {
                // Removing an unknown id has no effect.
                tasks.Remove(a_id);
            }
        }

        /// <summary>
        /// Add a task to run at a daily basis
        /// </summary>
        /// <param name="a_time">time in hh:mm:ss format</param>
        /// <param name="a_task">a delegate which represents a task to be run</param>
        public string addDailyJob(string a_time, ThreadStart a_task)
        {
            checkJob(a_time, a_task, null, null);
            // The returned id is the time string, which is the key removeDailyJob expects.
            return a_time;
        }

        /// <summary>
        /// Add a task to run at a daily basic
        /// </summary>
        /// <param name="a_time">time in hh:mm:ss format</param>
        /// <param name="a_task">a delegate which represents a task to be run with ellapsed time parameter</param>
        public string addDailyJob(string a_time, WaitCallback a_task)
        {
            checkJob(a_time, null, a_task, null);
            return a_time;
        }

        /// <summary>
        /// Add or replace, keyed by the time string. A second job with the same time overwrites the
        /// earlier delegate and condition instead of adding another task.
        /// </summary>
        private void checkJob(string a_time, ThreadStart a_task, WaitCallback a_task_with_time, SchedulerTaskRunCondition a_cond)
        {

            lock (tasks.SyncRoot)
            {
                SchedulerTask _task;

                if (tasks.Contains(a_time))
                {
                    _task = (SchedulerTask)tasks[a_time];
                }
                else
                {
                    _task = new SchedulerTask();
                    _task.id = a_time;
                    _task.time = a_time;
                    tasks.Add(_task.id, _task);
                }
                // All three fields are overwritten, so re-registering with the other delegate type
                // clears the old one.
                _task.condition = a_cond;
                _task.function = a_task;
                _task.function_with_time_passed = a_task_with_time;
            }
        }

        /// <summary>
        /// Add a task to run at a daily basis but only when the specified conditions is met
        /// </summary>
        /// <param name="a_time">time in hh:mm:ss format</param>
        /// <param name="a_task">a delegate which represents a task to be run</param>
        /// <param name="a_cond">a delegate or interface which determin if the task should run</param>
        public string addDailyJob(string a_time, ThreadStart a_task, SchedulerTaskRunCondition a_cond)
        {
            checkJob(a_time, a_task, null, a_cond);
            return a_time;
        }

        /// <summary>
        /// Add a task to run at a daily basis but only when the specified conditions is met
        /// </summary>
        /// <param name="a_time">time in hh:mm:ss format</param>
        /// <param name="a_task">a delegate which represents a task to be run with ellapsed time parameter</param>
        public string addDailyJob(string a_time, WaitCallback a_task, SchedulerTaskRunCondition a_cond)
        {
            checkJob(a_time, null, a_task, a_cond);
            return a_time;
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
