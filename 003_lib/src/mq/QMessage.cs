using System;

namespace lib.mq
{
    /// <summary>
    /// A queue message carried as streaming binary data, with the code of its text encoding.
    /// </summary>
    [Serializable]
    public class QMessage
    {
        public int encodingCode;
    }
}
