using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Concurrent;

namespace lib.util
{
    /// <summary>
    /// Instance logger; the static Log class holds exactly one of these, and further instances can
    /// be built with their own settings.
    /// </summary>
    public class InstanceLog
    {
        #region sub class

        /// <summary>
        /// Private contract, so no code outside InstanceLog can reach an adapter. Unlike the public
        /// API it has no caller overloads, and its only Exception method is Error(Exception,
        /// string).
        /// </summary>
        private interface ILogAdapter
        {
            void close();
            void reloadSetting();
            void changeLogMinimumLevel(LogLevel a_level);
            /// <summary>
            /// Caller and message are both typed object, so this is where a caller and a non-string
            /// message meet before reaching the string-only level methods.
            /// </summary>
            string formatMessage(object a_caller, object a_msg);
            void Trace(string a_msg, params object[] a_args);
            void Debug(string a_msg, params object[] a_args);
            void Information(string a_msg, params object[] a_args);
            void Warning(string a_msg, params object[] a_args);
            void Error(string a_msg, params object[] a_args);
            void Error(Exception a_exception, string a_msg);
            void Fatal(string a_msg, params object[] a_args);
        }

        /// <summary>
        /// The only adapter shown. Its fields pair a single consumer thread with a blocking queue
        /// of LogItem values.
        /// </summary>
        private class NativeLogAdapter : ILogAdapter
        {
            #region private members

            private InstanceLog m_log;
            private LogLevel m_minimumLogLevel;

            /// <summary>
            /// Rollover state: the flag turns rolling on, the limit is in bytes, and m_fileInBytes
            /// holds the running size of the current file.
            /// </summary>
            private bool m_rollingOnFileSizeLimit;
            /// <summary>
            /// Held in bytes while the settings hold megabytes; 10 MB gives 10 * 1024 * 1024 =
            /// 10485760 under a binary megabyte.
            /// </summary>
            private long m_fileSizeLimitBytes;

            /// <summary>
            /// Console output and file output have separate writers, so changing the file never
            /// touches the console writer.
            /// </summary>
            private StreamWriter m_consoleSW;
            private StreamWriter m_fileSW;

            private long m_fileInBytes;

            private Thread m_consumerThread;
            /// <summary>
            /// Queue between the threads that log and the consumer thread; each entry is either a
            /// line to write or a request to change files.
            /// </summary>
            private BlockingCollection<LogItem> m_bc;
            /// <summary>
            /// Exit flag for the consumer loop.
            /// </summary>
            private bool m_quit;

            #endregion

            #region constructor

            [MethodImpl(MethodImplOptions.NoInlining)]
            public NativeLogAdapter(InstanceLog a_log)
            {
            }
            #endregion

            #region override text writer methods

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void close()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void reloadSetting()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void changeLogMinimumLevel(LogLevel a_level)
            {
            }

            /// <summary>
            /// As written this returns null for any input.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public string formatMessage(object a_caller, object a_msg)
            {
                return null;
            }

            #endregion

            #region override ILogAdapter methods

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Trace(string a_msg, params object[] a_args)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Debug(string a_msg, params object[] a_args)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Information(string a_msg, params object[] a_args)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Warning(string a_msg, params object[] a_args)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Error(string a_msg, params object[] a_args)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Error(Exception a_exception, string a_msg)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Fatal(string a_msg, params object[] a_args)
            {
            }

            #endregion

            #region core write methods

            /// <summary>
            /// Shared path for every level method, taking the level as a value together with the
            /// format arguments.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void write(LogLevel a_level, string a_msg, params object[] a_args)
            {
            }

            #endregion

            #region consume methods

            /// <summary>
            /// Body of m_consumerThread; it takes LogItem entries from m_bc.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void consume()
            {
            }

            /// <summary>
            /// Sets m_fileSW, the writer that file output goes to.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void setFileSW()
            {
            }

            #endregion
        }

        //Log 메세지의 이벤트
        private class LogItem
        {
            //Log 메세지의 동작
            public enum Action
            {
                /// <summary>
                /// Carries text in content.
                /// </summary>
                Write,
                /// <summary>
                /// Carries no text; it asks the consumer to change files.
                /// </summary>
                SwapFile
            }

            public Action action;
            public string content;

            /// <summary>
            /// Constructor for text entries.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public LogItem(string a_str)
            {
            }

            /// <summary>
            /// Constructor for entries that carry only an action, such as SwapFile.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public LogItem(Action a_action)
            {
            }
        }
        #endregion

        #region private members

        private string m_fileDir;
        /// <summary>
        /// Typed as the private interface, so any adapter here must be a nested class of
        /// InstanceLog.
        /// </summary>
        private InstanceLog.ILogAdapter m_appAdapter;
        private LogAdapterSetting m_appSetting;

        #endregion

        #region properties

        public string FileDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public LogAdapterSetting AppSetting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// No-argument form; the static Log field is created through this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceLog()
        {
        }

        /// <summary>
        /// Takes the same six values, in the same order, as the matching LogAdapterSetting
        /// constructor. Size is in megabytes and the minimum level is a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceLog(string a_filePath,
            string a_filePrefix,
            string a_file_Ext,
            int a_purgeLogDay,
            int a_fileSizeLimitMB,
            string a_minLogLevel)
        {
        }

        #endregion

        #region core methods

        /// <summary>
        /// Protected, so only derived types can call it; as written it always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool Initialized()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void loadSetting(LogAdapterSetting a_setting)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void close()
        {
        }

        //Log.purgeLogFile();
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void purgeLogFile()
        {
        }

        /// <summary>
        /// As written this always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isLogMinimumLevelChangeEnabled()
        {
            return true;
        }

        /// <summary>
        /// As written this returns default(LogLevel), the member whose value is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogLevel getLogMinimumLevel()
        {
            return default(LogLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLogMinimumLevel(LogLevel a_level)
        {
        }

        #endregion

        #region output methods

        //--- LEVEL ---
        //--- Trace
        //--- Debug
        //--- Information
        //--- Warning
        //--- Error
        //--- Fatal
        //--  (string a_msg, params object[] a_args)
        //Log.Trace("CodeText : {0} ,{1}", "Code", 1);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Trace(string a_msg, params object[] a_args)
        {
        }

        //--  (object a_caller, object a_msg, params object[] a_args)
        //Log.Trace(this, "CodeText : {0} ,{1}", "Code", 1);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Trace(object a_caller, object a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Debug(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Debug(object a_caller, object a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Information(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Information(object a_caller, object a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warning(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warning(object a_caller, object a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(object a_caller, object a_msg, params object[] a_args)
        {
        }

        //Log.Error(exception);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(Exception a_exception)
        {
        }

        //Log.Error(exception, "CodeText");
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(Exception a_exception, string a_msg)
        {
        }

        //Log.Error(this, exception);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(object a_caller, Exception a_exception)
        {
        }

        //Log.Error(this, exception, "CodeText");
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(object a_caller, Exception a_exception, string a_msg)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fatal(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fatal(object a_caller, object a_msg, params object[] a_args)
        {
        }
        #endregion

    }
}
