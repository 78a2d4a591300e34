/*
 * Two adapters implement IAPIClientController by forwarding every call to another object.
 * APIClientControllerBridgeImpl casts its constructor argument to IAPIClientController and passes
 * calls straight through. It writes a debug line before the start, stop, custom, sync and async
 * calls. APIClientControllerProxyImpl casts its argument to APIClientControllerProxy and hands it
 * the service name once, during construction. It then forwards each call with no logging. In both
 * classes connectServerService does nothing.
 */
using System;

using lib.service;
using lib.util;
using lib.remote;
using lib.info;
using lib.api.msg;
using lib.interfaces;
using lib.message;

namespace lib.proxy
{
	#region service
	/// <summary>
    /// APIClientControllerの中継クラス
	/// </summary>
	public class APIClientControllerBridgeImpl:IAPIClientController,IService
	{
		/// <summary>
		/// 中継先となるクラス
		/// </summary>
		private IAPIClientController host;
        /// <summary>
		/// コンストラクタ
		/// </summary>
        /// <param name="a_host">IAPIClientController</param>
        public APIClientControllerBridgeImpl(System.Object a_host)
		{
			//中継先の格納
			this.host = a_host as IAPIClientController;
		}

		#region デバッグ用関数
		/// <summary>
		/// Routes the message and any format parameters to the shared debug output, with this
		/// instance as the source.
		/// </summary>
		private void debugOut(System.Object a_msg, params System.Object[] a_param)
		{
			lib.util.SupportFunctions.debugOut(this, a_msg, a_param);
		}
		#endregion

		/// <summary>
		/// Required by the interface; the bridge needs no connection step because the host is
		/// supplied ready-made in the constructor.
		/// </summary>
		public void connectServerService()
		{ 
		}

		public virtual void startApiClient(string a_server_id)
		{
			debugOut("CLIENTAPI START");
			// The constructor argument must implement IAPIClientController; otherwise the `as`
			// cast leaves host null and this call throws NullReferenceException.
			host.startApiClient(a_server_id);
		}
		public virtual void stopApiClient(string a_server_id)
		{
			debugOut("CLIENTAPI STOP");
			host.stopApiClient(a_server_id);
		}
		public virtual string findApiclientStatus(string a_server_id)
		{
			// Status lookups are forwarded without a debug line, unlike the other operations.
			return host.findApiclientStatus(a_server_id);
		}
		public virtual lib.info.CustomReply sendCustomRequest(string a_server_id, lib.info.CustomRequest a_req)
		{
			debugOut(a_server_id + "," + "CLIENTAPI CUSTOM REQUEST");
			// The request object itself is logged as a second debug entry, after the server id
			// line.
			debugOut(a_req);
			return host.sendCustomRequest(a_server_id, a_req);
		}

		/// <summary>
		/// 通常通信(同期)
		/// </summary>
		/// <param name="a_server_id">送信先の名前</param>
		/// <param name="a_msg">送るメッセージ</param>
		/// <returns>サーバ側から送られてくるメッセージ</returns>
		public virtual BuiltInAPIMessage sendSyncMessage(string a_server_id, BuiltInAPIMessage a_msg)
		{
			debugOut(a_server_id + "," + "CLIENTAPI SYNC MESSAGE");
			debugOut(a_msg);
			return host.sendSyncMessage(a_server_id, a_msg);
		}

		/// <summary>
		/// 通常通信(非同期)
		/// </summary>
		/// <param name="a_server_id"></param>
		/// <param name="a_msg"></param>
		/// <param name="a_callback"></param>
		public virtual void sendAsyncMessage(string a_server_id, BuiltInAPIMessage a_msg, BuiltInAPIMessageCallBackEntry a_callback)
		{
			debugOut(a_server_id + "," + "CLIENTAPI ASYNC MESSAGE");
			debugOut(a_msg);
			host.sendAsyncMessage(a_server_id, a_msg, a_callback);
		}

		
	}
	/// <summary>
	/// APIClientControllerの代理クラス
	/// </summary>
	public class APIClientControllerProxyImpl:IAPIClientController,IService
	{
		/// <summary>
		/// 所属するサービス名
		/// </summary>
		private string serviceName;
		/// <summary>
		/// 代理先となるリモートクラス
		/// </summary>
		private APIClientControllerProxy service;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="a_name">所属するサービス名</param>
		/// <param name="a_service">接続するサービス</param>
        public APIClientControllerProxyImpl(String a_name,System.Object a_service)
		{
			this.serviceName = a_name;
			// The argument must be an APIClientControllerProxy; any other type leaves service
			// null, and the next line then throws NullReferenceException.
			this.service = a_service as APIClientControllerProxy;

			// serviceName is assigned first so that the proxy is told the name during
			// construction, before any operation can be forwarded.
			this.service.setSecureServiceImpl(this.serviceName);
		}
		#region デバッグ用関数

		private void debugOut(System.Object a_msg,params System.Object[] a_param)
		{
			lib.util.SupportFunctions.debugOut(this,a_msg,a_param	);
		}
		#endregion

		public void connectServerService()
		{ 
		}

		public void startApiClient(string a_server_id)
		{
			// Forwarded as is; nothing is logged on this path.
			service.startApiClient(a_server_id);
		}

		public void stopApiClient(string a_server_id)
		{
			service.stopApiClient(a_server_id);
		}

		public string findApiclientStatus(string a_server_id)
		{
			return service.findApiclientStatus(a_server_id);
		}

		public lib.info.CustomReply sendCustomRequest(string a_server_id, lib.info.CustomRequest a_req)
		{
			return service.sendCustomRequest(a_server_id, a_req);
		}

	    public lib.api.msg.BuiltInAPIMessage sendSyncMessage(string a_server_id, lib.api.msg.BuiltInAPIMessage a_msg)
		{
			return service.sendSyncMessage(a_server_id, a_msg);
		}

        public void sendAsyncMessage(string a_server_id, lib.api.msg.BuiltInAPIMessage a_msg, lib.api.msg.BuiltInAPIMessageCallBackEntry a_callback)
		{
			service.sendAsyncMessage(a_server_id,a_msg, a_callback);
		}
	}
	#endregion
}
