using System;
using System.Text;

namespace lib.data.sql
{
    /// <summary>
    /// Reads the values DefaultEscapeSerializer writes: a string as its UTF-8 bytes to the end of
    /// the data, an int as a presence byte and the four bytes of the value.
    /// </summary>
    public class DefaultRetrieveSerializer
    {
        public static string s_string(byte[] a_data)
        {
            return s_string(a_data, 0);
        }

        public static string s_string(byte[] a_data, int a_offset)
        {
            return a_data == null ? null : Encoding.UTF8.GetString(a_data, a_offset, a_data.Length - a_offset);
        }

        /// <summary>
        /// The int whose four bytes start at a_offset, after its presence byte.
        /// </summary>
        public static int N_Int(byte[] a_data, int a_offset)
        {
            return BitConverter.ToInt32(a_data, a_offset);
        }
    }

    public class DefaultEscapeSerializer
    {
        public static void s_string(string a_value, out byte[] a_data)
        {
            a_data = a_value == null ? null : Encoding.UTF8.GetBytes(a_value);
        }

        public static void N_Int(int? a_value, out byte[] a_data)
        {
            a_data = new byte[5];
            if (a_value.HasValue)
            {
                a_data[0] = 1;
                BitConverter.GetBytes(a_value.Value).CopyTo(a_data, 1);
            }
        }
    }
}
