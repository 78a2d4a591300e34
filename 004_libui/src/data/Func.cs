using System.Text.RegularExpressions;

namespace lib.data
{
    public class Func
    {
        /// <summary>
        /// An ODBC escape such as "{fn UCASE(name)}" becomes its bare function call.
        /// </summary>
        public static string translateODBCToOleSqlQuery(string a_sql)
        {
            return a_sql == null ? null : Regex.Replace(a_sql, @"\{fn\s+([^}]*)\}", "$1");
        }
    }
}
