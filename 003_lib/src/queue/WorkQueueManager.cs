using System.Collections;
using System.Collections.Generic;
using lib.message;

namespace lib.queue
{
    public class WorkQueueManager
    {
        private static Dictionary<string, UserWorkQueueManager> managers = new Dictionary<string, UserWorkQueueManager>();

        internal static void register(string a_queue_type, UserWorkQueueManager a_manager)
        {
            lock (managers)
                managers[a_queue_type] = a_manager;
        }

        /// <summary>
        /// The work queue manager of the queue type; null when the type has none.
        /// </summary>
        public static UserWorkQueueManager findWorkQueueManager(string a_queue_type)
        {
            lock (managers)
            {
                UserWorkQueueManager manager;
                managers.TryGetValue(a_queue_type ?? "", out manager);
                return manager;
            }
        }
    }

    /// <summary>
    /// Keeps the messages of a queue type itself, and tells which of the type's distributors are
    /// ready. Made for a queue type, it takes that type over from the queue manager.
    /// </summary>
    public class UserWorkQueueManager
    {
        private List<QueuedMessage> messages = new List<QueuedMessage>();

        public UserWorkQueueManager(string a_queue_type)
        {
            WorkQueueManager.register(a_queue_type, this);
        }

        public void queueMessage(string a_queue_type, QueuedMessage a_msg)
        {
            lock (messages)
                messages.Add(a_msg);
        }

        public void removeQueuedMessage(string a_queue_type, QueuedMessage a_msg)
        {
            lock (messages)
                messages.RemoveAll(m => m.site == a_msg.site && Equals(m.obj, a_msg.obj));
        }

        public bool containsMessage(string a_queue_type, QueuedMessage a_msg)
        {
            lock (messages)
                return messages.Exists(m => m.site == a_msg.site && Equals(m.obj, a_msg.obj));
        }

        /// <summary>
        /// Told when a site's distributor changed its state; the filters themselves hold it.
        /// </summary>
        public void setReady(string a_site, string a_queue_type, bool a_ready)
        {
        }

        /// <summary>
        /// The filters of the type's distributors that are ready.
        /// </summary>
        public IList getReadyDistributionFilters(string a_queue_type)
        {
            ArrayList filters = new ArrayList();
            foreach (QueuedMessage message in OtherQueue.Instance.getQueuedMessages())
            {
                DistributionFilter filter = message.obj as DistributionFilter;
                if (filter != null && filter.QueueType == a_queue_type && filter.Ready)
                    filters.Add(filter);
            }
            return filters;
        }

        /// <summary>
        /// The procedures to distribute for the request's site; none are kept here.
        /// </summary>
        public Queue<StoreableProc> distributionProcQueue(QueueManager.DistributionRequest a_request)
        {
            return new Queue<StoreableProc>();
        }
    }
}
