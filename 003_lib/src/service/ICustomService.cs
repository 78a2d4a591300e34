/*
 * Connects to a server service and exchanges a CustomRequest for a CustomReply.
 */
using lib.info;

namespace lib.service
{
    public interface ICustomService
    {
        void connectServerService();
        CustomReply sendRequest(CustomRequest a_req);
    }
}
