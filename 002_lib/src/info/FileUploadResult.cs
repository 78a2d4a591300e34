/*
 * Result code string for an upload whose dates do not match.
 */
namespace lib.info
{
    public class FileUploadResult
    {
        public const string DateNotSame = "DATE_NOT_SAME";
    }
}
