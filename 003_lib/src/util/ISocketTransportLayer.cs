namespace lib.util
{
    /// <summary>
    /// A part that carries messages over a socket.
    /// </summary>
    public interface ISocketTransportLayer
    {
    }
}
