/*
 * A class that declares no members of its own.
 */
namespace lib.service
{
    public class BankSecuritiesMessageAdapter
    {
    }
}
