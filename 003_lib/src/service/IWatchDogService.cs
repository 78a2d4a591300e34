/*
 * Connects to its server service and passes an event type with WatchDogEventData to processEvent.
 */
using lib.info;
using lib.util;

namespace lib.service
{
    public interface IWatchDogService
    {
        void connectServerService();
        void processEvent(string a_eventType, WatchDogEventData a_eventData);
        void a574ca4e869276c5b2cd6393b75a9b099();
    }
}
