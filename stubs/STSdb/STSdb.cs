// Stand-in for the STSdb embedded key/value store as STSdbFile and SearchTable use it: a file
// holds tables of key/value pairs kept sorted by key; Commit writes the file, and opening it
// again reads it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace STSdb.Data
{
    public class StorageEngine : IDisposable
    {
        /// <summary>
        /// Reads and writes of every engine go one at a time, so two engines on one file never
        /// touch it at once.
        /// </summary>
        private static readonly object fileLock = new object();
        private readonly string file;
        private readonly Dictionary<string, object> tables;
        private bool disposed;

        private StorageEngine(string a_file)
        {
            // The file is the one of the folder current when it is opened, as a real open file
            // stays where it is.
            file = Path.GetFullPath(a_file);
            tables = new Dictionary<string, object>();
            lock (fileLock)
                if (File.Exists(file) && new FileInfo(file).Length > 0)
                    using (FileStream _stream = File.OpenRead(file))
                        tables = (Dictionary<string, object>)new BinaryFormatter().Deserialize(_stream);
        }

        public static StorageEngine Storage(string a_file)
        {
            return new StorageEngine(a_file);
        }

        public XTable<TKey, TValue> CreateOrOpenXTable<TKey, TValue>(KeyValueDescriptor<TKey, TValue> a_descriptor)
        {
            if (disposed)
                throw new ObjectDisposedException(file);
            string _name = typeof(TKey).FullName + "|" + typeof(TValue).FullName;
            lock (tables)
            {
                object _table;
                if (!tables.TryGetValue(_name, out _table))
                    tables[_name] = _table = new SortedDictionary<TKey, TValue>();
                return new XTable<TKey, TValue>(this, (SortedDictionary<TKey, TValue>)_table);
            }
        }

        public void Commit()
        {
            lock (fileLock)
                lock (tables)
                    using (FileStream _stream = File.Create(file))
                        new BinaryFormatter().Serialize(_stream, tables);
        }

        /// <summary>
        /// Writes what the engine holds and closes it.
        /// </summary>
        public void Dispose()
        {
            Commit();
            disposed = true;
        }
    }

    public class KeyValueDescriptor<TKey, TValue>
    {
        public uint BlockCapacity;

        public KeyValueDescriptor(uint a_block_capacity)
        {
            BlockCapacity = a_block_capacity;
        }
    }

    public class XTable<TKey, TValue>
    {
        private readonly StorageEngine engine;
        private readonly SortedDictionary<TKey, TValue> rows;

        internal XTable(StorageEngine a_engine, SortedDictionary<TKey, TValue> a_rows)
        {
            engine = a_engine;
            rows = a_rows;
        }

        public TValue this[TKey a_key]
        {
            get { lock (rows) return rows[a_key]; }
            set { lock (rows) rows[a_key] = value; }
        }

        public bool TryGet(TKey a_key, out TValue a_value)
        {
            lock (rows)
                return rows.TryGetValue(a_key, out a_value);
        }

        public bool Contains(TKey a_key)
        {
            lock (rows)
                return rows.ContainsKey(a_key);
        }

        public void Delete(TKey a_key)
        {
            lock (rows)
                rows.Remove(a_key);
        }

        public void Clear()
        {
            lock (rows)
                rows.Clear();
        }

        public ulong LongCount
        {
            get { lock (rows) return (ulong)rows.Count; }
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> SeekToFirst()
        {
            lock (rows)
                return rows.ToList();
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> SeekForward(TKey a_from)
        {
            IComparer<TKey> _comparer = Comparer<TKey>.Default;
            lock (rows)
                return rows.Where(r => _comparer.Compare(r.Key, a_from) >= 0).ToList();
        }

        public void Commit()
        {
            engine.Commit();
        }
    }

    /// <summary>
    /// A key of two parts, ordered by the first, then the second.
    /// </summary>
    [Serializable]
    public class XKey<T1, T2> : IComparable<XKey<T1, T2>>, IComparable
    {
        public T1 Key1;
        public T2 Key2;

        public XKey(T1 a_key1, T2 a_key2)
        {
            Key1 = a_key1;
            Key2 = a_key2;
        }

        public int CompareTo(XKey<T1, T2> a_other)
        {
            int _result = Comparer<T1>.Default.Compare(Key1, a_other.Key1);
            return _result != 0 ? _result : Comparer<T2>.Default.Compare(Key2, a_other.Key2);
        }

        public int CompareTo(object a_other)
        {
            return CompareTo((XKey<T1, T2>)a_other);
        }
    }
}

namespace STSdb.Persist
{
    public interface IBinaryPersist<T>
    {
    }
}

namespace STSdb.General.Collections
{
    public interface IIndexer<T>
    {
    }
}
