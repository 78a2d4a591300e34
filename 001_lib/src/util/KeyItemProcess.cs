using System.Threading;

namespace lib.util
{
    /// <summary>
    /// A named worker and the callback it runs for its items.
    /// </summary>
    public class KeyItemProcess
    {
        public string name;
        public WaitCallback callback;
        public bool isBackground;

        public KeyItemProcess()
        {
        }

        public KeyItemProcess(string a_name, WaitCallback a_callback, bool a_is_background)
        {
            name = a_name;
            callback = a_callback;
            isBackground = a_is_background;
        }
    }
}
