using System;
using System.Diagnostics;

namespace lib.remote
{
    /// <summary>
    /// Base of the remote endpoints: each takes a request's bytes and writes its reply's bytes.
    /// </summary>
    public abstract class AbstractServiceImpl : MarshalByRefObject
    {
        public bool ENABLE_DEBUGOUT;
        protected string secureServiceName;

        /// <summary>
        /// Names the service whose calls this endpoint serves.
        /// </summary>
        public virtual void setSecureServiceImpl(string a_service_name)
        {
            secureServiceName = a_service_name;
        }

        protected void doDebugOut(string a_prefix, object a_msg, params object[] a_param)
        {
            Debug.WriteLine(a_prefix + " " + (a_param == null || a_param.Length == 0 ? Convert.ToString(a_msg) : String.Format(Convert.ToString(a_msg), a_param)));
        }

        /// <summary>
        /// The a_index-th parameter of a request that the client wrote as an object array.
        /// </summary>
        protected static object getData(byte[] a_data, int a_index)
        {
            return ((object[])lib.info.Serializer.Deserialize(a_data))[a_index];
        }

        protected static object getData(byte[] a_data, int a_index, Type a_type)
        {
            object _value = getData(a_data, a_index);
            return (_value == null || a_type.IsInstanceOfType(_value)) ? _value : Convert.ChangeType(_value, a_type);
        }

        /// <summary>
        /// The reply to a call that returned: { true, result }.
        /// </summary>
        protected static void __return(out byte[] a_data, object a_result)
        {
            a_data = lib.info.Serializer.Serialize(new object[] { true, a_result });
        }

        /// <summary>
        /// The reply to a call that failed: { false, the exception }.
        /// </summary>
        protected static void __error(out byte[] a_data, Exception a_exception)
        {
            a_data = lib.info.Serializer.Serialize(new object[] { false, a_exception });
        }

        /// <summary>
        /// The secure path of a call with six or one parameters; none is offered here.
        /// </summary>
        public virtual object startSecureClientPathC_6(object a_param)
        {
            return null;
        }

        public virtual object startSecureClientPathC_1(object a_param)
        {
            return null;
        }
    }
}
