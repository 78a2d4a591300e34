/*
 * Empty class in the margin data namespace, declaring no members at all.
 */
namespace lib.margin.data
{
    public class ProductMarginBase
    {
    }
}
