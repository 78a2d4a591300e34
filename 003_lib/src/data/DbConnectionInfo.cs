/*
 * Holds one site's database settings and builds the connection strings
 * ConnectionManager.createConnection opens. connectString serves SQL Server, Oracle and MySQL.
 * ODBC and OLEDB use fixed provider strings built from host and database.
 */
using lib.exception;
using System.Data.SqlClient;
using System.Data.Common;

namespace lib.data
{
    /// <summary>
    /// Data store of a site connection information.
    /// </summary>
    public class DbConnectionInfo
    {
        public enum DBType
        {
            SqlServer, Oracle, ODBC, OLEDB, MySQL, AppBridge
        };

        public DBType dbType;
        public string name;
        public string dbServer;
        public string database;
        public string otherAttribute;
        public string status;
        public string host;
        public string user;
        public string password;

        /// <summary>
        /// Static, so a value set through any instance is returned by every instance's
        /// connectString; setting null goes back to building the string from the fields.
        /// </summary>
        private static string prvConnString;
        public string connectString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (prvConnString == null)
                {
                    var commandTimeout = string.Empty;
                    if (this.dbType == DbConnectionInfo.DBType.SqlServer)
                        commandTimeout = ";CommandTimeout=600";
                    // Fields are joined as they stand, so otherAttribute must begin with its own
                    // ";" to add settings. Example: host srv, database db, user u and password p
                    // on SQL Server give "Data Source=srv;Initial Catalog=db;User
                    // Id=u;Password=p;CommandTimeout=600", followed by otherAttribute.
                    return "Data Source=" + this.host +
                           ";Initial Catalog=" + this.database +
                           ";User Id=" + this.user +
                           ";Password=" + this.password +
                           commandTimeout +
                           this.otherAttribute;
                }
                else
                    return prvConnString;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                prvConnString = value;
            }
        }

        public string connectStringForFox
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Host is the data source and database the collating sequence; user and password
                // are not part of this string.
                return "Provider=vfpoledb.1;Data Source=" + this.host + ";Collating Sequence=" + this.database;
            }
        }

        public string connectStringForOdbc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return "Driver={Microsoft Visual FoxPro Driver};SourceDB=" + this.host + ";SourceType=DBC";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbConnectionInfo()
        {
        }
    }
}
