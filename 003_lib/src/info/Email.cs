using System;

namespace lib.info
{
    [Serializable]
    public class Email
    {
    }
}
