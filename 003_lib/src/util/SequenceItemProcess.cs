using System.Collections.Generic;
using System.Threading;

namespace lib.util
{
    /// <summary>
    /// Runs a callback for each enqueued item, one at a time in the order they came, on the given
    /// pool (the process thread pool when there is none).
    /// </summary>
    public class SequenceItemProcess
    {
        private FixedThreadPool pool;
        private WaitCallback callback;
        private Queue<object> items = new Queue<object>();
        private bool running;

        public SequenceItemProcess(FixedThreadPool a_pool, WaitCallback a_callback)
        {
            pool = a_pool ?? new FixedThreadPool();
            callback = a_callback;
        }

        public void enqueue(object a_item)
        {
            lock (items)
            {
                items.Enqueue(a_item);
                if (running)
                    return;
                running = true;
            }
            pool.queue(drain, null);
        }

        private void drain(object state)
        {
            while (true)
            {
                object _item;
                lock (items)
                {
                    if (items.Count == 0)
                    {
                        running = false;
                        return;
                    }
                    _item = items.Dequeue();
                }
                callback(_item);
            }
        }
    }
}
