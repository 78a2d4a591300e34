/*
 * Declares a class with no members in the margin data namespace.
 */
namespace lib.margin.data
{
    public class AccountBase
    {
    }
}
