using System;

namespace lib.data
{
    public class ConvertHelper
    {
        /// <summary>
        /// The kind of the date and time, written ahead of its UTC file time.
        /// </summary>
        public static int dateTimeToInt(DateTime a_value)
        {
            return (int)a_value.Kind;
        }

        public static DateTime intToDateTime(int a_kind, long a_utc_file_time)
        {
            DateTime _utc = DateTime.FromFileTimeUtc(a_utc_file_time);
            switch ((DateTimeKind)a_kind)
            {
                case DateTimeKind.Utc:
                    return _utc;
                case DateTimeKind.Local:
                    return _utc.ToLocalTime();
                default:
                    return DateTime.SpecifyKind(_utc.ToLocalTime(), DateTimeKind.Unspecified);
            }
        }
    }
}
