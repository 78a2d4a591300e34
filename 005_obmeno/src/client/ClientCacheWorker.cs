using System;
using System.Data;
using lib.data;
using lib.info;

namespace obmeno
{
    /// <summary>
    /// The function types of the client's setup rows.
    /// </summary>
    public class ClientSpFunctionType
    {
        public const string SP_PRICEFEED = "SP_PRICEFEED";
        public const string SP_HYBRID_PRICEFEED = "SP_HYBRID_PRICEFEED";
        public const string SP_COMPANYANNOUNCE = "SP_COMPANYANNOUNCE";
        public const string SP_COMPANY_ANNOUNCE_NEW = "SP_COMPANY_ANNOUNCE_NEW";
    }

    public class ClientCacheKey
    {
        public const string REDIS_PARAM_WEBVIEW_PRICE_FEED_PORT = "WEBVIEW_PRICE_FEED_PORT";
    }
}

namespace obmeno.client
{
    public class ClientCacheTableName
    {
        public const string Function_Setup = "Function_Setup";
        public const string Redis_Parameter = "Redis_Parameter";
    }

    /// <summary>
    /// Whether today is the last trading day before the market closes.
    /// </summary>
    public class AppClosedWorker
    {
        public static bool IsLastDay;
    }

    /// <summary>
    /// The client's cached tables, each read through the client's engine by the SQL key
    /// "ClientCache." + its name.
    /// </summary>
    public class ClientCacheWorker
    {
        public static readonly ClientCacheWorker Instance = new ClientCacheWorker();
        public ClientCacheDataset CurrentDataset = new ClientCacheDataset();
    }

    public class ClientCacheDataset
    {
        public ClientCacheTable Lookup(string a_table)
        {
            return new ClientCacheTable(ClientInfo.CurrentDBEngine.retrieveTable("ClientCache." + a_table, new ParameterRow()));
        }
    }

    public class ClientCacheTable
    {
        private DataTable table;

        public ClientCacheTable(DataTable a_table)
        {
            table = a_table;
        }

        /// <summary>
        /// The row whose first column holds the key; null when none does.
        /// </summary>
        public ClientCacheRow FindByKey(string a_key)
        {
            foreach (DataRow _row in table.Rows)
                if (Convert.ToString(_row[0]) == a_key)
                    return new ClientCacheRow(_row);
            return null;
        }
    }

    public class ClientCacheRow
    {
        private DataRow row;

        public ClientCacheRow(DataRow a_row)
        {
            row = a_row;
        }

        public string AsString(string a_column)
        {
            return row[a_column] == DBNull.Value ? null : Convert.ToString(row[a_column]);
        }
    }
}
