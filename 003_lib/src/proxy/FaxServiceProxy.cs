using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind FaxServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class FaxServiceProxy : AbstractServiceImpl
    {
        public virtual void ac7200f2d50b54391070d5759bed3a779_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void send_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void af2c26f23a233ba7bd97cd06a7e2cb35f_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void sendFaxes_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
