using System;
using System.Globalization;

namespace lib.util
{
    public class StringUtil
    {
        /// <summary>
        /// The date and time as the database reads them: "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public static string dateString(DateTime a_time)
        {
            return a_time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string dateString(DateTime a_time, string a_format)
        {
            return a_time.ToString(a_format, CultureInfo.InvariantCulture);
        }

        public static string toMySQLCommandFormat(DateTime a_time)
        {
            return dateString(a_time);
        }

        /// <summary>
        /// The text as a SQL string literal, its quotes doubled; NULL for null.
        /// </summary>
        public static string toSqlValue(string a_value)
        {
            return a_value == null ? "NULL" : "'" + a_value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// The value as text; "" for null or a database null.
        /// </summary>
        public static string nvl(object a_value)
        {
            return a_value == null || a_value == DBNull.Value ? "" : a_value.ToString();
        }

        public static T nvl<T>(T a_value, T a_default) where T : class
        {
            return a_value ?? a_default;
        }

        public static bool isDigitOrAplhabet(string a_text)
        {
            foreach (char _c in a_text)
            {
                if (!Char.IsLetterOrDigit(_c))
                    return false;
            }
            return a_text.Length > 0;
        }

        public static string[] split(string a_text, string a_separator)
        {
            return a_text.Split(new string[] { a_separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Seconds from 1970-01-01 to the date and time given as text, or as a SQL literal when the
        /// text does not read.
        /// </summary>
        public static int ConvertDatetimeToSec(string a_time, string a_sql_time)
        {
            DateTime _time;
            if (!DateTime.TryParse(a_time, CultureInfo.InvariantCulture, DateTimeStyles.None, out _time))
                _time = DateTime.Parse(a_sql_time.Trim('\''), CultureInfo.InvariantCulture);
            return (int)(_time - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
