/*
 * Declares UserAccountConfigAttribute as a plain class without any members.
 */
namespace lib.data
{
    public class UserAccountConfigAttribute
    {
    }
}
