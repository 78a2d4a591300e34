using System;
using System.Text;

namespace lib.util
{
    public class Utils
    {
        /// <summary>
        /// The messages of the exception and of each inner exception, one per line.
        /// </summary>
        public static string printAllMessages(Exception a_exception)
        {
            StringBuilder _text = new StringBuilder();
            for (Exception _e = a_exception; _e != null; _e = _e.InnerException)
                _text.AppendLine(_e.GetType().Name + ": " + _e.Message);
            return _text.ToString();
        }
    }
}
