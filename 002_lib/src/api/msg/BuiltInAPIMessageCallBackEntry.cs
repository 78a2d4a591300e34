/*
 * Bundles an outgoing message with its callback, the eventual response and routing fields such as
 * site, sequence number and message type. It also keeps an event for waiting on the response and a
 * start time for the call duration, which only this class can set.
 */
using System;
using System.Threading;

namespace lib.api.msg
{
    public class BuiltInAPIMessageCallBackEntry
    {
        public BuiltInAPIMessageCallBack callback = null;

        public BuiltInAPIMessage msg = null;

        public BuiltInAPIMessage responseMsg = null;

        public string site = null;

        public string seqNum = null;

        public string msgType = null;

        /// <summary>
        /// An AutoResetEvent releases a single waiting thread per signal and then resets by itself.
        /// </summary>
        private AutoResetEvent responseReady;

        private DateTime startTime;

        public int callDuration
        {
            get;
            private set;
        }

        public BuiltInAPIMessageCallBackEntry(BuiltInAPIMessageCallBack a_callback, BuiltInAPIMessage a_msg)
        {
        }

        public void waitForResponse()
        {
        }

        public void waitForResponse(int a_timeout_msec)
        {
        }

        public void setResponseReady()
        {
        }
    }
}
