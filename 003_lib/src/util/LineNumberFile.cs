using System;
using System.IO;

namespace lib.util
{
    /// <summary>
    /// The system log: one line per entry in SystemLog_yyyyMMdd.log of the current directory.
    /// </summary>
    public class LineNumberFile
    {
        public static void WriteLog(string a_source, string a_module, DateTime a_time, string a_msg)
        {
            lock (typeof(LineNumberFile))
                File.AppendAllText("SystemLog_" + a_time.ToString("yyyyMMdd") + ".log",
                    a_time.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + a_source + "\t" + a_module + "\t" + a_msg + Environment.NewLine);
        }
    }
}
