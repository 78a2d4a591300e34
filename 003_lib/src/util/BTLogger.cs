/*
 * Writes an error message as one line to System.Diagnostics.Trace under the category "ERROR".
 */
using System.Diagnostics;

namespace lib.util
{
    public class BTLogger
    {
        public static void logErrorMessage(string a_msg)
        {
            Trace.WriteLine(a_msg, "ERROR");
        }
    }
}
