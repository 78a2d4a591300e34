using System;
using System.Runtime.Serialization;

namespace lib.exception
{
    /// <summary>
    /// Base of the application's own exceptions.
    /// </summary>
    [Serializable]
    public class AppException : Exception
    {
        public AppException()
        {
        }

        public AppException(string a_message) : base(a_message)
        {
        }

        /// <summary>
        /// A message key and its parameter, e.g. ("Error.NotFound", "=Product").
        /// </summary>
        public AppException(string a_message_key, string a_param) : base(a_message_key + " " + a_param)
        {
        }

        protected AppException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The message for the user's language; the exception's own message in every language.
        /// </summary>
        public virtual string getLocalizedExceptionMessage(string a_language)
        {
            return Message;
        }
    }
}
