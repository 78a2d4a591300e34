namespace lib.data
{
    /// <summary>
    /// The server's processing settings file.
    /// </summary>
    public class ServerProcessingConfigAttribute
    {
    }
}
