using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using lib.data;
using lib.fastSerialization;
using lib.info;
using lib.util;
using MySql.Data.MySqlClient;
using Xunit;

namespace tests
{
    /// <summary>
    /// The SQL-key data engine on the MariaDB of the shipped configuration.
    /// </summary>
    public class DataEngineTest
    {
        internal static DbConnectionInfo shippedConnection()
        {
            // The key is the connection's name in the map the service returns; the cast throws if
            // that entry is of another type.
            return (DbConnectionInfo)new DbConnectionInfoService().getConnections()["backend@127.0.0.1"];
        }

        /// <summary>
        /// Runs a statement straight on the shipped database, each "@name" taking the value after
        /// that name; returns the first value it reads.
        /// </summary>
        internal static object sql(string a_sql, params object[] a_names_and_values)
        {
            using (MySqlConnection conn = new MySqlConnection("server=127.0.0.1;user id=backend;password=backend;database=backend"))
            {
                conn.Open();
                MySqlCommand command = new MySqlCommand(a_sql, conn);
                // Arguments come as name/value pairs: ("@a", x, "@b", y) adds two parameters. An
                // odd count throws on the last name. A null value is sent as DBNull.
                for (int i = 0; i < a_names_and_values.Length; i += 2)
                    command.Parameters.AddWithValue((string)a_names_and_values[i], a_names_and_values[i + 1] ?? DBNull.Value);
                // ExecuteScalar returns the first column of the first row, or null for a delete,
                // which reads no rows.
                return command.ExecuteScalar();
            }
        }

        internal static ServerDBEngine engine()
        {
            ServerDBEngine engine = new ServerDBEngine();
            engine.setSystemConnectionInfo(shippedConnection());
            engine.resetSiteConnectionInfo();
            return engine;
        }

        private static DataTable statements(ServerDBEngine a_engine)
        {
            // Reads every SQLStatement row through the SQL key of the same name, with an empty
            // parameter row.
            DataTable table = a_engine.retrieveTable(Util.CO_SYSTEM_SITE, "SQLStatement", new ParameterRow(), null);
            // The extended properties name the table, its key column sql_id and description as the
            // only column to update.
            table.ExtendedProperties[Util.CO_TableName] = "SQLStatement";
            table.ExtendedProperties[Util.CO_PrimaryKey] = new[] { "sql_id" };
            table.ExtendedProperties[Util.CO_UpdateField] = new[] { "description" };
            return table;
        }

        private static int writeBack(ServerDBEngine a_engine, DataTable a_table)
        {
            // The transaction repeats the table name, key and update column. The count it returns
            // is compared by the tests with the number of rows changed since the last
            // AcceptChanges.
            ControlDataTableTransactionObject tran = new ControlDataTableTransactionObject(a_table, "SQLStatement", new[] { "sql_id" }, new[] { "description" });
            tran.control_tbl_key = "SQLStatement";
            int count = a_engine.executeAdminTransaction(Util.CO_SYSTEM_SITE, tran);
            // AcceptChanges resets the row states, so the next write-back sends only later edits;
            // without it an inserted row would be sent as an insert again.
            a_table.AcceptChanges();
            return count;
        }

