using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind NamingServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class NamingServiceProxy : AbstractServiceImpl
    {
        public virtual void a0dcf9e8de25d47f7b58fcc7d64875c1f_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getServiceInfo_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a4d815aa2aaf71a7940b519edcfb65ac7_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void registerServiceInfo_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a3ee90da5bfc48496f580030e8af1050c_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getAllServiceInfo_0(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
