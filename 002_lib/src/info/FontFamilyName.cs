/*
 * Holds two font family names as exact string literals for font lookup.
 */
namespace lib.info
{
  public class FontFamilyName
  {
    public const string MicrosoftJhengHei = "Microsoft JhengHei";
    public const string MicrosoftYaHei = "Microsoft YaHei";
  }
}
