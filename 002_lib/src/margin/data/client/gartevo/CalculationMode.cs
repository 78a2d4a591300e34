namespace lib.margin.data.client.gartevo
{
    /**
     * Calculation mode code.
     */
    public class CalculationMode
    {
        /** Calculation mode code for basic mode (B). */
        public const string BASIC = "B";
        /** Calculation mode code for leverage mode (L). */
        public const string LEVERAGE = "L";
        /** Calculation mode code for concentration mode (C). */
        public const string CONCENTRATION = "C";
    }
}
