/*
 * Formats each audit entry or exception as one trace line, with key and update fields comma-joined
 * in brackets; the engine's site audit passes null field lists, which print as empty brackets.
 */
using System;
using System.Diagnostics;

namespace lib.data
{
    /// <summary>
    /// Writes audit trail entries of the data engine to the trace output.
    /// </summary>
    public class AuditTrailLogger
    {
        public const string AUDIT_LEVEL_READ = "R";

        public void log(string a_table_name, string[] a_pk_fields, string[] a_update_fields, string a_action, string a_message)
        {
            // For example, table T, keys {"ID"}, null update fields, action "U" and message "1"
            // give "audit T [ID] [] U: 1".
            Trace.WriteLine(String.Format("audit {0} [{1}] [{2}] {3}: {4}", a_table_name, String.Join(",", a_pk_fields ?? new string[0]),
                String.Join(",", a_update_fields ?? new string[0]), a_action, a_message));
        }

        public void logException(Exception a_exception)
        {
            Trace.WriteLine("audit exception: " + a_exception);
        }
    }
}
