/*
 * Declares a class with no fields or methods under lib.margin.data.
 */
namespace lib.margin.data
{
    public class ProductBase
    {
    }
}
