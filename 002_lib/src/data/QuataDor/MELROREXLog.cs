namespace lib.data.QuataDor
{
    public class MELROREXLog
    {
        /// <summary>
        /// One trace log per process, written to the trace output.
        /// </summary>
        public class TraceLog
        {
            private static readonly TraceLog instance = new TraceLog();

            public static TraceLog getInstance()
            {
                return instance;
            }

            public void write(string a_msg)
            {
                System.Diagnostics.Trace.WriteLine(a_msg);
            }
        }
    }
}
