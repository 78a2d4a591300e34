/*
 * Abstract root for margin calculators: a subclass supplies calculateMargin, turning an input into
 * an output.
 */
using lib.margin.data;
using lib.margin.interfaces;

namespace lib.margin.calculator
{
    public abstract class MarginCalculatorBase : IMarginCalculator
    {
        public abstract MarginOutputBase calculateMargin(MarginInputBase a_marginInput);
    }
}
