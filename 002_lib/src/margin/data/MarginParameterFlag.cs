namespace lib.margin.data
{
    public class MarginParameterFlag
    {
        /// <summary>
        /// Zero sets no bit, so checking it never reports true.
        /// </summary>
        public const long NONE          = 0L;
        public const long HKEX_DELAY_PRICE    = 1L;  // Use HKEX Delayed Price in calculation. Default is realtime.

        /// <summary>
        /// Each value is a distinct power of two (bits 16 to 19), so switches combine with OR;
        /// T0_BAL | T2_BAL is 327680.
        /// </summary>
        public const long T0_BAL          = 65536L;   // Allow inclusion of T0 trading balance in calculation.
        public const long T1_BAL          = 131072L;   // Allow inclusion of T1 trading balance in calculation.
        public const long T2_BAL          = 262144L;   // Allow inclusion of T2 trading balance in calculation.
        public const long T3_BAL          = 524288L;   // Allow inclusion of T3 trading balance in calculation.

    }
}
