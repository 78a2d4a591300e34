/*
 * Stores typed key-value pairs in an STSdb file whose path is the SqlDataFileCacheDirectory
 * application setting, then the given name, then ".STSdb". Every operation gets the file's
 * StorageEngine from a static map shared by all instances. Each file is therefore opened once per
 * process and stays open until closeAllOpenedEngines commits and disposes every engine. Each
 * operation then opens the primary XTable with the instance's block capacity, and each write
 * commits before returning. Deletions are counted per instance; once the count passes ten, the
 * next read, write or delete calls compact and resets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using STSdb.Data;

namespace lib.info
{
    /// <summary>
    /// 坊間 SQL Cache In File 方案
    /// </summary>
    public class STSdbFile<TKey, TValue>
    {
        /// <summary>
        /// Keyed by the full data file path, so instances naming the same file share one engine.
        /// </summary>
        private static Dictionary<string, StorageEngine> openedEngine = new Dictionary<string, StorageEngine>();
        string name;
        string datafileName;
        int deletedCnt = 0;
        /// <summary>
        /// Threshold for deletedCnt; compaction runs when the count is greater than this. Example:
        /// deleting 5 keys and then 6 reaches 11 and compacts, while exactly 10 does not.
        /// </summary>
        int autoCompactIfDeleteCntOver = 10;
        uint defaultBlockCapacity;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public STSdbFile(string a_name, uint a_block_capacity)
        {
            // A missing directory setting concatenates as an empty string, which leaves a_name
            // alone as the path.
            this.name = System.Configuration.ConfigurationManager.AppSettings.Get("SqlDataFileCacheDirectory") + a_name;
            this.datafileName = this.name + ".STSdb";
            this.defaultBlockCapacity = a_block_capacity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public STSdbFile(string a_name, uint a_block_capacity, bool a_delete_file)
            : this(a_name, a_block_capacity)
        {
            // File.Delete does not throw when the file is absent, so asking for deletion on a
            // first run does not fail.
            if (a_delete_file)
                File.Delete(this.datafileName);
        }

        // engine 使用到 define system.Collections.Generic...CommonBitPacker.cs 之作法，太露骨，盡量避免
        // 其它資料量不多則 Engine.Lightweight
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private StorageEngine createEngine()
        {
            return createEngine(this.datafileName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StorageEngine createEngine(string a_name)
        {
            StorageEngine engine;
            // The first lookup runs without the lock; the second, under the lock, stops two
            // threads that both missed from opening the same file twice, which Dictionary.Add
            // would reject.
            if (!openedEngine.TryGetValue(a_name, out engine))
            {
                lock (openedEngine)
                {
                    if (!openedEngine.TryGetValue(a_name, out engine))
                    {
                        engine = STSdb.Data.StorageEngine.Storage(a_name);
                        openedEngine.Add(a_name, engine);
                    }
                }
            }
            return engine;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void closeAllOpenedEngines()
        {
            lock (openedEngine)
            {
                foreach (KeyValuePair<string, StorageEngine> kvp in openedEngine)
                {
                    // Each engine is committed before it is disposed, and the map is cleared, so
                    // the next access to any file opens a new engine.
                    kvp.Value.Commit();
                    kvp.Value.Dispose();
                }
                openedEngine.Clear();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private XTable<TKey, TValue> createOrOpenPrimaryXTable(StorageEngine engine)
        {
            // The descriptor carries the instance's block capacity, which the static add and get
            // create with 0.
            KeyValueDescriptor<TKey, TValue> descriptor = new KeyValueDescriptor<TKey, TValue>(this.defaultBlockCapacity);
            return engine.CreateOrOpenXTable<TKey, TValue>(descriptor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void debugOut(object a_msg, params object[] a_param)
        {
        }

        public TValue this[TKey a_key]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                XTable<TKey, TValue> xtbl;
                bool zresult;
                // The engine comes from the shared map and stays open;
                // later calls receive the same instance back.
                StorageEngine engine = this.createEngine();
                {
                    xtbl = this.createOrOpenPrimaryXTable(engine);
                    // A hit returns the stored value. A miss returns default(TValue), e.g. null
                    // for the byte[] values SqlDataFileCache stores, so a miss cannot be told from
                    // a stored default.
                    zresult = xtbl.TryGet(a_key, out TValue ret);
                    if (zresult)
                    {
                        // The getter never changes deletedCnt, but it still compacts when earlier
                        // deletes have passed the threshold.
                        if (this.deletedCnt > this.autoCompactIfDeleteCntOver)
                        {
                            this.compact();
                            this.deletedCnt = 0;
                        }
                        return ret;
                    }
                }
                if (this.deletedCnt > this.autoCompactIfDeleteCntOver)
                {
                    this.compact();
                    this.deletedCnt = 0;
                }
                return default(TValue);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                XTable<TKey, TValue> xtbl;
                StorageEngine engine = this.createEngine();
                {
                    xtbl = this.createOrOpenPrimaryXTable(engine);
                    // Each single write is committed at once.
                    xtbl[a_key] = value;
                    xtbl.Commit();
                }
                if (this.deletedCnt > this.autoCompactIfDeleteCntOver)
                {
                    this.compact();
                    this.deletedCnt = 0;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void add(string a_file, List<TKey> a_keys, List<TValue> a_values)
        {
            new STSdbFile<TKey, TValue>(a_file, 0).add(a_keys, a_values);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add(List<TKey> a_keys, List<TValue> a_values)
        {
            this.add(a_keys, a_values, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void add(List<TKey> a_keys, List<TValue> a_values, bool a_ignore_if_exists)
        {
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                for (int i = 0; i < a_keys.Count; ++i)
                {
                    TKey key = a_keys[i];
                    // With a_ignore_if_exists, existing keys keep their value; otherwise each key
                    // overwrites. Keys and values pair by index, so a_values needs at least as
                    // many items as a_keys. All pairs are committed together after the loop.
                    if (a_ignore_if_exists && xtbl.Contains(key))
                        continue;
                    xtbl[key] = a_values[i];
                }
                xtbl.Commit();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TValue> get(string a_file, TKey a_start_key, TKey a_end_key)
        {
            return new STSdbFile<TKey, TValue>(a_file, 0).get(a_start_key, a_end_key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<TValue> get(TKey a_start_key, TKey a_end_key)
        {
            List<TValue> ret = new List<TValue>();
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                // Reads forward from a_start_key and stops at the first key greater than
                // a_end_key, so the end key is included. TKey must implement IComparable<TKey>, or
                // the cast throws InvalidCastException. Example: keys 1 to 10 with get(3, 5)
                // return the values of 3, 4 and 5.
                foreach (KeyValuePair<TKey, TValue> kvp in xtbl.SeekForward(a_start_key))
                {
                    if (((IComparable<TKey>)kvp.Key).CompareTo(a_end_key) > 0)
                        break;
                    ret.Add(kvp.Value);
                }
            }
            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<TKey, TValue> getAll()
        {
            Dictionary<TKey, TValue> ret = new Dictionary<TKey, TValue>();
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                foreach (KeyValuePair<TKey, TValue> kvp in xtbl.SeekToFirst())
                    ret.Add(kvp.Key, kvp.Value);
            }
            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void delete(List<TKey> a_keys)
        {
            // The count grows by the number of keys asked for, whether or not they exist.
            this.deletedCnt += a_keys.Count;
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                foreach (TKey key in a_keys)
                    xtbl.Delete(key);
                xtbl.Commit();
            }
            if (this.deletedCnt > this.autoCompactIfDeleteCntOver)
            {
                this.compact();
                this.deletedCnt = 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void delete(params TKey[] a_keys)
        {
            // Wraps the params array so both overloads share the counting and compaction.
            this.delete(new List<TKey>(a_keys));
        }

        // STSdb 將檔案中，尚未使用之位置作記號，可再使用
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void clear()
        {
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                xtbl.SeekToFirst();
                xtbl.Clear();
                xtbl.Commit();
            }
            // Compacts after every clear, apart from the deletedCnt threshold; the counter is not
            // reset here.
            this.compact();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void compact()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ulong getCount()
        {
            XTable<TKey, TValue> xtbl;
            StorageEngine engine = this.createEngine();
            {
                xtbl = this.createOrOpenPrimaryXTable(engine);
                // Counts the entries of the primary table.
                return xtbl.LongCount;
            }
        }
    }
}
