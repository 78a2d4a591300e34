using System;

namespace lib.streaming
{
    /// <summary>
    /// Debug output of the streaming classes.
    /// </summary>
    public class Logger
    {
        public static readonly Logger Default = new Logger();

        public void WriteLn(object a_msg, params object[] a_param)
        {
            System.Diagnostics.Debug.WriteLine(a_msg + " " + String.Join(" ", a_param ?? new object[0]));
        }
    }
}
