/*
 * Contract for margin calculation: one method mapping a MarginInputBase to a MarginOutputBase.
 */
using lib.margin.data;

namespace lib.margin.interfaces
{
    public interface IMarginCalculator
    {
        MarginOutputBase calculateMargin(MarginInputBase a_marginInput);
    }
}
