namespace lib.service
{
    /// <summary>
    /// Marks a remote endpoint whose calls go through the request security session.
    /// </summary>
    public interface ISecureService
    {
    }
}
