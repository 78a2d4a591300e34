using System.Collections;

namespace lib.batch
{
    public class QueueManagerBatch
    {
        /// <summary>
        /// The functions a queue manager's socket receiver runs for what it receives; none are
        /// added here.
        /// </summary>
        public static IList CreateFunctionTable()
        {
            return new ArrayList();
        }
    }
}
