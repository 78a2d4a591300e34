/*
 * Bit flags for the days a file interface job runs on, one per weekday plus EVERYDAY in the lowest
 * bit, combined with bitwise OR, so MONDAY | FRIDAY is 34.
 */
using System;
using lib.util;
using lib.exception;
using lib.data;

namespace lib.util
{
    public class FileInterfaceScheduleDay
    {
        public const Int32 EVERYDAY     = 1;
        public const Int32 MONDAY       = 2;
        public const Int32 TUESDAY      = 4;
        public const Int32 WEDNESDAY    = 8;
        public const Int32 THURSDAY     = 16;
        public const Int32 FRIDAY       = 32;
        public const Int32 SATURDAY     = 64;
        public const Int32 SUNDAY       = 128;
        

        public FileInterfaceScheduleDay()
        {
        }
    }
}
