using System;
using System.Runtime.CompilerServices;

namespace lib.util
{
    public static class Log
    {
        #region private members

        /// <summary>
        /// One shared instance is created when the type is first touched, so every static call in
        /// this class sees the same logger for the life of the process.
        /// </summary>
        private static InstanceLog _log = new InstanceLog();

        #endregion

        #region core properties/methods

        /// <summary>
        /// Takes a settings object; callers pass a LogAdapterSetting built from its field values or
        /// its six-argument constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void loadSetting(LogAdapterSetting a_setting)
        {
        }

        /// <summary>
        /// Static entry for closing the logger; it returns nothing and reports no result to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void close()
        {
        }

        /// <summary>
        /// Static entry for removing old log files; it takes no age argument here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void purgeLogFile()
        {
        }

        /// <summary>
        /// As written this always reports true, so callers asking before a level change are never
        /// refused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isLogMinimumLevelChangeEnabled()
        {
            return true;
        }

        /// <summary>
        /// As written this returns default(LogLevel), the enum member whose value is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogLevel getLogMinimumLevel()
        {
            return default(LogLevel);
        }

        /// <summary>
        /// Takes the new minimum level as a LogLevel value rather than a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setLogMinimumLevel(LogLevel a_level)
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
        public static void Trace(string a_msg, params object[] a_args)
        {
        }

        //--  (object a_caller, object a_msg, params object[] a_args)
        //Log.Trace(this, "CodeText : {0} ,{1}", "Code", 1);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Trace(object a_caller, object a_msg, params object[] a_args)
        {
        }

        /// <summary>
        /// Same shape as Trace: a format string plus params arguments, as in the usage line above
        /// Trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string a_msg, params object[] a_args)
        {
        }

        /// <summary>
        /// Caller overload: the first argument is the calling object and the message is typed
        /// object, not string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(object a_caller, object a_msg, params object[] a_args)
        {
        }

        /// <summary>
        /// Same two overloads as Trace, for the Information level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Information(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Information(object a_caller, object a_msg, params object[] a_args)
        {
        }

        /// <summary>
        /// Same two overloads as Trace, for the Warning level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warning(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Warning(object a_caller, object a_msg, params object[] a_args)
        {
        }

        /// <summary>
        /// Error has four more overloads below that take an Exception, with or without a caller and
        /// a text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(object a_caller, object a_msg, params object[] a_args)
        {
        }

        //Log.Error(exception);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(Exception a_exception)
        {
        }

        //Log.Error(exception, "CodeText");
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(Exception a_exception, string a_msg)
        {
        }

        //Log.Error(this, exception);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(object a_caller, Exception a_exception)
        {
        }

        //Log.Error(this, exception, "CodeText");
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(object a_caller, Exception a_exception, string a_msg)
        {
        }

        /// <summary>
        /// Fatal has only the two Trace-style overloads, with no Exception form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(string a_msg, params object[] a_args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(object a_caller, object a_msg, params object[] a_args)
        {
        }

        #endregion
    }
}
