using lib.util;

namespace lib.alarm
{
    public enum EVENT
    {
        API_CLIENT_CONNECT_FAIL,
        DUPLICATED_START_TRY
    }

    /// <summary>
    /// Raises an alarm of the server: it goes to the server's log with its event.
    /// </summary>
    public class AlarmManager
    {
        public static void setAlarm(EVENT a_event, string a_message)
        {
            Util.log("ALARM " + a_event + ": " + a_message, LogLevel.Error);
        }
    }
}
