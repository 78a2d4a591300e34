/*
 * Memberless class; IMarginCalculator.calculateMargin takes it as its input type.
 */
namespace lib.margin.data
{
    public class MarginInputBase
    {
    }
}
