using System;

namespace lib.util
{
    public class AssemblyUtil
    {
        /// <summary>
        /// The weekday as the main database numbers it (SQL Server's default, Sunday = 1 to
        /// Saturday = 7); the site has no day setting of its own here.
        /// </summary>
        public static string getDOWStringFromDOWNumberAtSQLServer_mainDB(DateTime a_time, int a_site)
        {
            return ((int)a_time.DayOfWeek + 1).ToString();
        }
    }
}
