namespace lib.util
{
    /// <summary>
    /// Helpers and constants of the server's data engine.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// The client application this process runs, if any; none on the server.
        /// </summary>
        public static object getApplicationClient()
        {
            return null;
        }
    }
}
