/*
 * Logs a timed message with its source, an object and an EventLogLevel.
 */
using System;
using lib.util;

namespace lib.service
{
    public interface IWatchDogHost
    {
        void connectServerService();
        void logMessage(DateTime a_time, object a_source, object a_obj, EventLogLevel a_level, string a_msg);
    }
}
