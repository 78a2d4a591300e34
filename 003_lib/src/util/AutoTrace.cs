namespace lib.util
{
    /// <summary>
    /// Touched by remote endpoints as they load; their tracing goes through
    /// System.Diagnostics.Trace as the process configures it.
    /// </summary>
    public class AutoTrace
    {
        public static void touch()
        {
        }
    }
}
