/*
 * Exchanges an MQRequest for an MQResponse. Its processor, adapter and config are write-only
 * properties.
 */
using lib.util;

namespace lib.service
{
    public interface IMQClientService
    {
        void connectServerService();
        MQRequestProcessor Processor { set; }
        MQMessageAdapter Adapter { set; }
        MQConfig Config { set; }
        MQResponse sendRequest(MQRequest a_req);
    }
}
