using System;

namespace lib.util
{
    /// <summary>
    /// The flags of winmm's PlaySound.
    /// </summary>
    [Flags]
    public enum SoundFlags
    {
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_LOOP = 0x0008,
        SND_FILENAME = 0x00020000
    }
}
