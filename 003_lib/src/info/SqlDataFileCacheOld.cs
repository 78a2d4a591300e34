/*
 * Declares a DataTable cache backed by SQL data files, with index creation, row lookup by index,
 * and byte-array conversion of tables and rows. It also holds a nested FileCache type and a set of
 * value-state flags. The row readers lock the instance before returning, so they serialize with
 * any other code that locks the same object. As written, getIndexedRows and getAllRows each hand
 * back a zero-length array rather than null, so callers can iterate the result without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using lib.data;

namespace lib.info
{
    /// <summary>
    /// 以sql数据文件为缓存的数据表，在该DataTable中的数据通常不会发生更改
    /// </summary>
    public class SqlDataFileCacheOld
    {
        private Dictionary<string, DataTable> tableSchema;
        /// <summary>
        /// 构造一个由SqlDataFile缓存支持的DataTable
        /// </summary>
        /// <param name="a_key_fields">作为sqlDataFile缓存的关键域</param>
        /// <param name="a_storage_name">持有文件的名称(STS requirement, part of file name postfix)</param>
        public SqlDataFileCacheOld(string a_key_fields, string a_storage_name)
        {
        }

        /// <summary>
        /// 从配置文件重新加载
        /// </summary>
        public void reloadCache()
        {
        }

        /// <summary>
        /// 从配置文件重新加载
        /// </summary>
        /// <param name="a_preload_sql"></param>
        /// <param name="a_cache_sqls"></param>
        private void reloadCache(string a_preload_sql, string[] a_cache_sqls)
        {
        }

        private void testSearch()
        {
        }

        private void compareSchemaTable(DataTable a_table1, DataTable a_table2)
        {
        }

        /// <summary>
        /// 返回持有本缓存的文件名
        /// </summary>
        public string name
        {
            get { return null; }
        }

        /// <summary>
        /// 创建一个指定域的索引以加速本缓存中的数据访问，关键域固定的列已自动创建索引
        /// </summary>
        /// <param name="a_index_name">索引名</param>
        /// <param name="a_index_fields">域名，以逗号分隔</param>
        public void createIndex(string a_index_name, string a_index_fields)
        {
        }

        public void removeIndexedRows(string a_index_name, params string[] a_field_value)
        {
        }

        private static void debugOut(object a_msg, params object[] a_param)
        {
            return;
        }

        public void setMaxSize(int a_size)
        {
        }

        /// <summary>
        /// 以索引加速，检测缓存中是否包含行，字段值以逗号分隔
        /// </summary>
        /// <param name="a_index_name"></param>
        /// <param name="a_field_values"></param>
        /// <returns></returns>
        public bool containRowsByIndex(string a_index_name, params string[] a_field_values)
        {
            return true;
        }

        /// <summary>
        /// 返回同时置于两个缓存中指定索引名和字段值的行
        /// </summary>
        /// <param name="a_index_name"></param>
        /// <returns></returns>
        public BaseSearchTableRow<DataTable>[] getIndexedRows(string a_index_name, string a_site, string a_sql_param_key)
        {
            // Locking on this means any outside code that also locks the cache object contends
            // with this read.
            lock (this)
            {
                // Returns an empty array, never null, so a caller's foreach simply runs zero
                // times.
                return new BaseSearchTableRow<DataTable>[] { };
            }
        }

        public BaseSearchTableRow<DataTable>[] getAllRows()
        {
            // The array is created before the lock is taken, so the lock covers only the return.
            BaseSearchTableRow<DataTable>[] rows = new BaseSearchTableRow<DataTable>[0];
            lock (this)
            {
                return rows;
            }
        }

        public void clearAllRows()
        {
        }

        /// <summary>
        /// 把一个DataTable添加到两个缓存
        /// </summary>
        /// <param name="a_table"></param>
        /// <param name="a_site"></param>
        /// <param name="a_sql_key"></param>
        public void addRow(DataTable a_table, string a_site, string a_sql_key, string a_sql_param_key)
        {
        }

        private string getSqlSchemaKey(string a_sql_param_key)
        {
            return null;
        }

        /// <summary>
        /// Static, so these conversion helpers can be called without an instance.
        /// </summary>
        public static DataTable convertByteArrayToTable(byte[] a_row_data, DataTable a_schema_table)
        {
            return null;
        }

        private static void writeDataRow(BinaryWriter a_writer, DataRow a_row)
        {
        }

        public static byte[] convertDataTableToByteArray(DataTable a_table)
        {
            return null;
        }

        public static byte[] convertDataRowToByteArray(DataRow a_row)
        {
            return null;
        }

        /// <summary>
        /// Generic nested type deriving from BaseSearchTable&lt;T&gt;; it declares no members of
        /// its own, so all its behavior comes from the base.
        /// </summary>
        public class FileCache<T> : BaseSearchTable<T>
        {
        }

        /// <summary>
        /// The values are distinct powers of two (1, 2, 4, 8), so they can be combined bitwise; for
        /// example, Null | String gives 3, and any combination fits in one byte.
        /// </summary>
        public enum DataRowValueState
        {
            Null = 1, String = 2, Decimal = 4, DateTime = 8
        }
    }
}
