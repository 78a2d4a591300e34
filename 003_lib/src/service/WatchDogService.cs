/*
 * Accepts watch-dog events and handles each on a thread-pool thread. processEvent packs the event
 * type and data into an array and queues it; goProcessEvent unpacks them, stamps the local time
 * and calls the protected processEvent overload, which is empty here so that a subclass supplies
 * the handling.
 */
using System;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Threading;

using lib.data;
using lib.info;
using lib.interfaces;
using lib.streaming;
using lib.util;

namespace lib.service
{
    public class WatchDogService : IWatchDogService, IService
    {
        private WaitCallback funcProcessEvent;

        public WatchDogService()
            : base()
        {
            this.funcProcessEvent = new WaitCallback(this.goProcessEvent);
        }

        public void connectServerService()
        {
        }

        public void a574ca4e869276c5b2cd6393b75a9b099()
        {
        }

        public void processEvent(string a_eventType, WatchDogEventData a_eventData)
        {

            object l_state = new object[] { a_eventType, a_eventData };
            ThreadPool.QueueUserWorkItem(this.funcProcessEvent, l_state);
        }

        /// <summary>
        /// The time is taken when the pool thread runs, not when the event was queued.
        /// </summary>
        public void goProcessEvent(object state)
        {
            object[] l_array = (object[])state;
            string l_eventType = l_array[0] as string;
            WatchDogEventData l_eventData = l_array[1] as WatchDogEventData;

            DateTime l_time = DateTime.Now;

            this.processEvent(l_time, l_eventType, l_eventData);

            return;
        }

        protected virtual void processEvent(DateTime a_time, string a_eventType, WatchDogEventData a_eventData)
        {
        }


    }
}
