using System;

namespace lib.util
{
    public class SupportFunctions
    {
        /// <summary>
        /// Calls each handler of the event; one that throws is reported and the others still run.
        /// </summary>
        public static void safeInvokeEvent(Delegate a_event, object a_sender, EventArgs a_args)
        {
            if (a_event == null)
                return;
            foreach (Delegate _handler in a_event.GetInvocationList())
            {
                try
                {
                    _handler.DynamicInvoke(a_sender, a_args);
                }
                catch (Exception ex)
                {
                    DebugMini.Error("event handler failed:", ex);
                }
            }
        }

        public static bool isValidGuid(string a_text)
        {
            Guid _guid;
            return Guid.TryParse(a_text, out _guid);
        }

        /// <summary>
        /// Gives a table adapter the server's connection; the adapters here bring their own.
        /// </summary>
        public static void fillAdapter(object a_adapter)
        {
        }
    }
}
