/*
 * Declares a serializable AppException subclass that carries only a message.
 */
using System;

namespace lib.exception
{
    [Serializable]
    public class NoDataException : AppException
    {
        public NoDataException(string a_message) : base(a_message)
        {
        }
    }
}
