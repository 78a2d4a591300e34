/*
 * Out sends a line to Debug output, and Error sends one to Trace output with the prefix "ERROR".
 */
using System;

namespace lib.util
{
    /// <summary>
    /// Debug output: the message, then its parameters.
    /// </summary>
    public class DebugMini
    {
        public static void Out(object a_msg, params object[] a_param)
        {
            // A null parameter array counts as empty, so the line ends with a trailing space.
            System.Diagnostics.Debug.WriteLine(a_msg + " " + String.Join(" ", a_param ?? new object[0]));
        }

        public static void Error(object a_msg, params object[] a_param)
        {
            System.Diagnostics.Trace.WriteLine("ERROR " + a_msg + " " + String.Join(" ", a_param ?? new object[0]));
        }
    }
}
