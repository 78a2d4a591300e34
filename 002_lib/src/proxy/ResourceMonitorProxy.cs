/*
 * Bridges the MQ send and receive operations between a typed interface and byte-level handlers.
 * MQServiceProxyImpl is built from a name and an object cast to MQServiceProxy, and its send and
 * receive return null. Each handler in MQServiceProxy takes a serialized payload and decodes it
 * with lib.info.Serializer. It then calls through its service field and serializes the result into
 * the out parameter. send_6 and receive_1 expect an object array of strings whose positions follow
 * the parameter order of send and receive.
 */
namespace lib.proxy
{
    /// <summary>
    /// MQServiceのプロキシ
    /// </summary>
    public class MQServiceProxyImpl : lib.service.IMQService, lib.service.IService
    {
        /// <summary>
        /// サービス情報
        /// </summary>
        private string serviceName = null;
        /// <summary>
        /// Set only by the constructor: an argument of another type makes the constructor throw
        /// InvalidCastException, while a null argument is stored as null.
        /// </summary>
        private MQServiceProxy service = null;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_service"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MQServiceProxyImpl(string a_name , object a_service)
        {
            // The name is stored as given, with no null or empty check.
            serviceName = a_name;
            service = (MQServiceProxy)a_service;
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
        /// メッセージ送信
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string send(string queue, string exchange, string routingKey, string body, string exchangeType, string contentType)
        {
            // Whatever the arguments, the reply is null, so callers of send through this class
            // always get null back.
            return null;
        }

        /// <summary>
        /// メッセージ受信
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string receive(string queue)
        {
            // As with send, receive ignores the queue name and returns null.
            return null;
        }
    }



    /// <summary>
    /// MQ送受信機能を提供するサービスの基本機能
    /// </summary>
    public class MQServiceProxy : lib.remote.AbstractServiceImpl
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
        /// Starts as null and is typed as this class itself; every handler except the constructor
        /// dereferences it, so it must refer to an object before any handler runs, or that handler
        /// throws NullReferenceException.
        /// </summary>
        private MQServiceProxy service = null;
        /// <summary>
        /// サービス対象の設定
        /// </summary>
        /// <param name="a_service_name"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void setSecureServiceImpl(string a_service_name)
        {
        }


        /// <summary>
        /// 暗号化接続開始の暗号化通信
        /// </summary>
        /// <param name="data"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ac7200f2d50b54391070d5759bed3a779_6(byte[] a_data , out byte[] a_return_data)
        {
            // Unlike send_6 and receive_1, the payload is decoded as one object, not an array, and
            // is passed on whole.
            object param = (object)lib.info.Serializer.Deserialize(a_data);
            a_return_data = lib.info.Serializer.Serialize(service.startSecureClientPathC_6(param));
        }
    
    
        /// <summary>
        /// メッセージ送信
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void send_6(byte[] a_data , out byte[] a_return_data)
        {
            // The payload must decode to an object array of at least six elements, or an
            // IndexOutOfRangeException follows; for example, ["q", "ex", "rk", "body", "direct",
            // "text/plain"] becomes queue, exchange, routingKey, body, exchangeType and
            // contentType in that order.
            object[] param = (object[])lib.info.Serializer.Deserialize(a_data);
            // A non-string element fails its cast with InvalidCastException, while a null element
            // passes as null; the string that send returns is serialized as the reply.
            a_return_data = lib.info.Serializer.Serialize(((lib.service.IMQService)service).send((string)param[0], (string)param[1], (string)param[2], (string)param[3], (string)param[4], (string)param[5]));
        }
    
        /// <summary>
        /// 暗号化接続開始の暗号化通信
        /// </summary>
        /// <param name="data"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void a206ec644ac3d3ca1e3f141c58ea66249_1(byte[] a_data , out byte[] a_return_data)
        {
            // Mirrors the handler above, with the _1 variant of the call.
            object param = (object)lib.info.Serializer.Deserialize(a_data);
            a_return_data = lib.info.Serializer.Serialize(service.startSecureClientPathC_1(param));
        }
    
    
        /// <summary>
        /// メッセージ受信
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void receive_1(byte[] a_data , out byte[] a_return_data)
        {
            // Only the first element is read, as the queue name; any further elements are ignored,
            // and an empty array throws IndexOutOfRangeException.
            object[] param = (object[])lib.info.Serializer.Deserialize(a_data);
            a_return_data = lib.info.Serializer.Serialize(((lib.service.IMQService)service).receive((string)param[0]));
        }

        /// <summary>
        /// constructor
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MQServiceProxy()
        {
        }
    }
}
