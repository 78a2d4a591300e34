/*
 * Declares the completion delegate taking an ApiMessage, and a base class whose getServerService
 * returns null and whose debugOut discards its output.
 */
using System.Collections;
using System.Net.Sockets;

using lib.util;

namespace lib.interfaces
{
    public delegate void ApiProcessCompleteEventHandler(ApiMessage a_msg);

    public class ApiProcessorBase
    {
        protected IDictionary siteHostInfo = null;

        protected object getServerService(string a_name)
        {
            return null;
        }

        protected void debugOut(object a_msg, params object[] a_param)
        {   
        }
    }
}
