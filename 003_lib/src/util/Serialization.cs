/*
 * Turns an object into bytes through the info library's Serializer.
 */
namespace lib.util
{
    public class Serialization
    {
        public static byte[] SerializeObjectToBytes(object a_obj)
        {
            return lib.info.Serializer.Serialize(a_obj);
        }
    }
}
