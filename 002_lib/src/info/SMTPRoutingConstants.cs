/*
 * SMTP routing constants: a notify-code wildcard and two uint priority weights, 16 for a
 * notify-code match and 1 for the default match.
 */
namespace lib.info
{
  public class SMTPRoutingPriority
  {
    public const uint _MATCH_NOTIFY_CODE = 16;
    public const uint _DEFAULT_MATCH = 1;
  }

  public class SMTPRoutingConstants
  {
    public const string _ALL_NOTIFY_CODE = "_ALL_";
  }
}
