/*
 * A class that declares no members of its own.
 */
namespace lib.security
{
    public class PasswordPolicyService
    {
    }
}
