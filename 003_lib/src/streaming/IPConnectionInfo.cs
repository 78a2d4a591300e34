/*
 * A serializable holder of the host name a listener is bound to and an untyped list of its
 * sockets.
 */
using System;
using System.Collections;

namespace lib.streaming
{
    [Serializable]
    public class IPConnectionInfo
    {
        public string hostnameListenedOn;
        public ArrayList sockets;
    }
}
