/*
 * Passes any object to System.Diagnostics.Debug.WriteLine, which writes its string form.
 */
namespace lib.util
{
    public class Debug
    {
        public static void Out(object a_msg)
        {
            System.Diagnostics.Debug.WriteLine(a_msg);
        }
    }
}
