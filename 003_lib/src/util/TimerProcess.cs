/*
 * Wraps an ITimerProcess in a thread-pool timer: start makes the timer with the first delay and
 * the interval, each tick calls run and logs what it throws, and stop disposes the timer so a
 * later start makes a new one.
 */
using System.Threading;

namespace lib.util
{
    /// <summary>
    /// Runs an ITimerProcess every getInterval() milliseconds once started, the first time after
    /// the delay (by default the interval).
    /// </summary>
    public class TimerProcess
    {
        private ITimerProcess process;
        private Timer timer;
        /// <summary>
        /// Below zero, the first run waits one interval; setDelay counts only before start.
        /// </summary>
        private int delay = -1;

        public TimerProcess(ITimerProcess a_process)
        {
            process = a_process;
        }

        public void setDelay(int a_delay)
        {
            delay = a_delay;
        }

        public void start()
        {
            lock (this)
            {
                // A second start while running does nothing; getInterval is read only here.
                if (timer == null)
                    timer = new Timer(tick, null, delay < 0 ? process.getInterval() : delay, process.getInterval());
            }
        }

        public void stop()
        {
            lock (this)
            {
                if (timer != null)
                    timer.Dispose();
                timer = null;
            }
        }

        private void tick(object state)
        {
            try
            {
                // Caught so one failing run leaves the timer going.
                process.run();
            }
            catch (System.Exception ex)
            {
                BTLogger.logErrorMessage("TimerProcess.tick: " + ex);
            }
        }
    }
}
