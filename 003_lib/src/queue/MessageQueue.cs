using System;
using System.Collections.Generic;
using System.Linq;

namespace lib.queue
{
    /// <summary>
    /// Messages kept for queues by name; the distribution filters of the distributors are kept
    /// here.
    /// </summary>
    public class MessageQueue
    {
        private List<QueuedMessage> messages = new List<QueuedMessage>();

        public QueuedMessage[] getQueuedMessages()
        {
            lock (messages)
                return messages.ToArray();
        }

        /// <summary>
        /// Keeps a distributor's filter for a queue type, replacing the filter it had there.
        /// </summary>
        public void splitQueue(string queueType, string destId, bool ready, string receiver, DistributionFilter a_filter, MessageCallback a_callback)
        {
            a_filter.Id = destId;
            a_filter.Ready = ready;
            a_filter.QueueType = queueType;
            a_filter.QueueName = receiver;
            QueuedMessage message = new QueuedMessage(queueType, receiver, a_filter);
            message.callback = a_callback;
            lock (messages)
            {
                messages.RemoveAll(m => m.obj is DistributionFilter f && f.Id == destId && f.QueueType == queueType);
                messages.Add(message);
            }
        }

        /// <summary>
        /// Turns over the readiness of the filters of the queue that the predicate picks, telling
        /// the callback of each.
        /// </summary>
        public void splitQueue(string a_queue, Func<QueuedMessage, bool> a_predicate, MessageCallback a_callback)
        {
            QueuedMessage[] split;
            lock (messages)
                split = messages.Where(m => m.obj is DistributionFilter f && f.QueueName == a_queue && a_predicate(m)).ToArray();
            foreach (QueuedMessage message in split)
            {
                DistributionFilter filter = (DistributionFilter)message.obj;
                filter.Ready = !filter.Ready;
                if (a_callback.onResponse != null)
                    a_callback.onResponse(message, DateTime.Now, null);
            }
        }
    }

    public class OtherQueue
    {
        public static readonly MessageQueue Instance = new MessageQueue();
    }
}
