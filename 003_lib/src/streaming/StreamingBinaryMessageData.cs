using System;
using System.Collections;

namespace lib.streaming
{
    /// <summary>
    /// A message ready for the wire: msg is its 4-byte length header and body the serialized
    /// data.
    /// </summary>
    [Serializable]
    public class StreamingBinaryMessageData
    {
        public byte[] msg;
        public byte[] body;
        public int encodingCode;
        public object Data;
        public IDictionary Profiles = new Hashtable();

        public StreamingBinaryMessageData(object a_data, byte[] a_body)
        {
            Data = a_data;
            body = a_body;
            msg = BitConverter.GetBytes(a_body.Length);
        }
    }
}
