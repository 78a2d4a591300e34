/*
 * Names two upload result table types, one for an error summary and one for error detail.
 */
namespace lib.info
{
  public class UploadResultTableType
  {
    public const string ErrorMsgSummary = "ErrorMsgSummary";
    public const string ErrorMsgDetail = "ErrorMsgDetail";
  }

}
