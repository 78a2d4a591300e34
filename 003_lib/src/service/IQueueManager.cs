/*
 * Queues, removes and checks objects by queue type. It keeps distribution filters by id, each with
 * a readiness flag and an optional DistributionCallback, and setReady changes a distributor's
 * readiness by its id.
 */
using lib.service;

using lib.queue;

namespace lib.service
{
    public interface IQueueManager
    {
        void queueMessage(string a_queue_type, object a_obj);
        void removeQueuedMessage(string a_queue_type, object a_obj);
        bool containsMessage(string a_queue_type, object a_obj);
        void setDistributionFilter(string a_id, string a_queue_type, DistributionFilter a_filter, bool a_ready);
        void setDistributionFilter(string a_id, string a_queue_type, DistributionFilter a_filter, DistributionCallback a_callback, bool a_ready);
        void setReady(string a_id, bool a_ready);
    }
}
