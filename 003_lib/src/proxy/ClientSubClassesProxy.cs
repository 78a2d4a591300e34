/*
 * Two byte-level service layers and two more forwarding adapters. APIClientControllerProxy exposes
 * every controller operation as a pair of entry points, one with a hex-like name and one named
 * after the operation plus a number. Each entry point takes packed argument bytes and returns
 * packed reply bytes through an out parameter. The base versions pass each call on to a `service`
 * field of the same type. APIClientControllerImpl overrides all of them: each hex-like entry calls
 * its named twin. The twin unpacks the arguments by position with getData, calls the stored
 * IAPIClientController and packs the result with __return. The routing classes repeat the same two
 * patterns for IAPIClientRoutingService.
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
    /// <summary>
    /// The numeric suffix on each entry point equals the number of arguments its override in
    /// APIClientControllerImpl unpacks: 1 for start, stop and status, 2 for custom and sync, 3 for
    /// async.
    /// </summary>
    public class APIClientControllerProxy : AbstractServiceImpl
	{

		/// <summary>
		/// Every virtual entry point and setSecureServiceImpl delegates to this field. A subclass
		/// that does not override a method falls through to it.
		/// </summary>
		private APIClientControllerProxy service;

		#region コンストラクタ
		public APIClientControllerProxy()
		{
		}
		#endregion

		#region デバッグ用関数

		private void debugOut(object a_msg, params object[] a_param)
		{
			lib.util.SupportFunctions.debugOut(this, a_msg, a_param);
		}
		#endregion

		/// <summary>
		/// APIClientControllerProxyImpl calls this from its constructor with its service name. The
		/// name is passed on unchanged to the delegate.
		/// </summary>
		public override void setSecureServiceImpl(string a_service_name)
		{
			service.setSecureServiceImpl(a_service_name);
		}
		#region 通信メソッド
		/// <summary>
		/// The hex-named entry and startApiClient_1 form one pair for the same operation, so a
		/// caller may use either name.
		/// </summary>
		public virtual void a51bd6cf3fbd49fb8f7f1f91476006cf4_1(byte[] a_data, out byte[] a_return_data)
		{
			service.a51bd6cf3fbd49fb8f7f1f91476006cf4_1(a_data, out a_return_data);
		}
		/// <summary>
		/// Packed arguments: position 0 is the server id string.
		/// </summary>
		public virtual void startApiClient_1(byte[] a_data, out byte[] a_return_data)
		{
			service.startApiClient_1(a_data, out a_return_data);
		}

		/// <summary>
		/// Paired with stopApiClient_1 below.
		/// </summary>
		public virtual void a33a7efce0677e60045e8004c12681c94_1(byte[] a_data, out byte[] a_return_data)
		{
			service.a33a7efce0677e60045e8004c12681c94_1(a_data, out a_return_data);
		}
		public virtual void stopApiClient_1(byte[] a_data, out byte[] a_return_data)
		{
			service.stopApiClient_1(a_data, out a_return_data);
		}

		/// <summary>
		/// Paired with findApiclientStatus_1 below.
		/// </summary>
		public virtual void aa4bc78022d21a78b9078119d0c3e63ff_1(byte[] a_data, out byte[] a_return_data)
		{
			service.aa4bc78022d21a78b9078119d0c3e63ff_1(a_data, out a_return_data);
		}
		public virtual void findApiclientStatus_1(byte[] a_data, out byte[] a_return_data)
		{
			service.findApiclientStatus_1(a_data, out a_return_data);
		}

		/// <summary>
		/// Paired with sendCustomRequest_2; the suffix 2 matches the server id plus the request.
		/// </summary>
		public virtual void ab55a8e78efdfd8f728682c72f330bc3a_2(byte[] a_data, out byte[] a_return_data)
		{
			service.ab55a8e78efdfd8f728682c72f330bc3a_2(a_data, out a_return_data);
		}
		public virtual void sendCustomRequest_2(byte[] a_data, out byte[] a_return_data)
		{
			service.sendCustomRequest_2(a_data, out a_return_data);
		}

		/// <summary>
		/// Paired with sendSyncMessage_2; the suffix 2 matches the server id plus the message.
		/// </summary>
		public virtual void a784b8800ecf9fff0fbf002a97ea786fc_2(byte[] a_data, out byte[] a_return_data)
		{
			service.a784b8800ecf9fff0fbf002a97ea786fc_2(a_data, out a_return_data);
		}
		public virtual void sendSyncMessage_2(byte[] a_data, out byte[] a_return_data)
		{
			service.sendSyncMessage_2(a_data, out a_return_data);
		}

		/// <summary>
		/// Paired with sendAsyncMessage_3; the suffix 3 matches the server id, the message and the
		/// callback entry.
		/// </summary>
		public virtual void a826f8ad017bfca5f34373257eb78a0e9_3(byte[] a_data, out byte[] a_return_data)
		{
			service.a826f8ad017bfca5f34373257eb78a0e9_3(a_data, out a_return_data);
		}
		public virtual void sendAsyncMessage_3(byte[] a_data, out byte[] a_return_data)
		{
			service.sendAsyncMessage_3(a_data, out a_return_data);
		}
		#endregion
	}
    /// <summary>
    /// Each override decodes the call's parameters, calls the stored controller and writes its
    /// reply.
    /// </summary>
    public class APIClientControllerImpl : APIClientControllerProxy, ISecureService
	{
		/// <summary>
		/// The real controller that receives every unpacked call; it is set once in the constructor
		/// and never replaced.
		/// </summary>
		private IAPIClientController service;

		#region コンストラクタ
		public APIClientControllerImpl(IAPIClientController a_service)
		{
			this.service = a_service;
		}
		#endregion

		#region デバッグ用関数

		private void debugOut(object a_msg, params object[] a_param)
		{
			lib.util.SupportFunctions.debugOut(this, a_msg, a_param);
		}
		#endregion

		#region 通信メソッド
		/// <summary>
		/// Delegating to the named twin keeps one decoding path, so both entry names behave
		/// identically.
		/// </summary>
		public override void a51bd6cf3fbd49fb8f7f1f91476006cf4_1(byte[]__data,out byte[] __outdata)
		{
			startApiClient_1(__data, out __outdata);
		}
		public override void startApiClient_1(byte[] __data, out byte[] __outdata)
		{
			// getData reads argument 0 and is told to produce a string; the cast then makes that
			// explicit for startApiClient.
			service.startApiClient((string)getData(__data, 0, typeof(string)));
			// Void operations still produce reply bytes, packed from null, so the caller always
			// receives an out value.
			__return(out __outdata, null);
		}

		public override void a33a7efce0677e60045e8004c12681c94_1(byte[]__data,out byte[] __outdata)
		{
			// Same pattern as the start pair: one string argument and a null reply.
			stopApiClient_1(__data, out __outdata);
		}
		public override void stopApiClient_1(byte[] __data, out byte[] __outdata)
		{
			service.stopApiClient((string)getData(__data, 0, typeof(string)));
			__return(out __outdata, null);
		}

		public override void aa4bc78022d21a78b9078119d0c3e63ff_1(byte[]__data,out byte[] __outdata)
		{
			// Delegates to the named twin, which returns a value.
			findApiclientStatus_1(__data, out __outdata);
		}
		public override void findApiclientStatus_1(byte[] __data, out byte[] __outdata)
		{
			// The status string from the controller is packed directly as the reply.
			__return(out __outdata, service.findApiclientStatus((string)getData(__data, 0, typeof(string))));
		}

		public override void ab55a8e78efdfd8f728682c72f330bc3a_2(byte[]__data,out byte[] __outdata)
		{
			sendCustomRequest_2(__data, out __outdata);
		}
		public override void sendCustomRequest_2(byte[] __data, out byte[] __outdata)
		{
			// Position 0 is decoded as a string and position 1 without a type hint, then cast; if
			// position 1 holds another type, the cast throws InvalidCastException.
			__return(out __outdata, service.sendCustomRequest((string)getData(__data, 0, typeof(string)), (lib.info.CustomRequest)getData(__data, 1)));
		}

		public override void a784b8800ecf9fff0fbf002a97ea786fc_2(byte[]__data,out byte[] __outdata)
		{
			sendSyncMessage_2(__data, out __outdata);
		}
		public override void sendSyncMessage_2(byte[] __data, out byte[] __outdata)
		{
			// Same two-argument layout as the custom request: server id, then the message. The
			// controller's reply message becomes the packed reply.
			__return(out __outdata, service.sendSyncMessage((string)getData(__data, 0, typeof(string)), (BuiltInAPIMessage)getData(__data, 1)));
		}

		public override void a826f8ad017bfca5f34373257eb78a0e9_3(byte[]__data,out byte[] __outdata)
		{
			sendAsyncMessage_3(__data, out __outdata);
		}
		public override void sendAsyncMessage_3(byte[] __data, out byte[] __outdata)
		{
			// Three positions are read: 0 server id, 1 message, 2 callback entry, which is itself
			// rebuilt from the packed bytes.
			service.sendAsyncMessage((string)getData(__data, 0, typeof(string)), (BuiltInAPIMessage)getData(__data, 1), (BuiltInAPIMessageCallBackEntry)getData(__data, 2));
			// A null reply is packed as soon as the controller's sendAsyncMessage returns.
			__return(out __outdata, null);
		}
       
		#endregion
	}
    #region service2

    /// <summary>
    /// APIClientRoutingServiceの中継クラス
    /// </summary>
    public class APIClientRoutingServiceBridgeImpl :IAPIClientRoutingService,IAPIClientController,IService
    {
        /// <summary>
        /// 中継先となるクラス
        /// </summary>
        private IAPIClientRoutingService host;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="a_host">IAPIClientRoutingService</param>
        public APIClientRoutingServiceBridgeImpl(System.Object a_host)
        {
            //中継先の格納
            this.host = a_host as IAPIClientRoutingService;
        }

        #region デバッグ用関数
        /// <summary>
        /// Same debug routing as the other adapters, with this bridge as the source.
        /// </summary>
        private void debugOut(System.Object a_msg, params System.Object[] a_param)
        {
            lib.util.SupportFunctions.debugOut(this, a_msg, a_param);
        }
        #endregion

		/// <summary>
		/// No connection step; the host comes from the constructor.
		/// </summary>
		public void connectServerService()
        {
        }

        /// <summary>
        /// The class also declares IAPIClientController, but the host is held as
        /// IAPIClientRoutingService. The constructor argument must implement that interface, or
        /// host is null and every call throws NullReferenceException.
        /// </summary>
        public virtual void startApiClient(string a_server_id)
        {
            debugOut("CLIENTAPI START");
            host.startApiClient(a_server_id);
        }
        public virtual void stopApiClient(string a_server_id)
        {
            debugOut("CLIENTAPI STOP");
            host.stopApiClient(a_server_id);
        }
        public virtual string findApiclientStatus(string a_server_id)
        {
            // Status is forwarded without a debug line.
            return host.findApiclientStatus(a_server_id);
        }
        public virtual lib.info.CustomReply sendCustomRequest(string a_server_id, lib.info.CustomRequest a_req)
        {
            debugOut(a_server_id + "," + "CLIENTAPI CUSTOM REQUEST");
            // Logs the request object after the server id line.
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
            // The server id is logged before the message body, then the host's reply is returned
            // unchanged.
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
            // Logged the same way as the sync call. The callback entry is passed to the host
            // without being logged.
            debugOut(a_server_id + "," + "CLIENTAPI ASYNC MESSAGE");
            debugOut(a_msg);
            host.sendAsyncMessage(a_server_id, a_msg, a_callback);
        }


    }
    /// <summary>
    /// APIClientRoutingServiceの代理クラス
    /// </summary>
    public class APIClientRoutingServiceProxyImpl:IAPIClientRoutingService,IAPIClientController,IService
    {
        /// <summary>
        /// 所属するサービス名
        /// </summary>
        private string serviceName;
        /// <summary>
        /// 代理先となるリモートクラス
        /// </summary>
        private APIClientRoutingServiceProxy service;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="a_name">所属するサービス名</param>
        /// <param name="a_service">接続するサービス</param>
        public APIClientRoutingServiceProxyImpl(String a_name,System.Object a_service)
        {
            this.serviceName = a_name;
            // Requires an APIClientRoutingServiceProxy; any other object leaves service null and
            // the next line throws.
            this.service = a_service as APIClientRoutingServiceProxy;

            // The service name is pushed once, during construction, before any operation is
            // forwarded.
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
            // Forwarded without logging, like every operation in this proxy adapter.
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
    #region service2

    /// <summary>
    /// APIClientRoutingServiceの中継クラス
    /// </summary>
    public class APIClientRoutingServiceProxy : AbstractServiceImpl
    {
           
        /// <summary>
        /// Every entry point below and setSecureServiceImpl delegate to this field of the same
        /// type.
        /// </summary>
        private APIClientRoutingServiceProxy service;

        #region コンストラクタ
        public APIClientRoutingServiceProxy()
        {
        }
        #endregion

        #region デバッグ用関数

        private void debugOut(object a_msg, params object[] a_param)
        {
            lib.util.SupportFunctions.debugOut(this, a_msg, a_param);
        }
        #endregion

        /// <summary>
        /// Passes the name from APIClientRoutingServiceProxyImpl's constructor on to the delegate.
        /// </summary>
        public override void setSecureServiceImpl(string a_service_name)
        {
            service.setSecureServiceImpl(a_service_name);
        }

        #region 通信メソッド
        /// <summary>
        /// The same paired entry points as APIClientControllerProxy, using the same hex-like names
        /// and suffixes.
        /// </summary>
        public virtual void a51bd6cf3fbd49fb8f7f1f91476006cf4_1(byte[] a_data, out byte[] a_return_data)
        {
            service.a51bd6cf3fbd49fb8f7f1f91476006cf4_1(a_data, out a_return_data);
        }
        public virtual void startApiClient_1(byte[] a_data, out byte[] a_return_data)
        {
            service.startApiClient_1(a_data, out a_return_data);
        }

        public virtual void a33a7efce0677e60045e8004c12681c94_1(byte[] a_data, out byte[] a_return_data)
        {
            service.a33a7efce0677e60045e8004c12681c94_1(a_data, out a_return_data);
        }
        public virtual void stopApiClient_1(byte[] a_data, out byte[] a_return_data)
        {
            service.stopApiClient_1(a_data, out a_return_data);
        }

        public virtual void aa4bc78022d21a78b9078119d0c3e63ff_1(byte[] a_data, out byte[] a_return_data)
        {
            service.aa4bc78022d21a78b9078119d0c3e63ff_1(a_data, out a_return_data);
        }
        public virtual void findApiclientStatus_1(byte[] a_data, out byte[] a_return_data)
        {
            service.findApiclientStatus_1(a_data, out a_return_data);
        }

        public virtual void ab55a8e78efdfd8f728682c72f330bc3a_2(byte[] a_data, out byte[] a_return_data)
        {
            service.ab55a8e78efdfd8f728682c72f330bc3a_2(a_data, out a_return_data);
        }
        /// <summary>
        /// The suffix 2 again marks the server id plus the request.
        /// </summary>
        public virtual void sendCustomRequest_2(byte[] a_data, out byte[] a_return_data)
        {
            service.sendCustomRequest_2(a_data, out a_return_data);
        }

        public virtual void a784b8800ecf9fff0fbf002a97ea786fc_2(byte[] a_data, out byte[] a_return_data)
        {
            service.a784b8800ecf9fff0fbf002a97ea786fc_2(a_data, out a_return_data);
        }
        public virtual void sendSyncMessage_2(byte[] a_data, out byte[] a_return_data)
        {
            service.sendSyncMessage_2(a_data, out a_return_data);
        }

        public virtual void a826f8ad017bfca5f34373257eb78a0e9_3(byte[] a_data, out byte[] a_return_data)
        {
            service.a826f8ad017bfca5f34373257eb78a0e9_3(a_data, out a_return_data);
        }
        /// <summary>
        /// The suffix 3 marks the server id, the message and the callback entry.
        /// </summary>
        public virtual void sendAsyncMessage_3(byte[] a_data, out byte[] a_return_data)
        {
            service.sendAsyncMessage_3(a_data, out a_return_data);
        }
        #endregion
    } 
    #endregion
    
}