        private static DataRow byId(ServerDBEngine a_engine, string a_id)
        {
            ParameterRow row = new ParameterRow();
            row.add("sql_id", a_id);
            DataTable table = a_engine.retrieveTable(Util.CO_SYSTEM_SITE, "SQLStatementById", row);
            // No matching row gives null, which the delete check relies on.
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        [Fact]
        public void writesBackInsertsUpdatesAndDeletesBySqlKey()
        {
            ServerDBEngine db = engine();
            // "W" plus the first eight hex digits of a new GUID, such as "W1a2b3c4d", keeps
            // repeated and parallel runs apart.
            string id = "W" + Guid.NewGuid().ToString("N").Substring(0, 8);
            DataTable table = statements(db);

            // Values go in column order, sql_id then description.
            table.Rows.Add(id, "inserted");
            // Each step changes exactly one row, so each write-back must report 1.
            Assert.Equal(1, writeBack(db, table));
            Assert.Equal("inserted", byId(db, id)["description"]);

            table.Rows.Cast<DataRow>().Single(r => (string)r["sql_id"] == id)["description"] = "updated";
            Assert.Equal(1, writeBack(db, table));
            Assert.Equal("updated", byId(db, id)["description"]);

            // Delete only marks the row; the write-back turns the mark into a delete by key, after
            // which byId gives null.
            table.Rows.Cast<DataRow>().Single(r => (string)r["sql_id"] == id).Delete();
            Assert.Equal(1, writeBack(db, table));
            Assert.Null(byId(db, id));
        }

        [Fact]
        public void aConcurrentUpdateEndsInTheOptimisticLockError()
        {
            ServerDBEngine db = engine();
            string id = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // first inserts both rows, A and B, each with description "original".
            DataTable first = statements(db);
            first.Rows.Add(id + "A", "original");
            first.Rows.Add(id + "B", "original");
            writeBack(db, first);

            // second is read after both rows exist but before first changes B, so second's B still
            // holds "original" when it is sent.
            DataTable second = statements(db);
            first.Rows.Cast<DataRow>().Single(r => (string)r["sql_id"] == id + "B")["description"] = "first writer";
            writeBack(db, first);

            // The second batch writes A before it meets the conflict on B: the whole batch is rolled back.
            second.Rows.Cast<DataRow>().Single(r => (string)r["sql_id"] == id + "A")["description"] = "second writer";
            second.Rows.Cast<DataRow>().Single(r => (string)r["sql_id"] == id + "B")["description"] = "second writer";
            // The engine's error carries the message code "msg346". A is back to "original"
            // although it was written first in the batch, and B keeps the first writer's value.
            Exception error = Assert.ThrowsAny<Exception>(() => writeBack(db, second));
            Assert.Equal("msg346", error.Message);
            Assert.Equal("original", byId(db, id + "A")["description"]);
            Assert.Equal("first writer", byId(db, id + "B")["description"]);
            // The rows are removed by SQL, because second still holds changes that were not
            // accepted.
            sql("delete from SQLStatement where sql_id in (@a, @b)", "@a", id + "A", "@b", id + "B");
        }

        [Fact]
        public void retrievesLookupsSchemaAndServerDate()
        {
            ServerDBEngine db = engine();
            string key = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            DataTable table = statements(db);
            // Two ids start with the key and one ("O" plus key) does not. Only the first two come
            // back, ordered by sql_id, although their descriptions "b" and "a" would sort the
            // other way.
            table.Rows.Add(key + "1", "b");
            table.Rows.Add(key + "2", "a");
            table.Rows.Add("O" + key, "c");
            writeBack(db, table);

            ParameterRow prefix = new ParameterRow();
            prefix.add("prefix", key);
            DataTable lookup = db.retrieveLookupTable(Util.CO_SYSTEM_SITE, "SQLStatementLookup", prefix, null);
            Assert.Equal(new[] { key + "1", key + "2" }, lookup.Rows.Cast<DataRow>().Select(r => (string)r["sql_id"]).ToArray());

            // The schema table has one row per column, named in ColumnName, in table order.
            DataTable schema = db.retrieveTableSchema(Util.CO_SYSTEM_SITE, "SQLStatement", null);
            Assert.Equal(new[] { "sql_id", "description" }, schema.Rows.Cast<DataRow>().Select(r => (string)r["ColumnName"]).ToArray());

            // The server date must lie within two minutes of local time, either way.
            Assert.True(Math.Abs((db.getSysDate() - DateTime.Now).TotalMinutes) < 2);
            // An SQL key that does not exist throws.
            Assert.ThrowsAny<Exception>(() => db.retrieveTable(Util.CO_SYSTEM_SITE, "NoSuchKey", new ParameterRow()));
            sql("delete from SQLStatement where sql_id in (@a, @b, @c)", "@a", key + "1", "@b", key + "2", "@c", "O" + key);
        }

        [Fact]
        public void dataAccessServicePreloadsTheShippedMappings()
        {
            IServerDBEngine db = new RPCServerDataAccessService().getDBEngine();
            // The cache for SQLStatement must exist straight after getDBEngine, without any read
            // by the test.
            Assert.NotNull(((ServerDBEngine)db).findTableCache(Util.CO_SYSTEM_SITE, "SQLStatement", null, null, -1));
        }

        [Fact]
        public void dbEngineCachePassesOnThroughDbEngine()
        {
            // These are statics, so they stay set for every later test in the same process.
            ServerInfo.CurrentDBEngine = engine();
            CoreGloabls.Instance["SiteUuid"] = Util.CO_SYSTEM_SITE;
            // The cache wraps a DBEngine that wraps the server engine, so each call passes both
            // layers before it reaches the database.
            DBEngineCache cache = new DBEngineCache(new DBEngine(ServerInfo.CurrentDBEngine));

            // The criteria for RptUserListing in "eng" hold the title row and the field list,
            // user_code then user_name.
            ReportCriteria criteria = cache.retrieveReportCriteria("RptUserListing", "eng");
            Assert.Equal("User Listing", criteria.criteria.Rows[0]["title"]);
            Assert.Equal(new[] { "user_code", "user_name" }, criteria.fields.Rows.Cast<DataRow>().Select(r => (string)r["field_name"]).ToArray());

            // With the cache as the client's engine, ClientInfo.reportCriteria must read the same
            // title.
            ClientInfo.CurrentDBEngine = cache;
            Assert.Equal("User Listing", ClientInfo.reportCriteria("RptUserListing").root["title"]);

            CountingTransaction tran = new CountingTransaction();
            // The transaction's own executeTransaction decides the result. The 7 and the recorded
            // site show that the call reached it with the site set in CoreGloabls.
            Assert.Equal(7, cache.executeTransaction(tran));
            Assert.Equal(Util.CO_SYSTEM_SITE, tran.site);
        }

        /// <summary>
        /// Records the site it runs for and returns a fixed count, so the test can see the call
        /// arrived.
        /// </summary>
        [Serializable]
        private class CountingTransaction : ExternalTransaction
        {
            public string site;

            public override int executeTransaction(string a_site, ServerDBEngine a_engine)
            {
                site = a_site;
                return 7;
            }
        }

        [Fact]
        public void dataTablesSurviveTheSerializers()
        {
            // Columns of four types. The second row holds null and DBNull to check that empty
            // values survive the serializers.
            DataTable table = new DataTable("rows");
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("qty", typeof(decimal));
            table.Columns.Add("at", typeof(DateTime));
            table.Columns.Add("count", typeof(int));
            DateTime at = new DateTime(2026, 12, 14, 10, 30, 0, DateTimeKind.Local);
            table.Rows.Add("a", 1.5m, at, 3);
            table.Rows.Add(null, DBNull.Value, DBNull.Value, 4);

            DataTable copy = table.Clone();
            // The bytes are written into an empty clone, which has the same columns to receive
            // them.
            DataTableDataSerializer.writeByteArrayToTable(DataTableDataSerializer.convertDataTableToByteArray(table, table), copy, true);
            Assert.Equal(table.Rows[0].ItemArray, copy.Rows[0].ItemArray);
            Assert.Equal(table.Rows[1].ItemArray, copy.Rows[1].ItemArray);

            FastSerializableDataTable fast = new FastSerializableDataTable();
            fast.init(table);
            // A round trip through the fast serializer: ManagedToBinary, then BinaryToManaged,
            // with .Value giving the DataTable back.
            DataTable back = FastSerializationTools.BinaryToManaged<FastSerializableDataTable>(FastSerializationTools.ManagedToBinary(fast)).Value;
            Assert.Equal(table.Rows[0].ItemArray, back.Rows[0].ItemArray);

            // After AcceptChanges, row 0 is only marked deleted. The serialized copy must then
            // hold just the second row, equal to the earlier copy's second row.
            table.AcceptChanges();
            table.Rows[0].Delete();
            DataTable rest = table.Clone();
            DataTableDataSerializer.writeByteArrayToTable(DataTableDataSerializer.convertDataTableToByteArray(table, table), rest, true);
            Assert.Equal(new[] { copy.Rows[1].ItemArray }, rest.Rows.Cast<DataRow>().Select(r => r.ItemArray));
        }

        [Fact]
        public void sqlDataFileCacheStoresAndReadsBackThroughItsFile()
        {
            ServerInfo.CurrentDBEngine = engine();
            string id = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
            DataTable table = statements((ServerDBEngine)ServerInfo.CurrentDBEngine);
            table.Rows.Add(id, "cached");
            writeBack((ServerDBEngine)ServerInfo.CurrentDBEngine, table);

            // The cache writes its file in the current directory, so the test runs in a new temp
            // folder and restores the old directory in finally.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                SqlDataFileCache cache = new SqlDataFileCache("Tests.App");
                // Registers SQLStatementById as the preloaded key for the SQLStatement table;
                // reloadAllCaches then fills it.
                cache.registerPreloadCache("SQLStatement", true, "SQLStatementById");
                cache.reloadAllCaches();

                ParameterRow row = new ParameterRow();
                row.add("sql_id", id);
                row.add("description", "cached");
                FastSerializableDataTable found = null;
                // getSql gives null until the cache holds the result, so the loop tries up to 50
                // times, 100 ms apart (about five seconds).
                for (int i = 0; i < 50 && found == null; i++, Thread.Sleep(100))
                    found = cache.getSql(Util.CO_SYSTEM_SITE, "SQLStatementById", row, null);
                Assert.Equal("cached", found.Value.Rows[0]["description"]);

                ParameterRow uncached = new ParameterRow();
                uncached.add("sql_id", id + "X");
                // Removing an entry for parameters that were never cached must leave the cached
                // row readable.
                cache.removeSqlCache(Util.CO_SYSTEM_SITE, "SQLStatementById", uncached, null);
                Assert.NotNull(cache.getSql(Util.CO_SYSTEM_SITE, "SQLStatementById", row, null));
                Assert.True(File.Exists(Path.Combine(dir, "App_DataCache.STSdb")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                sql("delete from SQLStatement where sql_id = @id", "@id", id);
            }
        }
    }
}
