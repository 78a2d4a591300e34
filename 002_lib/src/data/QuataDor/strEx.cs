/*
 * Tests whether a string is null, empty or made only of white space.
 */
namespace lib.data.QuataDor
{
    public class strEx
    {
        public static bool isNullOrWhiteSpace(string a_str)
        {
            return string.IsNullOrWhiteSpace(a_str);
        }
    }
}
