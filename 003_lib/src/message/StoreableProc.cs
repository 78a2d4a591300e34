using System;
using lib.queue;

namespace lib.message
{
    /// <summary>
    /// A procedure a work queue keeps for distribution.
    /// </summary>
    [Serializable]
    public class StoreableProc : IStoreable
    {
        public string proc;
    }
}
