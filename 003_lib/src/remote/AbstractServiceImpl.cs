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
