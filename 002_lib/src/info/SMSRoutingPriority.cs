/*
 * Bit values ranked with site highest, so any combination that includes site (128) exceeds every
 * combination without it (at most 113).
 */
namespace lib.info
{
    public class SMSRoutingPriority
    {
        public const uint _MATCH__SITE = 128U;

        public const uint _MATCH__COUNTRY_CODE = 64U;

        public const uint _MATCH__RESEND_FLAG = 32U;

        public const uint _MATCH__NOTIFY_CODE = 16U;

        public const uint _DEFAULT_MATCH = 1U;
    }
}
