/*
 * Declares a virtual method for each remote call of the PL service. Each method takes the request
 * bytes and returns reply bytes through an out parameter. None of them reads its input; each sets
 * the reply to null, so a caller of this class gets a null reply for every call until a subclass
 * overrides the methods it serves. Methods come in pairs that share a numeric suffix: the first
 * two pairs carry _1, and the rest carry _6.
 */
using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind PLServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class PLServiceProxy : AbstractServiceImpl
    {
        public virtual void add73292d4beca21d53538ba8921f7f3a_1(byte[] __data, out byte[] __outdata)
        {
            // C# requires an out parameter to be set on every path, so this assignment is what
            // lets an otherwise empty body compile; an override must set it as well.
            __outdata = null;
        }

        public virtual void insertPLRecord_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void aeb4485cd74514c9309bd512d101567c2_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void updatePLRecord_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// The suffix is part of the method name, so an override has to repeat it exactly to
        /// replace this method.
        /// </summary>
        public virtual void a4ba2a19ad2c33c2128fc0a76ed055f7f_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLIncomingRecordSummary_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void abda89359308807fe90458370d0e0a6c1_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLIncomingRecordDetail_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a3c5a34f73da749bee8ae1a943c429aab_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLMatchedRecordSummary_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a0c48ff29f34758da72b0bb88b417e622_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLMatchedRecordDetail_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a322da573c5af72bec1de3f4f11b5e3a1_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLUnmatchedSummary_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void abc487e65135a70d0f07ac4d8a296f502_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLUnmatchedDetail_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void aed164852c3350d20bd7102c9c66fd6cc_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getPLMatchedSummary_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a6ff88ebfcc6cc8ebd54d2b0c2062c201_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// Like every method above, this one answers null until a subclass overrides it.
        /// </summary>
        public virtual void getPLMatchedDetail_6(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }
    }
}
