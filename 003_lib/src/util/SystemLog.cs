using System;

namespace lib.util
{
    [Serializable]
    public class SystemLog
    {
    }
}
