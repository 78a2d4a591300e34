/*
 * Drives API clients by server id: start, stop, status lookup, and sending custom or built-in
 * messages. A synchronous send returns a reply, while the asynchronous send takes a callback entry
 * instead.
 */
using System;
using lib.info;

namespace lib.service
{
    public interface IAPIClientRoutingService
    {
        void connectServerService();
        void startApiClient(string a_server_id);
        void stopApiClient(string a_server_id);
        String findApiclientStatus(String a_server_id);
        CustomReply sendCustomRequest(String a_server_id, CustomRequest a_req);
        lib.api.msg.BuiltInAPIMessage sendSyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg);
        void sendAsyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback);
    }
}
