/*
 * Declares the API client side. A controller starts, stops, queries and sends through clients
 * chosen by server id. Each client has its own lifecycle and send calls. A processor hook runs
 * before a message is sent and after its reply arrives.
 */
using System;
using lib.util;

namespace lib.interfaces
{
    public
	interface IAPIClientController
	{
		void startApiClient(String a_server_id);
		void stopApiClient(String a_server_id);
		String findApiclientStatus(String a_server_id);
		lib.api.msg.BuiltInAPIMessage sendSyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg);
		lib.info.CustomReply sendCustomRequest(String a_server_id, lib.info.CustomRequest a_req);
		/// <summary>
		/// The async send takes a callback entry and returns nothing, unlike sendSyncMessage, which
		/// returns the reply.
		/// </summary>
		void sendAsyncMessage(String a_server_id, lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback);
	}

	public
	interface IAPIClient
	{
		void setHost(APIClientController a_api_client_controller);
        bool ensureConnected();
		void start(String a_server_id, String a_sites, String a_hosts, int a_port, String a_encrypt_info, String a_remark, Boolean a_connect_now);
		void stop();
		String getStatus();
		lib.api.msg.BuiltInAPIMessage sendSyncMessage(lib.api.msg.BuiltInAPIMessage a_msg);
		lib.info.CustomReply sendCustomRequest(lib.info.CustomRequest a_req);
		void sendAsyncMessage(lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback);
	}

    public
        interface IAPIClientProcessor
    {
        void before_send_process(lib.api.msg.BuiltInAPIMessage a_input_msg);
        void after_received_process(lib.api.msg.BuiltInAPIMessage a_req_msg, lib.api.msg.BuiltInAPIMessage a_resp_msg);
    }
}
