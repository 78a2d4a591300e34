/*
 * Where log output goes: to a file or to the console.
 */
namespace lib.util
{
    public enum LogAdapterType
    {
        File,
        Console
    }
}
