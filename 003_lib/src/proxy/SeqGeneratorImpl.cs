/*
 * Serves sequence-generator requests that arrive as byte arrays. Each override decodes its
 * arguments with DefaultRetrieveSerializer, calls the wrapped ISeqGenerator, and writes the answer
 * into the out buffer, either with DefaultEscapeSerializer or, in getNextPPSRefNo_0, by hand. Some
 * operations are exposed under two override names, one readable and one not, and both names in a
 * pair call the same service method. The service reference is set once in the constructor and
 * shared by all handlers.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using lib.data;
using lib.info;
using lib.service;
using lib.util;
using lib.data.sql;

namespace lib.proxy {
    public class SeqGeneratorImpl : SeqGeneratorProxy, ISecureService {
        private ISeqGenerator service;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SeqGeneratorImpl(ISeqGenerator a_service) {
            this.service = a_service;
            this.ENABLE_DEBUGOUT = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param) {
            if (this.ENABLE_DEBUGOUT) {
                doDebugOut("[generator]", a_msg, a_param);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void abf738b56638d67bf714040bd35464dd5_1(byte[] __data, out byte[] __outdata) {
            {
                string a_key = DefaultRetrieveSerializer.s_string(__data);
                // The key value from the service is converted to text with ToString before
                // encoding, so this reply is always written by the string encoder.
                string __result = this.service.getNextKey(a_key).ToString();
                DefaultEscapeSerializer.s_string(__result, out  __outdata);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void getNextKey_1(byte[] __data, out byte[] __outdata) {
            {
                int a_max_length = DefaultRetrieveSerializer.N_Int(__data, 1);
                string a_key = DefaultRetrieveSerializer.s_string(__data, 5);
                string __result = this.service.getNextKey(a_key).ToString();
                DefaultEscapeSerializer.s_string(__result, out  __outdata);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ac9623f033e22e4d40624497654caf60d_1(byte[] __data, out byte[] __outdata) {
            {
                string a_key = DefaultRetrieveSerializer.s_string(__data);
                // getLastKey returns a nullable int, so the reply goes through the nullable-int
                // encoder rather than the string encoder used by the getNextKey handlers.
                int? __result = this.service.getLastKey(a_key);
                DefaultEscapeSerializer.N_Int(__result, out  __outdata);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void resetKeyToMin_1(byte[] __data, out byte[] __outdata) {
            {
                string a_key = DefaultRetrieveSerializer.s_string(__data);
                this.service.resetKeyToMin(a_key);
                // There is nothing to send back, but an out parameter must be assigned before the
                // method returns, so it is set to null.
                __outdata = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void a9e553a2579b4f2ea28a70c7b8b7ee92a_0(byte[] __data, out byte[] __outdata) {
            {
                string __result = this.service.getNextPPSRefNo();
                DefaultEscapeSerializer.s_string(__result, out  __outdata);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void getNextPPSRefNo_0(byte[] __data, out byte[] __outdata) {
            {
                string __result = this.service.getNextPPSRefNo();
                System.IO.MemoryStream __outms;
                System.IO.BinaryWriter __output;
                __outms = new System.IO.MemoryStream();
                __output = new System.IO.BinaryWriter(__outms);
                // The reply is a 4-byte little-endian length written by BinaryWriter, followed by
                // the UTF-8 bytes, and the length counts bytes, not characters. For "AB" the
                // output is 02 00 00 00 41 42, six bytes in all. A null result makes GetBytes
                // throw.
                byte[] __temp = System.Text.Encoding.UTF8.GetBytes(__result);
                __output.Write((int)__temp.Length);
                __output.Write(__temp);
                __output.Flush();
                __outdata = __outms.ToArray();
                return;
            }
        }

        static SeqGeneratorImpl() {
            AutoTrace.touch();
        }
    }
}
