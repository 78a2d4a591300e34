/*
 * Declares the API server contract (start with server, site, host and port settings, init,
 * startServer, per-user client lookup) and a processor that handles a message or returns a reply.
 */
using System;
using lib.api.msg;
using lib.data;
using lib.security;
using BuiltInApiHandler = System.Func<lib.api.msg.BuiltInAPIMessage, lib.api.msg.BuiltInAPIMessage>;
namespace lib.interfaces
{
    public interface IAPIServer
    {
        void start(String a_server_id, String a_sites, String a_hosts, int a_port, String a_encrypt_info, String a_remark);
        void init();
        void startServer();
        IAPIClient getClient(String a_user_code);
    }

    public interface IAPIServerProcessor
    {
        void process(lib.api.msg.BuiltInAPIMessage a_input_msg);
        lib.api.msg.BuiltInAPIMessage process_result(BuiltInAPIMessage a_input_msg);
    }
}
