/*
 * Declares a memberless class alongside the other margin data classes.
 */
namespace lib.margin.data
{
    public class ProductPositionBase
    {
    }
}
