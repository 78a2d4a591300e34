namespace lib.info
{
  public class SqlDataFileCacheOld
  {
    /// <summary>
    /// Adds no members. It is BaseSearchTable&lt;T&gt; under a nested name.
    /// </summary>
    public class FileCache<T> : BaseSearchTable<T>
    {
    }
  }
}
