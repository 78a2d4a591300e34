/*
 * Upload status sequence codes for three IPO upload kinds, held as the strings 400, 401 and 402;
 * compare them as text, not numbers.
 */
namespace lib.info
{
  public class UploadStatusSeq 
  { 
    public const string ViewProductIPO_UploadReferenceData  = "400";
    public const string ViewProductIPO_UploadPorductAPP     = "401";
    public const string ViewProductIPO_UploadPorductAllotment = "402";

  }
}
