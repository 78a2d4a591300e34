using System.Collections.Generic;
using System.Data;

namespace lib.data
{
    /// <summary>
    /// Turns the rows written to a table into audit trail records, when the server keeps them
    /// (app setting AuditLogTableEnabled = true).
    /// </summary>
    public class logManager
    {
        public static bool isLogTableEnabled()
        {
            return "true" == lib.util.Utility.GetAppSetting("AuditLogTableEnabled");
        }

        public static void writeRecordTableLog(DataTable a_log_table, DataTable a_result_log_table, AuditLogParameter a_log_param, string a_audit_level, ref List<AuditLogParameter> a_site_audit_logs)
        {
            if (a_log_table == null)
                return;
            foreach (DataRow row in a_result_log_table.Rows)
            {
                AuditLogParameter log = new AuditLogParameter();
                log.putAll(a_log_param);
                foreach (DataColumn col in a_result_log_table.Columns)
                    if (col.ColumnName.StartsWith("AC_"))
                        log[col.ColumnName] = row[col];
                a_site_audit_logs.Add(log);
            }
        }
    }
}
