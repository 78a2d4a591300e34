/*
 * Groups the string constants used by the API message layer: encryption mode names, server and
 * client message types, task keys, the SERVER or CLIENT mode, internal link identifiers and
 * corporate-action message types. Every class holds only const strings and no logic, so any other
 * code that matches on these values depends on the exact literals.
 */
namespace lib.info
{
  public class APIServerEncryptionMode
  {
    public const string BLOWFISH = "blowfish";
    public const string AES256 = "aes256";
  }

  public class DefaultAPIServerMessageType
  {
    public const string Login = "login";
    public const string Response = "response";
    public const string KeepAlive = "keep_alive";
  }

  /// <summary>
  /// Holds the same three literals as the server-side message type class, so a value taken from
  /// either class compares equal.
  /// </summary>
  public class DefaultAPIClientMessageType
  {
    public const string Login = "login";
    public const string Response = "response";
    public const string KeepAlive = "keep_alive";
  }

  /// <summary>
  /// Each task key's value is identical to its member name.
  /// </summary>
  public class DefaultAPIMsgTask
  {
    public const string SqlKey                = "SqlKey";
    public const string RespSqlKey            = "RespSqlKey";
    public const string APIServerProcessor           = "APIServerProcessor";
    public const string APIClientB4SendProcessor     = "APIClientB4SendProcessor";
    public const string APIClientAfReceivedProcessor = "APIClientAfReceivedProcessor";
  }

  public class DefaultAPIServerMode
  {
    public const string SERVER = "SERVER";
    public const string CLIENT = "CLIENT";
  }

  public class DefaultAPIClientServerID
  {
    public const string InternalFrontToBack = "INTERNAL_F2B";
    public const string InternalBackToFrint = "INTERNAL_B2F";
  }

  public class DefaultAPIMsgType {
    public const string CorpEvents = "corp_events";
    public const string CorpSubmitOption = "corp_submit_option";
    public const string CorpCancelOption = "corp_cancel_option";
    public const string CorpCalcCharge   = "corp_calc_charge";
  }
}
