using lib.info;
using lib.util;

namespace lib.service
{
    public interface IWatchDogService
    {
        void connectServerService();
        void processEvent(string a_eventType, WatchDogEventData a_eventData);
    }
}
