/*
 * Its one member connects the broadcast centre to its server service.
 */
using lib.service;
using lib.util;

namespace lib.service
{
    public interface IBroadcastCentre
    {
        void connectServerService();
    }
}
