/*
 * Routes watchdog events from byte payloads to the processEvent call of the IWatchDogService
 * interface. WatchDogServiceProxyImpl stores a name and an object cast to WatchDogServiceProxy,
 * and its interface methods have empty bodies. In WatchDogServiceProxy, processEvent_2 decodes an
 * event type and event data and forwards them through the service field. The two _client helpers
 * run a caller-supplied delegate instead, one with the decoded array and one with no arguments.
 * Every handler here writes null as its reply, because the operations they serve return nothing.
 */
using lib.info;

namespace lib.proxy
{
    /// <summary>
    /// WatchDogEventインターフェース
    /// </summary>
    public class WatchDogServiceProxyImpl : lib.service.IWatchDogService, lib.service.IService
    {
        /// <summary>
        /// サービス情報
        /// </summary>
        private string serviceName = null;
        /// <summary>
        /// Filled only by the constructor cast, so it holds either a WatchDogServiceProxy or null.
        /// </summary>
        private WatchDogServiceProxy service = null;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_service"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WatchDogServiceProxyImpl(string a_name , object a_service)
        {
            serviceName = a_name;
            // An argument that is not a WatchDogServiceProxy makes construction fail with
            // InvalidCastException.
            service = (WatchDogServiceProxy)a_service;
        }

        /// <summary>
        /// デバッグ情報の出力
        /// </summary>
        /// <param name="a_msg"></param>
        /// <param name="a_param"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        /// <summary>
        /// サーバ通報用のサービスに接続するための情報の通知
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void connectServerService()
        {
        }

        /// <summary>
        /// WatchDogEventの処理
        /// </summary>
        /// <param name="a_eventType"></param>
        /// <param name="a_eventData"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void processEvent(string a_eventType , WatchDogEventData a_eventData)
        {
        }

        /// <summary>
        /// Has an empty body, and its byte-level counterpart a574ca4e869276c5b2cd6393b75a9b099_2
        /// below only sets a null reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void a574ca4e869276c5b2cd6393b75a9b099()
        {
        }
    }



    /// <summary>
    /// ジョブスケジューラーからのイベントに対応するサービスの基本機能
    /// </summary>
    public class WatchDogServiceProxy : lib.remote.AbstractServiceImpl
    {
        /// <summary>
        /// デバッグ情報の出力
        /// </summary>
        /// <param name="a_msg"></param>
        /// <param name="a_param"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        /// <summary>
        /// Starts as null, and processEvent_2 dereferences it, so it must be set before that
        /// handler runs.
        /// </summary>
        private WatchDogServiceProxy service = null;
        /// <summary>
        /// サービス対象の設定
        /// </summary>
        /// <param name="a_service_name"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void setSecureServiceImpl(string a_service_name)
        {
        }


    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void a574ca4e869276c5b2cd6393b75a9b099_2(byte[] a_data , out byte[] a_return_data)
        {
            // C# requires an out parameter to be assigned before return, so null is written here;
            // the payload is never read.
            a_return_data = null;
        }
    
        /// <summary>
        /// WatchDogEventの処理
        /// </summary>
        /// <param name="a_data"></param>
        /// <param name="a_return_data"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void processEvent_2(byte[] a_data, out byte[] a_return_data)
        {
            // The payload must decode to an object array of at least two elements, a string and
            // then a WatchDogEventData, for example ["started", data]; a wrong type fails its cast
            // with InvalidCastException.
            object[] param = (object[])lib.info.Serializer.Deserialize(a_data);
            ((lib.service.IWatchDogService)service).processEvent((string)param[0], (lib.info.WatchDogEventData)param[1]);
            // The reply is null because processEvent is void.
            a_return_data = null;
        }

        /// <summary>
        /// Decodes the event type and data of a processEvent request and hands them to the call;
        /// the reply is null, as processEvent returns nothing.
        /// </summary>
        protected void processEvent_2_client(byte[] a_data, out byte[] a_return_data, System.Action<object[]> a_call)
        {
            // Only the cast to object[] is checked here, and the delegate receives the whole array
            // and does its own element casts; if the delegate throws, the exception propagates
            // before the reply is set.
            a_call((object[])lib.info.Serializer.Deserialize(a_data));
            a_return_data = null;
        }

        /// <summary>
        /// The payload is not read at all; only the delegate is invoked.
        /// </summary>
        protected void a574ca4e869276c5b2cd6393b75a9b099_2_client(byte[] a_data, out byte[] a_return_data, System.Action a_call)
        {
            a_call();
            // As with processEvent_2_client, the reply is null because the call returns nothing.
            a_return_data = null;
        }

        /// <summary>
        /// constructor
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WatchDogServiceProxy()
        {
        }
    }
}
