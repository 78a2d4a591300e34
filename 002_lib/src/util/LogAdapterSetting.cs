using System;
using System.Runtime.CompilerServices;

namespace lib.util
{
    /// <summary>
    /// Serializable, so a settings object can be passed or stored as a whole; all its data sits in
    /// public fields.
    /// </summary>
    [Serializable]
    public class LogAdapterSetting
    {
        #region properties

        /// <summary>
        /// Adapter name as text; getAdapterType converts it to a LogAdapterType.
        /// </summary>
        public string Adapter;
        public string FilePath;
        public string FilePrefix;
        public string FileExt;
        public int PurgeLogDay;
        /// <summary>
        /// Level as text; getMinimumLevel converts it to a LogLevel.
        /// </summary>
        public string MinimumLevel;
        /// <summary>
        /// Given in megabytes, unlike the adapter's byte-based size limit.
        /// </summary>
        public int FileSizeLimitMB;
        #endregion

        #region constructor and initialize
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogAdapterSetting()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogAdapterSetting(string a_filePath,
            string a_filePrefix,
            string a_file_Ext,
            int a_purgeLogDay,
            int a_fileSizeLimitMB,
            string a_minLogLevel)
        {
        }

        #endregion

        #region static methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogAdapterType getAdapterType()
        {
            return default(LogAdapterType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogLevel getMinimumLevel()
        {
            return default(LogLevel);
        }

        /// <summary>
        /// Static text-to-enum helper; as written it returns default(LogAdapterType) for any input,
        /// null included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogAdapterType toAdapterType(string a_adapterType)
        {
            return default(LogAdapterType);
        }

        /// <summary>
        /// Static text-to-enum helper; as written it returns default(LogLevel) for any input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogLevel toLogLevel(string a_logLevel)
        {
            return default(LogLevel);
        }

        #endregion

    }
}
