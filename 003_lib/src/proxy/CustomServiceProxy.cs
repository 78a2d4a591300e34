using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind CustomServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class CustomServiceProxy : AbstractServiceImpl
    {
        public virtual void a273b127839f6e626e1e02f0caf09d479_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void sendRequest_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
