/*
 * Gives the job debug output lines and passes its statements to the scheduler's query, which binds
 * no values and renames no columns.
 */
using System.Data;

namespace lib.util
{
    public partial class FileInterfaceScheduleJob
    {
        private void debugOut(object a_msg)
        {
            System.Diagnostics.Debug.WriteLine(a_msg);
        }

        private DataTable QueryDBNoAlias(string a_sql)
        {
            return FileInterfaceScheduler.QueryDBNoAlias(a_sql);
        }
    }
}
