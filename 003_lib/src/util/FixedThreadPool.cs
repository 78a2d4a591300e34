using System.Threading;

namespace lib.util
{
    /// <summary>
    /// Runs work items on the process thread pool.
    /// </summary>
    public class FixedThreadPool
    {
        public void queue(WaitCallback a_callback, object a_state)
        {
            ThreadPool.QueueUserWorkItem(a_callback, a_state);
        }
    }
}
