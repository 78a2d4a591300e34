namespace lib.func
{
    /// <summary>
    /// The data source address a client is given at start.
    /// </summary>
    public class GetClientInitInfoFunc
    {
        public string url;
        public string host;
    }
}
