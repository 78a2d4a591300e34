using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind SeqGeneratorImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class SeqGeneratorProxy : AbstractServiceImpl
    {
        public virtual void abf738b56638d67bf714040bd35464dd5_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getNextKey_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void ac9623f033e22e4d40624497654caf60d_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void resetKeyToMin_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a9e553a2579b4f2ea28a70c7b8b7ee92a_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getNextPPSRefNo_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
