/*
 * Wildcard values for SMS routing; site, country code and notify code share one literal, while the
 * resend flag uses a single letter.
 */
namespace lib.info
{
  public class SMSRoutingConstants
  {
    public const string _ALL_SITE = "_ALL_";
    public const string _ALL_COUNTRY_CODE = "_ALL_";
    public const string _ALL_NOTIFY_CODE = "_ALL_";
    public const string _ALL_RESEND_FLAG = "A";
  }
}
