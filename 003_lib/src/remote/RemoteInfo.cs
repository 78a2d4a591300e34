/*
 * Serializable with no members. INamingService passes it as a service's info.
 */
using System;

namespace lib.remote
{
    [Serializable]
    public class RemoteInfo
    {
    }
}
