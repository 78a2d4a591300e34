/*
 * Three event log severities, numbered 0 to 2 in the order declared.
 */
namespace lib.util
{
    public enum EventLogLevel
    {
        INFORMATION,
        WARNING,
        ERROR
    }
}
