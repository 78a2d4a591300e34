/*
 * Runs registered callbacks once their scheduled time has come. addJob stores a SchedulerTask
 * under an id in a synchronized table, and a System.Threading.Timer calls checkJob every 60
 * seconds after a 2-second delay. checkJob copies the tasks under the table's lock and queues the
 * callback of every task whose time is at or before now onto the thread pool. Tasks are not
 * removed when they run, so a due task is queued again on each tick until removeJob deletes it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

using lib.data;

namespace lib.util
{
	public class DateTimeScheduler : System.ComponentModel.Component
	{
		/// <summary>
		/// One registered job; runTask ignores the state the thread pool passes and calls function
		/// with the stored data.
		/// </summary>
		public class SchedulerTask
		{
			public string				id;
			public string				time;
			public WaitCallback			function;
			public object				data;

			public void runTask(object state)
			{
				function(data);				
			}
		}
		

		private System.Threading.Timer	sysTimer;
		private System.Collections.IDictionary	tasks;
		private System.ComponentModel.IContainer components = null;

		public DateTimeScheduler()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			init();
		}
		public DateTimeScheduler(IContainer container)
		{
			container.Add(this);

			init();
		}

		private void init()
		{
			// Single Hashtable calls are synchronized, but enumerating still needs SyncRoot held,
			// which is why checkJob copies the values under that lock.
			tasks = Hashtable.Synchronized(new Hashtable());

			// check every 60 seconds, starting after 2 seconds
			sysTimer = new System.Threading.Timer(checkJob, null, 2000, 60000);
		}
		
		private void debugOut(object a_msg, params object[] a_param)
		{
		}
		
		private void checkJob(object state)
		{
			debugOut("checking job...");

			DateTime	nw = DateTime.Now;
			debugOut("[{0}]", nw.ToString("G"));

			ArrayList snapshot;
			lock(tasks.SyncRoot) { snapshot = new ArrayList(tasks.Values); }
			IEnumerator e = snapshot.GetEnumerator();
			while(e.MoveNext())
			{
				SchedulerTask	t = (SchedulerTask)e.Current;
				debugOut("==========");
				debugOut(t.time);
				debugOut(nw.ToString("G"));

				// Formatting now with "G" drops fractions of a second, so a task set for 10:00:00
				// counts as due at 10:00:00.700; Convert.ToDateTime throws FormatException for a
				// time string it cannot parse.
				if(Convert.ToDateTime(t.time) <= Convert.ToDateTime(nw.ToString("G")))
				{
					debugOut(t.id);

					ThreadPool.QueueUserWorkItem(
						new WaitCallback(t.runTask),
						t);

				}
			}
		}


		public void removeJob(string a_id)
		{
			if (tasks.Contains(a_id))
				tasks.Remove(a_id);
		}

		public string addJob(string a_id, string a_time, WaitCallback a_task, object a_data)
		{
			// A null id is replaced by one built from the current time; tasks[id] = t overwrites
			// any task already stored under that id instead of throwing.
			string	id = a_id==null
				? "DTS_" + StringUtil.dateString(DateTime.Now)
				: a_id;

			debugOut("addJob {0}", a_id);
			debugOut(" ... {0}", a_time);

			SchedulerTask	t = new SchedulerTask();
			t.id= id;
			t.time = a_time;
			t.function = a_task;
			t.data = a_data;

			tasks[id] = t;

			return id;
		}



		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (sysTimer != null)
					sysTimer.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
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
	}
}
