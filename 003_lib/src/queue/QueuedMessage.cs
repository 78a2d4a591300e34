using System;
using System.Collections;

namespace lib.queue
{
    /// <summary>
    /// A message for a queue type at a site; obj is what is queued.
    /// </summary>
    [Serializable]
    public class QueuedMessage
    {
        public string queueType;
        public string site;
        public object obj;
        [NonSerialized]
        public MessageCallback callback;

        public QueuedMessage(string a_queue_type, string a_site, object a_obj)
        {
            queueType = a_queue_type;
            site = a_site;
            obj = a_obj;
        }
    }

    /// <summary>
    /// A payload that queue lists keep.
    /// </summary>
    public interface IStoreable
    {
    }

    /// <summary>
    /// An entry of a queue list; param is the queued payload.
    /// </summary>
    [Serializable]
    public class QueueMessage
    {
        public object param;

        public QueueMessage(object a_param)
        {
            param = a_param;
        }
    }

    /// <summary>
    /// A payload naming the procedure that handles it.
    /// </summary>
    [Serializable]
    public class ProcMessage : IStoreable
    {
        public string proc;
    }

    /// <summary>
    /// The queue manager's messages to itself.
    /// </summary>
    [Serializable]
    public class QueueManagerMessage : QueuedMessage
    {
        public const string DISTRIBUTE_MSG = "DISTRIBUTE";
        public const string REMOVE_AFTER_DISTRIBUTE_MSG = "REMOVE_AFTER_DISTRIBUTE";
        public const string SET_READY_DISTRIBUTION_MSG = "SET_READY_DISTRIBUTION";
        public const string UNSET_DISTRIBUTION_READY_MSG = "UNSET_DISTRIBUTION_READY";

        public object param;

        public QueueManagerMessage(string a_msg_type, string a_name = "", string site = null)
            : base(a_msg_type, site, a_name)
        {
        }
    }

    public class QueueUtility
    {
        /// <summary>
        /// The default site, and the queue type of the manager's own messages.
        /// </summary>
        public const string Default = "DEFAULT";
        public const string ALL = "ALL";
    }

    /// <summary>
    /// What a distribution sends: the queued payloads and the filters of the distributors.
    /// </summary>
    [Serializable]
    public class DistributionMessage
    {
        public ArrayList objects;
        public ArrayList filters = new ArrayList();

        public DistributionMessage(int a_capacity, ArrayList a_objects)
        {
            objects = a_objects;
            objects.Capacity = Math.Max(objects.Capacity, a_capacity);
        }
    }

    /// <summary>
    /// Which distributor gets a queue type's messages, and whether it is ready for them.
    /// </summary>
    [Serializable]
    public class DistributionFilter
    {
        public string Id;
        public bool Ready;
        public string QueueName;
        public string QueueType;
        public string Lotno;
    }

    /// <summary>
    /// What a distributor is told about its messages.
    /// </summary>
    public class DistributionCallback
    {
        public Action<QueuedMessage> onTimeout;
        public Action<QueuedMessage, DateTime> onResponse;
    }

    public class MessageCallback
    {
        public Action<QueuedMessage> onTimeout;
        public Action<QueuedMessage, DateTime, object> onResponse;
    }

    public delegate void QueueManagerEventHandler(object sender, QueueManagerEventArgs e);

    /// <summary>
    /// A streaming filter that takes the messages of every site.
    /// </summary>
    public interface AllSiteStreamingFilter
    {
    }
}
