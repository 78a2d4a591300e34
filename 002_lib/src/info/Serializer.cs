/*
 * Each call makes a fresh BinaryFormatter over an in-memory stream, so calls share no state; every
 * type in the graph must be marked serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace lib.info
{
    /// <summary>
    /// Turns an object into bytes and back with the binary formatter.
    /// </summary>
    public class Serializer
    {
        public static byte[] Serialize(object a_obj)
        {
            using (MemoryStream _stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(_stream, a_obj);
                // ToArray copies just the bytes written, before the using block disposes the
                // stream.
                return _stream.ToArray();
            }
        }

        public static object Deserialize(byte[] a_data)
        {
            using (MemoryStream _stream = new MemoryStream(a_data))
            {
                return new BinaryFormatter().Deserialize(_stream);
            }
        }
    }
}
