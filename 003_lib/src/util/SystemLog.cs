using System;

namespace lib.util
{
    /// <summary>
    /// A system log entry of a process, as a watchdog host sends it.
    /// </summary>
    [Serializable]
    public class SystemLog
    {
        public DateTime Time;
        public string Source;
        public string Module;
        public string Code;
        public string Level;
        public string Description;

        public SystemLog(DateTime a_time)
        {
            Time = a_time;
        }

        public override string ToString()
        {
            return Time.ToString("yyyy-MM-dd HH:mm:ss") + " [" + Level + "] " + Source + "/" + Module + " " + Code + ": " + Description;
        }
    }
}
