/*
 * Looks up an IP address's origin in two forms. The database file name and its download path are
 * write-only properties.
 */
using lib.util;

namespace lib.service
{
    public interface ILocationService
    {
        void initService();
        string DbFilename { set; }
        string DbDownloadPath { set; }
        void loadEngine();
        void connectServerService();
        string getIpOrigin(string a_ip_adress);
        string getIpOriginIso(string a_ip_adress);
        bool checkScheduleTask();
    }
}
