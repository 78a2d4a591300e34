/*
 * Each day is a distinct power of two, so several days can be ORed into one int; for example,
 * MONDAY|FRIDAY gives 34.
 */
namespace lib.info
{
    public class ReportScheduleDay
    {
        public const int EVERYDAY = 1;

        public const int MONDAY = 2;

        public const int TUESDAY = 4;

        public const int WEDNESDAY = 8;

        public const int THURSDAY = 16;

        public const int FRIDAY = 32;

        public const int SATURDAY = 64;

        public const int SUNDAY = 128;
    }
}
