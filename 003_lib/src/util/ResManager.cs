namespace lib.util
{
    /// <summary>
    /// The server's message texts by key. No texts are loaded on the server, so a key is its own
    /// text.
    /// </summary>
    public class ResManager
    {
        public static readonly ResManager Default = new ResManager();

        public string getString(string a_key)
        {
            return a_key;
        }
    }
}
