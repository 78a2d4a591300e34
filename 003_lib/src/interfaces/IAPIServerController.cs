/*
 * Two members: connect to the server service, and send a CustomRequest for a CustomReply.
 */
using lib.info;

namespace lib.interfaces
{
    public interface IAPIServerController
    {
        void connectServerService();
        CustomReply sendCustomRequest(string a_server_id, CustomRequest a_req);
    }
}
