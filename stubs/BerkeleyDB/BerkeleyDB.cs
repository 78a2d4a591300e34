// Type-only stand-in for the Berkeley DB types SearchTable's storage names in its signatures.
namespace BerkeleyDB
{
    public class DatabaseEntry
    {
    }

    public class SecondaryCursor
    {
    }
}
