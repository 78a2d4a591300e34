using System.Collections.Generic;

namespace lib.util
{
    /// <summary>
    /// The server's timer: each process set on it runs at its own interval until the server ends.
    /// </summary>
    public class ServerTimerProc
    {
        private static ServerTimerProc instance = new ServerTimerProc();
        private List<TimerProcess> timers = new List<TimerProcess>();

        public static ServerTimerProc getInstance()
        {
            return instance;
        }

        public void setTimerEvent(ITimerProcess a_process)
        {
            TimerProcess _timer = new TimerProcess(a_process);
            lock (timers)
                timers.Add(_timer);
            _timer.start();
        }
    }
}
