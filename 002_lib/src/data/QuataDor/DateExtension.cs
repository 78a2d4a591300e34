/*
 * Returns the current local date and time, as DateTime.Now gives it.
 */
using System;

namespace lib.data.QuataDor
{
    public class DateExtension
    {
        public static DateTime getSystemDate()
        {
            return DateTime.Now;
        }
    }
}
