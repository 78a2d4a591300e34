/*
 * Registers RemoteInfo entries and returns one by name, or all of them as an IList.
 */
using System.Collections;
using lib.remote;

namespace lib.service
{
    public interface INamingService
    {
        RemoteInfo getServiceInfo(string a_name);
        System.Collections.IList getAllServiceInfo();
        void registerServiceInfo(RemoteInfo a_info);
        void connectServerService();
    }
}
