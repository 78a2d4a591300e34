/*
 * Exercises queue managers built in memory. One of them queues ORDER messages in a QueueList and
 * raises BeforeDistribute, and its messages are found and removed by type and site. Distribution
 * filters are registered by distributor name and message type, and they are listed only while
 * their distributor is ready. A work queue manager made for a type receives messages queued
 * through a separate manager, so the two share state across instances; each run therefore uses a
 * fresh type name to keep that state apart.
 */
using System;
using System.Collections;
using System.Threading;
using lib.message;
using lib.queue;
using lib.util;
using Xunit;

namespace tests
{
    /// <summary>
    /// The queue manager's queues per type and site, distribution filters and ready
    /// distributors.
    /// </summary>
    public class QueueManagerTest
    {
        /// <summary>
        /// A queue manager whose ORDER messages are kept in queue lists, as subclasses set them up.
        /// </summary>
        private class OrderQueueManager : QueueManager
        {
            public OrderQueueManager()
            {
                // Without this registration ORDER would behave like UNKNOWN below and drop its
                // messages.
                setDefaultQueueClass("ORDER", typeof(QueueList));
            }
        }

        [Serializable]
        private class Order : IStoreable
        {
        }

        [Fact]
        public void queuesFindsAndRemovesMessagesPerTypeAndSite()
        {
            QueueManager manager = new OrderQueueManager();
            // The manager is put in the RUN state before anything is queued, and the test then
            // expects BeforeDistribute to be raised for the queued message.
            manager.serviceStateMessage = new ServiceStateMessage { state = ServiceState.RUN };
            QueueManagerEventArgs distributed = null;
            ManualResetEvent raised = new ManualResetEvent(false);
            // The distribution is cancelled so that it does not read the queue while the test removes from it.
            manager.BeforeDistribute += (s, e) => { distributed = e; e.cancelDistribution = true; raised.Set(); };

            Order order = new Order();
            manager.queueMessage("ORDER", new QueuedMessage("ORDER", "S1", order));
            // A new QueuedMessage with the same type, site and payload is found, so matching does
            // not depend on the queued instance itself; a message with another site or another
            // type is not found.
            Assert.True(manager.containsMessage("ORDER", new QueuedMessage("ORDER", "S1", order)));
            Assert.False(manager.containsMessage("ORDER", new QueuedMessage("ORDER", "S2", order)));
            Assert.False(manager.containsMessage("TRADE", new QueuedMessage("TRADE", "S1", order)));
            Assert.True(raised.WaitOne(5000), "BeforeDistribute was not raised");
            Assert.NotNull(distributed);

            manager.removeQueuedMessage("ORDER", new QueuedMessage("ORDER", "S1", order));
            Assert.False(manager.containsMessage("ORDER", new QueuedMessage("ORDER", "S1", order)));

            // A type without a queue class drops its messages.
            manager.queueMessage("UNKNOWN", new QueuedMessage("UNKNOWN", "S1", order));
            Assert.False(manager.containsMessage("UNKNOWN", new QueuedMessage("UNKNOWN", "S1", order)));
        }

        [Fact]
        public void distributionFiltersMakeReadyDistributors()
        {
            // The Guid keeps the type unique, because the work queue made for it is visible to
            // other managers.
            string type = "TRADE" + Guid.NewGuid().ToString("N");
            UserWorkQueueManager work = new UserWorkQueueManager(type);
            QueueManager manager = new OrderQueueManager();
            // A type that has a work queue but no filters answers an empty list, and a type
            // without a work queue answers null.
            Assert.Empty(manager.getReadyDistributionFilters(type));
            Assert.Null(manager.getReadyDistributionFilters("NO_WORK_QUEUE"));

            DistributionFilter ready = new DistributionFilter();
            DistributionFilter waiting = new DistributionFilter();
            // Filters are keyed by distributor name, and the last argument says whether that
            // distributor starts out ready.
            manager.setDistributionFilter("d1", type, ready, true);
            manager.setDistributionFilter("d2", type, waiting, false);
            Assert.Equal(new object[] { ready }, manager.getReadyDistributionFilters(type).Cast());

            // setReady takes only the distributor name, and it also sets the Ready flag of the
            // filter itself.
            manager.setReady("d2", true);
            object[] filters = manager.getReadyDistributionFilters(type).Cast();
            Assert.Contains(ready, filters);
            Assert.Contains(waiting, filters);
            Assert.True(waiting.Ready);

            manager.setReady("d2", false);
            Assert.Equal(new object[] { ready }, manager.getReadyDistributionFilters(type).Cast());

            // The work queue keeps the messages of its type.
            Order order = new Order();
            manager.queueMessage(type, new QueuedMessage(type, "S1", order));
            Assert.True(work.containsMessage(type, new QueuedMessage(type, "S1", order)));
        }
    }

    internal static class ListExtension
    {
        /// <summary>
        /// Copies the list into a new array so that Assert.Equal can compare the items in order.
        /// </summary>
        public static object[] Cast(this IList a_list)
        {
            object[] items = new object[a_list.Count];
            a_list.CopyTo(items, 0);
            return items;
        }
    }
}
