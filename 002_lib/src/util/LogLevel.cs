/*
 * Log levels, numbered from 0 for Debug up to 4 for PerfLogging.
 */
namespace lib.util
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        PerfLogging
    }
}
