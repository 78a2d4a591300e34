/*
 * An interface with no members, so it can serve only as a type marker.
 */
namespace lib.security
{
    public interface ITwoFactorManager
    {
    }
}
