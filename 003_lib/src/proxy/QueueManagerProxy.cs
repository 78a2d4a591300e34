/*
 * Declares a virtual method for each remote call of the queue manager. Each method takes request
 * bytes and writes reply bytes to an out parameter. Every method here ignores its input and writes
 * null, so a subclass supplies the real replies by overriding. Names come in pairs that share a
 * numeric suffix, ranging from _0 to _5.
 */
using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind QueueManagerImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class QueueManagerProxy : AbstractServiceImpl
    {
        /// <summary>
        /// This name and a468f18557748fae0810a7b606268bdab_5 below share a stem and differ only by
        /// suffix, as do setDistributionFilter_4 and setDistributionFilter_5. Overriding one of a
        /// pair leaves the other replying null.
        /// </summary>
        public virtual void a468f18557748fae0810a7b606268bdab_4(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void setDistributionFilter_4(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a468f18557748fae0810a7b606268bdab_5(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void setDistributionFilter_5(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a63bc25cf8b5128242db7dd1d6daa7968_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void setReady_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a2dfabf3d66e5cb4d42333b1bd0ee7b33_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// Each method stands alone, so overriding queueMessage_2 does not change
        /// removeQueuedMessage_2, which still writes null.
        /// </summary>
        public virtual void queueMessage_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void ab694222791a643d14d05a2090c73bd4b_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void removeQueuedMessage_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a2defb440ce5297bbadda45962d9ac0d7_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getReadyDistributionFilters_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void aca5431fea1290e4c5e9aad11c087505a_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void setFilter_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a65deef0289ea956a02f3883800175ae4_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// requestStreamingData_2 also writes null here, so a caller receives no bytes from this
        /// class unless a subclass overrides it.
        /// </summary>
        public virtual void requestStreamingData_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a0463ee9ec3a257bd9df125468197a679_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void removeFilter_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a71f06910409fb91673df1dfc48f46895_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// Suffix _0 marks this last pair, which, like the others, writes null.
        /// </summary>
        public virtual void getConnectionInfo_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
