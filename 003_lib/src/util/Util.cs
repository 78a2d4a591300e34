using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace lib.util
{
    /// <summary>
    /// Helpers and constants of the server's data engine.
    /// </summary>
    public class Util
    {
        public const string CO_SYSTEM_SITE = lib.info.ServerConstants.SiteIdSystem;
        public const string CO_SYSTEM = "SYSTEM";

        public const string CO_TableName = "CO.TableName";
        public const string CO_PrimaryKey = "CO.PrimaryKey";
        public const string CO_UpdateField = "CO.UpdateField";
        public const string CO_UserInfo = "CO.UserInfo";
        public const string CO_Status1 = "CO.Status1";
        public const string CO_Status2 = "CO.Status2";
        public const string CO_CheckStatus = "CO.CheckStatus";
        public const string CO_SqlStatement = "CO.SqlStatement";
        public const string CO_AuditLevel = "CO.AuditLevel";

        public const string CO_MAINTENANCE_SUFF = "_MAINT";
        public const string CO_CHECK_SUFF = "_CHECK";
        public const string CO_INSERT = "I";
        public const string CO_INSERT_ACTION = "INSERT";

        /// <summary>
        /// The column of the engine's system date and time query.
        /// </summary>
        public const string CO_DATETIME = "CO_DATETIME";
        public const string CO_SYSDATE = CO_DATETIME;

        /// <summary>
        /// T_SQL_PARAM categories: a fixed value, or a column of the caller's row.
        /// </summary>
        public const char CO_FIX_PARAM = 'F';
        public const char CO_COLUMN_PARAM = 'C';

        /// <summary>
        /// What ends a parameter name in a statement.
        /// </summary>
        public static readonly char[] CO_WHITESPACES = { ' ', '\t', '\r', '\n', ',', ')', '(', ';', '=', '<', '>', '+', '|', '\'' };

        [ThreadStatic]
        private static string exclusiveError;

        /// <summary>
        /// The client application this process runs, if any; none on the server.
        /// </summary>
        public static object getApplicationClient()
        {
            return null;
        }

        /// <summary>
        /// The host this server answers RPC requests for; none.
        /// </summary>
        public static string getRpcHost()
        {
            return null;
        }

        public static int getCommandTimeout()
        {
            return 600;
        }

        public static string getSvrConfigDirectory()
        {
            return Path.Combine(System.Windows.Forms.Application.StartupPath, "config");
        }

        /// <summary>
        /// config/processing.xml beside the server, when it is there.
        /// </summary>
        public static string getSvrProcessingPropertyFilePath()
        {
            string _file = Path.Combine(getSvrConfigDirectory(), "processing.xml");
            return File.Exists(_file) ? _file : null;
        }

        public static bool isDebugEnabled()
        {
            return Log.getLogMinimumLevel() <= LogLevel.Debug;
        }

        public static void debug(object a_msg)
        {
            Trace.WriteLine(a_msg, "DEBUG");
        }

        public static void log(object a_msg)
        {
            log(a_msg, LogLevel.Info);
        }

        public static void log(object a_msg, LogLevel a_level)
        {
            Trace.WriteLine(a_msg, a_level.ToString());
        }

        public static void logError(Exception a_exception)
        {
            log(printStackTrace(a_exception), LogLevel.Error);
        }

        public static string printStackTrace(Exception a_exception)
        {
            return a_exception == null ? "" : a_exception.ToString();
        }

        /// <summary>
        /// The innermost exception.
        /// </summary>
        public static Exception findExceptionCause(Exception a_exception)
        {
            while (a_exception != null && a_exception.InnerException != null)
                a_exception = a_exception.InnerException;
            return a_exception;
        }

        public static string replaceHtmlSpecialChar(string a_text)
        {
            return System.Net.WebUtility.HtmlEncode(a_text);
        }

        public static bool isArrayEqual(string[] a_array1, string[] a_array2)
        {
            if (a_array1 == null || a_array2 == null)
                return a_array1 == a_array2;
            return a_array1.SequenceEqual(a_array2);
        }

        public static DateTime getSysDatetime()
        {
            return DateTime.Now;
        }

        public static DateTime createDateFromString(string a_text, string a_format)
        {
            return DateTime.ParseExact(a_text, a_format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The row's primary key values, joined with ','.
        /// </summary>
        public static string combinePkKey(DataRow a_row, DataTable a_table)
        {
            return combinePkKey(a_row, String.Join(",", (string[])a_table.ExtendedProperties[CO_PrimaryKey] ?? new string[0]), ',');
        }

        /// <summary>
        /// The row's values of the fields named in a_fields (separated by a_separator), joined
        /// with a_separator.
        /// </summary>
        public static string combinePkKey(DataRow a_row, string a_fields, char a_separator)
        {
            if (String.IsNullOrEmpty(a_fields))
                return "";
            DataRowVersion _version = a_row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
            return String.Join(a_separator.ToString(), a_fields.Split(a_separator).Select(f => Convert.ToString(a_row[f.Trim(), _version])));
        }

        /// <summary>
        /// Whether every row of a_expected is in a_actual with the same values in a_expected's
        /// columns.
        /// </summary>
        public static bool isEntireColumnIdentical(DataTable a_expected, DataTable a_actual)
        {
            foreach (DataRow _row in a_expected.Rows)
            {
                bool _found = a_actual.Rows.Cast<DataRow>().Any(r => a_expected.Columns.Cast<DataColumn>().All(
                    c => a_actual.Columns.Contains(c.ColumnName) && Equals(Convert.ToString(r[c.ColumnName]), Convert.ToString(_row[c]))));
                if (!_found)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Records that a write on this thread found its row changed by another writer.
        /// </summary>
        public static void setDbExclusiveError(string a_message)
        {
            exclusiveError = a_message;
        }

        /// <summary>
        /// Whether the last write on this thread found its row changed by another writer; the
        /// record is cleared.
        /// </summary>
        public static bool isDbExclusiveError(out string a_message)
        {
            a_message = exclusiveError;
            exclusiveError = null;
            return a_message != null;
        }

        public static ResManager getResManager()
        {
            return ResManager.Default;
        }

        /// <summary>
        /// One more than the largest number in the column, "1" for no table or no numbers.
        /// </summary>
        public static string nextPK(DataTable a_table, string a_column)
        {
            long _max = 0;
            if (a_table != null && a_table.Columns.Contains(a_column))
                foreach (DataRow _row in a_table.Rows)
                {
                    long _value;
                    if (long.TryParse(Convert.ToString(_row[a_column]), out _value) && _value > _max)
                        _max = _value;
                }
            return (_max + 1).ToString();
        }
    }
}
