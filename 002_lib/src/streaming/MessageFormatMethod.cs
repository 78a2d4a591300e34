/*
 * Two ways a message can be formatted: as binary or as text.
 */
namespace lib.streaming
{
    public enum MessageFormatMethod
    {
        Binary,
        Text
    }
}
