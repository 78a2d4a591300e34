namespace lib.service
{
    /// <summary>
    /// Marks a class that is registered as a server service.
    /// </summary>
    public interface IService
    {
    }
}
