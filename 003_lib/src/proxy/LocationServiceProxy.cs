using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind LocationServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class LocationServiceProxy : AbstractServiceImpl
    {
        public virtual void a8211fdb101a1cf90d5a1165320becf84_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getIpOrigin_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a26931bba25d67719e69561e3d537e624_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getIpOriginIso_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
