/*
 * Declares a memberless interface in lib.info; implementing it requires nothing.
 */
namespace lib.info
{
    public interface IDataTableValidator
    {
    }
}
