/*
 * An enum whose only value, SERVER, has the underlying value zero.
 */
namespace lib.security
{
    public enum ResourceType
    {
        SERVER
    }
}
