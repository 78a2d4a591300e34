/*
 * Caches query results per site in an STSdb file, storing each result DataTable as serialized
 * bytes under a numeric id. An in-memory index maps site id, then SQL key, then a cache key built
 * from the parameter rows, to that id. idxCnt counts how many index entries point at each id, so a
 * shared row is deleted only when its last entry goes. File adds and deletes are queued to a
 * worker made on first use, while index changes happen at once on the calling thread. Preload
 * registrations name a statement whose rows become the parameters for caching another statement,
 * and the reload methods rebuild those entries.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using lib.data;
using lib.util;
using lib.fastSerialization;

namespace lib.info
{
    /// <summary>
    /// 坊間 SQL Cache In File 方案
    /// </summary>
    public class SqlDataFileCache
    {
        // 資料檔 Cache
        //   注意: 因為使用 Embedded file db，只能開啟一個 lib.server 連線使用此檔
        //   其它 lib.service2 (Web/Jsonp/...) 就從 session 中取用 lib.service2 物件
        //   lib.service (mixed mode) 就用 cache，因為是跑在同一個 process
        // 檔名為 App.config 中的 SqlDataFileCache 節點，節點名稱為 ModuleExId
        // 如:
        // <SqlDataFileCache>
        //    <Tms.App>App_DataCache</Tms.App>
        // </SqlDataFileCache>
        // 其中 Tms.App 為多個 Module 之 ExId 區分識別，方便管理
        // App_DataCache.STSdb 為檔名，放在 App.config 同目錄下
        // 若無指定就設為 nul

        private ulong _currId = 0;
        /// <summary>
        /// Null when the module has no file name configured, in which case siteCache and
        /// tableSchema are null too; getSql and the remove methods check it first.
        /// </summary>
        private STSdbFile<ulong, byte[]> dbFile;
        //
        // key (site system uuid)
        //   sqlKey (Sql ID)
        //     0 SqlParam (序列化的 id string)
        //     1 SqlIdentifier
        //     
        private Dictionary<string, Dictionary<string, Dictionary<string, ulong>>> siteCache = null;
        /// <summary>
        /// Schemas looked up by table name before a queued add is written; removeSqlCache removes
        /// entries from it and clear empties it.
        /// </summary>
        private Dictionary<string, DataTable> tableSchema = null;
        private lib.util.SequenceItemProcess asyncFileUpdateThread = null;
        private lib.util.KeyItemProcess asyncPreloadCacheThread = null;
        /// <summary>
        /// Preload registrations keyed by the cached statement's SQL key; created by the first
        /// registerPreloadCache.
        /// </summary>
        private Dictionary<string, PreloadCacheInfo> preloadSql = null;

        // 因為一個 dataTable 可能在多個 Sql 使用，所以設計 refCount
        private Dictionary<ulong, int> idxCnt = new Dictionary<ulong, int>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SqlDataFileCache(string a_moduleExID)
        {
            string fname = System.Configuration.ConfigurationManager.AppSettings.Get(a_moduleExID);
            if (fname != null)
            {
                this.dbFile = new STSdbFile<ulong, byte[]>(fname, 0);
                this.siteCache = new Dictionary<string, Dictionary<string, Dictionary<string, ulong>>>();
                this.tableSchema = new Dictionary<string, DataTable>();
            }
        }

        private ulong nextId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                lock (this)
                {
                    // Pre-incrementing under the lock makes the first id 1, so 0 is never issued
                    // and findCacheId can use it to mean not found.
                    return ++this._currId;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void clear()
        {
            if (this.dbFile != null)
            {
                // Empties the file and all three in-memory maps together, so no index entry is
                // left pointing at a deleted row.
                this.dbFile.clear();
                this.siteCache.Clear();
                this.idxCnt.Clear();
                this.tableSchema.Clear();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ulong findCacheId(string a_site, string a_sql_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            ulong id;
            Dictionary<string, Dictionary<string, ulong>> lookupCache = this.findSiteCache(a_site);
            if (lookupCache != null)
            {
                Dictionary<string, ulong> sqlKeyCache = null;
                if (lookupCache.TryGetValue(a_sql_key, out sqlKeyCache))
                {
                    // Both the SQL key and the parameter cache key must match; a miss at any level
                    // returns 0.
                    string cacheKey = this.getCacheKey(a_param, a_sql_param);
                    if (sqlKeyCache.TryGetValue(cacheKey, out id))
                        return id;
                }
            }
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, Dictionary<string, ulong>> findSiteCache(string a_site)
        {
            Dictionary<string, Dictionary<string, ulong>> cache;
            if (this.siteCache.TryGetValue(a_site, out cache))
                return cache;
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, ulong> findSqlKeyCache(string a_site, string a_sql_key)
        {
            Dictionary<string, Dictionary<string, ulong>> cache = this.findSiteCache(a_site);
            if (cache != null)
            {
                Dictionary<string, ulong> sqlKeyCache;
                if (cache.TryGetValue(a_sql_key, out sqlKeyCache))
                    return sqlKeyCache;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, Dictionary<string, ulong>> createOrOpenSiteCache(string a_site)
        {
            // The site map entry is created under lock(this), so two threads adding the first
            // entry for a site share one dictionary.
            lock (this)
            {
                Dictionary<string, Dictionary<string, ulong>> cache = this.findSiteCache(a_site);
                if (cache == null)
                {
                    cache = new Dictionary<string, Dictionary<string, ulong>>();
                    this.siteCache.Add(a_site, cache);
                }
                return cache;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, ulong> createOrOpenSiteSqlKeyCache(string a_site, string a_sql_key)
        {
            Dictionary<string, Dictionary<string, ulong>> siteCache = this.createOrOpenSiteCache(a_site);
            // Locks the site's dictionary, the same object removeSqlCache and removeSqlKeyCache
            // lock when pruning it.
            lock (siteCache)
            {
                Dictionary<string, ulong> sqlKeyCache;
                if (false == siteCache.TryGetValue(a_sql_key, out sqlKeyCache))
                {
                    sqlKeyCache = new Dictionary<string, ulong>();
                    siteCache.Add(a_sql_key, sqlKeyCache);
                }
                return sqlKeyCache;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ulong addData(byte[] a_data)
        {
            // The id is allocated even when no file is configured, but the write is queued only
            // when there is a file. The worker is created on first use, on the global
            // FixedThreadPool.
            ulong id = this.nextId;
            if (this.dbFile != null)
            {
                if (this.asyncFileUpdateThread == null)
                    this.asyncFileUpdateThread = new SequenceItemProcess(CoreGloabls.Instance[CoreGloabls.GLOBAL_THREAD_POOL] as FixedThreadPool,
                        this.asyncFileUpdate);
                this.asyncFileUpdateThread.enqueue(new AsyncFileUpdateInfo(AsyncFileUpdateAction.Add, id, a_data));
            }
            return id;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addDataRefCount(params ulong[] a_ids)
        {
            lock (this.idxCnt)
            {
                foreach (ulong id in a_ids)
                {
                    int cnt;
                    // Counts references per id; a new id starts at 1.
                    if (this.idxCnt.TryGetValue(id, out cnt))
                        this.idxCnt[id] = ++cnt;
                    else
                        this.idxCnt.Add(id, 1);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void subtractDataRefCount(params ulong[] a_ids)
        {
            lock (this.idxCnt)
            {
                foreach (ulong id in a_ids)
                {
                    int cnt;
                    if (this.idxCnt.TryGetValue(id, out cnt))
                    {
                        // At zero the id leaves idxCnt and a Delete is queued for its file row; an
                        // id not in idxCnt is ignored. Example: a row shared by a cached statement
                        // and two others has count 3 and is deleted only after its third entry is
                        // removed.
                        if (--cnt == 0)
                        {
                            this.idxCnt.Remove(id);
                            if (this.dbFile != null)
                            {
                                if (this.asyncFileUpdateThread == null)
                                    this.asyncFileUpdateThread = new SequenceItemProcess(CoreGloabls.Instance[CoreGloabls.GLOBAL_THREAD_POOL] as FixedThreadPool,
                                        this.asyncFileUpdate);
                                this.asyncFileUpdateThread.enqueue(new AsyncFileUpdateInfo(AsyncFileUpdateAction.Delete, id, null));
                            }
                        }
                        else
                            this.idxCnt[id] = cnt;
                    }
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void asyncFileUpdate(object state)
        {
            AsyncFileUpdateInfo info = (AsyncFileUpdateInfo)state;
            switch (info.action)
            {
                case AsyncFileUpdateAction.Add:
                    {
                        // The bytes are deserialized only to read the table name for the schema
                        // lookup; the original bytes are what gets written.
                        FastSerializableDataTable fastTable = FastSerializationTools.BinaryToManaged<FastSerializableDataTable>(info.data_value);
                        DataTable table = fastTable.Value;
                        DataTable schema;
                        if (this.tableSchema.TryGetValue(table.TableName, out schema))
                            compareSchemaTable(schema, table);
                        // Writes through the list form of AsyncFileUpdateInfo, which the
                        // single-item constructor also fills.
                        this.dbFile.add(info.keys, info.data_values);
                        break;
                    }
                case AsyncFileUpdateAction.Delete:
                    {
                        // Deletes through the params overload, so each removed id counts toward
                        // the file's compaction threshold.
                        this.dbFile.delete(info.key);
                        break;
                    }
            }
        }

        /// <summary>
        /// 取得 Sql 資料
        /// </summary>
        /// <param name="a_site">SiteSystem 之 Uuid</param>
        /// <param name="a_sql_key">Sql DataProviders Id</param>
        /// <param name="a_param">
        /// 第 0 個 ok 回傳值
        /// 第 1 個 系統變數，不影響 Sql 內容
        /// 第 2 個 Sql 參數值，若為 sql update, insert, delete 則會設 system log
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FastSerializableDataTable getSql(string a_site, string a_sql_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            if (this.dbFile != null)
            {
                // A miss returns null. The index entry is made at once in addSql while the file
                // row is written by the queued add, so in between dbFile[id] can return null.
                ulong id = this.findCacheId(a_site, a_sql_key, a_param, a_sql_param);
                if (id != 0)
                {
                    byte[] data = this.dbFile[id];
                    return FastSerializationTools.BinaryToManaged<FastSerializableDataTable>(data);
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addSql(DataTable a_table, string a_site, string a_sql_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            FastSerializableDataTable fastTable = new FastSerializableDataTable();
            // Serializes the table, queues it for the file and indexes it under its site, SQL key
            // and cache key with a reference count of 1. Dictionary.Add throws ArgumentException
            // if that cache key is already indexed for the SQL key.
            fastTable.init(a_table);
            byte[] data = FastSerializationTools.ManagedToBinary(fastTable);
            ulong id = this.addData(data);
            this.addDataRefCount(id);
            Dictionary<string, ulong> cache = this.createOrOpenSiteSqlKeyCache(a_site, a_sql_key);
            // Locks the SQL key dictionary while adding, the same lock removeSqlCache takes when
            // removing from it.
            lock (cache)
            {
                cache.Add(this.getCacheKey(a_param, a_sql_param), id);
            }
        }

        /// <summary>
        /// Sql 內容更新後呼叫
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void removeSqlCache(string a_site, string a_sql_key, ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            if (this.dbFile == null)
                return;
            string cachekey = this.getCacheKey(a_param, a_sql_param);
            // Site "*" applies the removal to every site.
            if (a_site == "*")
            {
                // Iterates over a copy of the site map, since emptied sites are removed from it
                // inside the loop.
                foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, ulong>>> site in new List<KeyValuePair<string, Dictionary<string, Dictionary<string, ulong>>>>(this.siteCache))
                {
                    Dictionary<string, Dictionary<string, ulong>> siteCahce = site.Value;
                    if (siteCahce.ContainsKey(a_sql_key))
                    {
                        Dictionary<string, ulong> sqlKeyCache = siteCahce[a_sql_key];
                        ulong id;
                        // When this parameter combination is not cached, the SQL key entry is
                        // still dropped if it has become empty.
                        if (!sqlKeyCache.TryGetValue(cachekey, out id))
                        {
                            lock (siteCahce)
                            {
                                if (siteCahce[a_sql_key].Count == 0)
                                {
                                    siteCahce.Remove(a_sql_key);
                                    if (siteCahce.Count == 0)
                                        this.siteCache.Remove(site.Key);
                                }
                            }
                        }
                        else
                        {
                            // On a hit the id's reference is released first. Then the entry is
                            // removed, and empty SQL key and site dictionaries are pruned in turn.
                            this.subtractDataRefCount(id);
                            lock (sqlKeyCache)
                            {
                                sqlKeyCache.Remove(cachekey);
                                if (siteCahce[a_sql_key].Count == 0)
                                {
                                    siteCahce.Remove(a_sql_key);
                                    if (siteCahce.Count == 0)
                                        this.siteCache.Remove(site.Key);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Dictionary<string, Dictionary<string, ulong>> siteCahce;
                if (this.siteCache.TryGetValue(a_site, out siteCahce))
                {
                    if (siteCahce.ContainsKey(a_sql_key))
                    {
                        Dictionary<string, ulong> sqlKeyCache = this.siteCache[a_site][a_sql_key];
                        ulong id;
                        if (!sqlKeyCache.TryGetValue(cachekey, out id))
                        {
                            // As in the "*" branch, a miss prunes only an empty sql-key entry.
                            lock (siteCahce)
                            {
                                if (siteCahce[a_sql_key].Count == 0)
                                {
                                    siteCahce.Remove(a_sql_key);
                                    if (siteCahce.Count == 0)
                                        this.siteCache.Remove(a_site);
                                }
                            }
                        }
                        else
                        {
                            this.subtractDataRefCount(id);
                            lock (sqlKeyCache)
                            {
                                sqlKeyCache.Remove(cachekey);
                                if (siteCahce[a_sql_key].Count == 0)
                                {
                                    siteCahce.Remove(a_sql_key);
                                    if (siteCahce.Count == 0)
                                        this.siteCache.Remove(a_site);
                                }
                            }
                        }
                    }
                }
            }
            // The schema entry is removed after either branch; for site "*" the key contains "*"
            // itself.
            this.tableSchema.Remove(this.getTableSchemaKey(a_site, a_sql_key, a_sql_param));
        }

        /// <summary>
        /// 當設定異動時呼叫，清除 SiteSystem 關聯的 Sql Cache
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void removeSiteCache(string a_site)
        {
            if (this.dbFile == null)
                return;
            Dictionary<string, Dictionary<string, ulong>> dict;
            if (this.siteCache.TryGetValue(a_site, out dict))
            {
                // Releases one reference per cached entry of the site, then drops the whole site
                // map.
                foreach (KeyValuePair<string, Dictionary<string, ulong>> c in dict)
                {
                    lock (c.Value)
                    {
                        foreach (KeyValuePair<string, ulong> v in c.Value)
                            this.subtractDataRefCount(v.Value);
                    }
                }
                // The site map is removed while holding the idxCnt lock.
                lock (this.idxCnt)
                    this.siteCache.Remove(a_site);
            }
        }

        /// <summary>
        /// 當 Sql 內容異動時呼叫，清除指定 Sql 之 Cache
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void removeSqlKeyCache(string a_site, string a_sql_key)
        {
            if (this.dbFile == null)
                return;
            // For one site, a missing site or SQL key returns without change. Otherwise each
            // entry's reference is released and the SQL key is removed, and the site as well when
            // nothing else is left.
            if (a_site != "*")
            {
                Dictionary<string, Dictionary<string, ulong>> siteCache;
                Dictionary<string, ulong> sqlKeyCache;
                if (!this.siteCache.TryGetValue(a_site, out siteCache) ||
                    !siteCache.TryGetValue(a_sql_key, out sqlKeyCache))
                    return;
                lock (siteCache)
                {
                    lock (sqlKeyCache)
                    {
                        foreach (KeyValuePair<string, ulong> r in sqlKeyCache)
                            this.subtractDataRefCount(r.Value);
                    }
                    siteCache.Remove(a_sql_key);
                    if (siteCache.Count == 0)
                        this.siteCache.Remove(a_site);
                }
            }
            else
            {
                // Performs the same removal for every site that has the SQL key, over a copy of
                // the site map because sites can be removed during the loop.
                foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, ulong>>> site in new List<KeyValuePair<string, Dictionary<string, Dictionary<string, ulong>>>>(this.siteCache))
                {
                    Dictionary<string, Dictionary<string, ulong>> siteCache = site.Value;
                    Dictionary<string, ulong> sqlKeyCache;
                    if (siteCache.TryGetValue(a_sql_key, out sqlKeyCache))
                    {
                        lock (siteCache)
                        {
                            lock (sqlKeyCache)
                            {
                                foreach (KeyValuePair<string, ulong> r in sqlKeyCache)
                                    this.subtractDataRefCount(r.Value);
                            }
                            siteCache.Remove(a_sql_key);
                            if (siteCache.Count == 0)
                                this.siteCache.Remove(site.Key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取得主要的 key
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string getTableSchemaKey(string a_site, string a_sql_key, SqlParameterRow a_sql_param)
        {
            // Example: site S1, SQL key q and no SQL parameter row give "S1:q:" followed by
            // SqlParameterRow.NullPrimaryKeyCacheName.
            string primary = a_sql_param != null ? a_sql_param.getPrimaryKeyCacheName() : SqlParameterRow.NullPrimaryKeyCacheName;
            return a_site + ":" + a_sql_key + ":" + primary;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string getCacheKey(ParameterRow a_param, SqlParameterRow a_sql_param)
        {
            // Uses the parameter cache name without system variables, so requests that differ only
            // in system variables share an entry; a null a_param throws NullReferenceException.
            return a_param.getCacheName(ParameterRow.CacheScope.IgnoreSysVar) +
                   (a_sql_param != null ? a_sql_param.getResultCacheName() : SqlParameterRow.NullResultCacheName);
        }

        /// <summary>
        /// 比較此次 select table schema 是否和上次的符合
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void compareSchemaTable(DataTable a_table1, DataTable a_table2)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void registerPreloadCache(string a_preload_sql, bool a_sys_site_only, string a_cache_sql, params string[] a_other_shared_cached_sqls)
        {
            // Registering the same cached SQL key again replaces the earlier registration.
            if (this.preloadSql == null)
                this.preloadSql = new Dictionary<string, PreloadCacheInfo>();
            this.preloadSql[a_cache_sql] = new PreloadCacheInfo(a_sys_site_only, a_preload_sql, a_cache_sql, a_other_shared_cached_sqls);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void asyncReloadCache(object state)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void reloadAllCaches()
        {
            // Reloads every registration for each of its sites.
            if (this.preloadSql != null)
                foreach (PreloadCacheInfo info in this.preloadSql.Values)
                    this.reloadCache(info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void reloadSqlKeyCache(string a_site, string a_sqlkey)
        {
            PreloadCacheInfo info;
            // Only a SQL key registered as a cached statement is reloaded; other keys are ignored.
            if (this.preloadSql != null && this.preloadSql.TryGetValue(a_sqlkey, out info))
                this.reloadCache(a_site, info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void reloadSiteCache(string a_site)
        {
            if (this.preloadSql != null)
                foreach (PreloadCacheInfo info in this.preloadSql.Values)
                    this.reloadCache(a_site, info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void reloadCache(PreloadCacheInfo a_info)
        {
            // A system-only registration uses just Util.CO_SYSTEM_SITE; any other uses every site
            // id the current DB engine returns.
            foreach (string site in a_info.sys_site_only ? new string[] { Util.CO_SYSTEM_SITE } : ServerInfo.CurrentDBEngine.getAllSiteId())
                this.reloadCache(site, a_info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void reloadCache(string a_site, PreloadCacheInfo a_info)
        {
            this.reloadCache(a_site, a_info.preload_sql, a_info.cache_sql, a_info.other_shared_cached_sqls);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void reloadCache(string a_site, string a_preload_sql, string a_cache_sql, params string[] a_other_shared_cached_sqls)
        {
            // Each row of the preload statement is one parameter row of the cached statement; the
            // other statements share the cached data.
            this.removeSqlKeyCache(a_site, a_cache_sql);
            foreach (string other in a_other_shared_cached_sqls)
                this.removeSqlKeyCache(a_site, other);
            // Each preload row's columns become the parameter row. Example: preload rows dept=1
            // and dept=2 with one shared statement give two cached ids, each with a reference
            // count of 2. Two identical preload rows yield the same cache key, and the second
            // addSql throws.
            foreach (DataRow row in ServerInfo.CurrentDBEngine.retrieveTable(a_site, a_preload_sql, null, null).Rows)
            {
                ParameterRow param = new ParameterRow();
                foreach (DataColumn col in row.Table.Columns)
                    param.add(col.ColumnName, row[col]);
                this.addSql(ServerInfo.CurrentDBEngine.retrieveTable(a_site, a_cache_sql, param, null), a_site, a_cache_sql, param, null);
                // Reads back the id addSql just indexed, so the shared statements point at the
                // same file row.
                ulong id = this.findCacheId(a_site, a_cache_sql, param, null);
                foreach (string other in a_other_shared_cached_sqls)
                {
                    // Adds one more reference per shared statement, matching the index entry added
                    // just below.
                    this.addDataRefCount(id);
                    Dictionary<string, ulong> cache = this.createOrOpenSiteSqlKeyCache(a_site, other);
                    lock (cache)
                        cache.Add(this.getCacheKey(param, null), id);
                }
            }
        }

        /// <summary>
        /// One queued file change: Add reads the key and value lists, and Delete reads the single
        /// key.
        /// </summary>
        public class AsyncFileUpdateInfo
        {
            public AsyncFileUpdateAction action;
            public List<ulong> keys;
            public List<byte[]> data_values;
            public ulong key;
            public byte[] data_value;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AsyncFileUpdateInfo(AsyncFileUpdateAction a_action, List<ulong> a_keys, List<byte[]> a_values)
            {
                this.action = a_action;
                this.keys = a_keys;
                this.data_values = a_values;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public AsyncFileUpdateInfo(AsyncFileUpdateAction a_action, ulong a_key, byte[] a_value)
                : this(a_action, new List<ulong> { a_key }, new List<byte[]> { a_value })
            {
                // The single-item form fills both the lists and the single fields, so the Add and
                // the Delete paths each find their data.
                this.key = a_key;
                this.data_value = a_value;
            }
        }

        /// <summary>
        /// One preload registration, as stored by registerPreloadCache.
        /// </summary>
        public class PreloadCacheInfo
        {
            public bool sys_site_only;
            public string preload_sql;
            public string cache_sql;
            public string[] other_shared_cached_sqls;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PreloadCacheInfo(bool a_sys_site_only, string a_preload_sql, string a_cache_sql, params string[] a_other_shared_cached_sqls)
            {
                this.sys_site_only = a_sys_site_only;
                this.preload_sql = a_preload_sql;
                this.cache_sql = a_cache_sql;
                this.other_shared_cached_sqls = a_other_shared_cached_sqls;
            }
        }

        public enum AsyncFileUpdateAction
        {
            Add = 0,
            Delete = 1
        }
    }
}
