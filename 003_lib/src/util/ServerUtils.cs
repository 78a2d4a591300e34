/*
 * Holds the constant text "SUCCESS" for use as a key.
 */
namespace lib.util
{
    public class ServerUtils
    {
        public const string SUCCESS_KEY = "SUCCESS";
    }
}
