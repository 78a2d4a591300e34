using System;

namespace lib.util
{
    /// <summary>
    /// Debug output of the server's objects, on while a debugger is attached.
    /// </summary>
    public class Debugger
    {
        public static bool isEnabled()
        {
            return System.Diagnostics.Debugger.IsAttached;
        }

        public static void printObjMethod(object a_obj, object a_msg, params object[] a_param)
        {
            System.Diagnostics.Debug.WriteLine(a_obj.GetType().Name + ": " + (a_param == null || a_param.Length == 0 ? Convert.ToString(a_msg) : String.Format(Convert.ToString(a_msg), a_param)));
        }
    }
}
