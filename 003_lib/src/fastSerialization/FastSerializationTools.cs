using lib.info;

namespace lib.fastSerialization
{
    public class FastSerializationTools
    {
        public static byte[] ManagedToBinary(object a_obj)
        {
            return Serializer.Serialize(a_obj);
        }

        /// <summary>
        /// The object the bytes hold; the type's default for no bytes.
        /// </summary>
        public static T BinaryToManaged<T>(byte[] a_data)
        {
            return a_data == null ? default(T) : (T)Serializer.Deserialize(a_data);
        }
    }
}
