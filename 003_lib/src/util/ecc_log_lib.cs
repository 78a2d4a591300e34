/*
 * Holds logging state and passes each SystemLog to logMessage on a thread-pool thread. The
 * application and module name maps, the per-key sequence counters, the process name and the site
 * are static, so every instance shares them. The log path, file, rotation time, writer and
 * rotation timer belong to one instance. EccLogConfig is the XML-serializable settings, with
 * NameMapping From/To pairs for applications and modules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lib.util;
using lib.service;
using System.Timers;
using System.Threading;
using System.Xml.Serialization;

using lib.info;

namespace lib.util
{
    public class EccLogLib
    {
        private static Dictionary<string, string> _appMap = new Dictionary<string, string>();
        private static Dictionary<string, string> _modMap = new Dictionary<string, string>();
        private static Dictionary<string, int> _logSeq = new Dictionary<string, int>();
        private static string _processName = string.Empty;
        private static string _site = null;
        private static bool _seqGen = true;

        private static SeqGenerator seqGenerator = new SeqGenerator();

        private string _logPath;
        private string _logFile;
        private string _logRotateTime;
        private DateTime _nextRotateTime;

        private StreamWriter logWriter;

        private System.Threading.Timer rotateTimer;

        private System.ComponentModel.IContainer components;

        private WaitCallback funcProcessLog;

        public EccLogLib(EccLogConfig a_config)
        {
            // Static, so each new instance overwrites it; for an entry assembly at
            // C:\app\server.exe this gives server.
            _processName = System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location);
            init();
        }

        private void init()
        {
        }

        public static string GetLogEvent(EventLogLevel a_level)
        {
            return null;
        }

        public static String GetAppName(String a_app)
        {
            return null;
        }

        public static string GetModuleName(string a_mod)
        {
            return null;
        }

        public static String GetSeqNum(String a_app, String a_mod)
        {
            return null;
        }

        public static void ResetSeqNum()
        {
        }

        public void LogMessage(SystemLog a_log)
        {
            // Returns at once; logMessage receives the SystemLog as its state object on a pool
            // thread, so the caller does not wait for the write.
            ThreadPool.QueueUserWorkItem(logMessage, a_log);
        }

        private void logMessage(object state)
        {
        }

        private void createLogFile(string a_path, string a_file)
        {
        }

        private void writeLogFile(string a_msg)
        {
        }

        private void rotateLogFile(object state)
        {
        }
    }

    public class EccLogConfig
    {
        public String LogPath;
        public String LogFile;
        public string LogRotateTime;

        /// <summary>
        /// XmlSerializer writes this as a WriterList element holding one Writer element per string.
        /// </summary>
        [XmlArrayItem("Writer", typeof(String))]
        [XmlArray("WriterList")]
        public List<String> WriterList;

        /// <summary>
        /// Each NameMapping becomes an App element inside AppList, with From and To as child
        /// elements; ModList below takes the same form with Mod elements.
        /// </summary>
        [XmlArray("AppList")]
        [XmlArrayItem("App", typeof(NameMapping))]
        public List<NameMapping> AppList;

        [XmlArray("ModList")]
        [XmlArrayItem("Mod", typeof(NameMapping))]
        public List<NameMapping> ModList;
    }

    public class NameMapping
    {
        public string From;
        public string To;
    }
}
