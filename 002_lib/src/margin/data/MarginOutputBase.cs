/*
 * Abstract result of calculateMargin; subclasses must supply getBaseMarketValue as a decimal.
 */
namespace lib.margin.data
{
    public abstract class MarginOutputBase
    {
        public abstract decimal getBaseMarketValue();
    }
}
