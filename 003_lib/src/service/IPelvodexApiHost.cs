/*
 * A host with a read-write SiteId. It processes an API message string under an id and returns an
 * SMSServer for a test routing by site, country code, notify code and resend flag.
 */
using lib.util;

namespace lib.service
{
    public interface IPelvodexApiHost
    {
        string SiteId { get; set; }
        void loadSmsSetting();
        void processApiMessage(string a_apiMsg, string a_id);
        void purgeConnection();
        void connectServerService();
        SMSServer testSMSRouting(string a_site, string a_countryCode, string a_notifyCode, bool a_resendFlag);
        void showConsole(string a_site);
    }
}
