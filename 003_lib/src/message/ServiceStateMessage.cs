using System;
using lib.util;

namespace lib.message
{
    /// <summary>
    /// The state of a service, as its parts tell each other.
    /// </summary>
    [Serializable]
    public class ServiceStateMessage
    {
        public ServiceState state;
    }
}
