/*
 * Defines a generic row wrapper with a numeric row id, and an abstract storage contract for
 * creating indexes and for adding, listing, finding and removing rows; BaseSearchTable<T> itself
 * declares no members.
 */
using System;
using System.Collections.Generic;

namespace lib.info
{
    /// <summary>
    /// A table of rows that can be searched by named indexes.
    /// </summary>
    public class BaseSearchTable<T>
    {
    }

    /// <summary>
    /// What every search table row carries.
    /// </summary>
    [Serializable]
    public class BaseSearchTableRowHeader
    {
        public ulong rowId;
    }

    [Serializable]
    public class BaseSearchTableRow<T> : BaseSearchTableRowHeader
    {
        public T data;

        /// <summary>
        /// rowId keeps its default of 0 here.
        /// </summary>
        public BaseSearchTableRow(T a_data)
        {
            data = a_data;
        }
    }

    /// <summary>
    /// Where a search table keeps its rows and indexes.
    /// </summary>
    public abstract class BaseSearchTableStorage<T>
    {
        /// <summary>
        /// The index's fields arrive as one string, and each storage defines its format.
        /// </summary>
        public abstract void createIndex(String a_index_name, String a_index_fields);
        public abstract void clearAllRows();
        public abstract int getRowCount();
        public abstract void displayInternal();
        public abstract void addRow(BaseSearchTableRow<T> a_row);
        public abstract void addRow(List<BaseSearchTableRow<T>> a_rows);
        public abstract BaseSearchTableRow<T>[] getAllRows(BaseSearchTable<T> a_searchTable);
        public abstract BaseSearchTableRow<T>[] getRowsByIndex(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_value);
        public abstract void removeIndexedRows(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_value);

        /// <summary>
        /// Returns the first row that getRowsByIndex gives, or null when it returns null or an
        /// empty array; which row comes first depends on the storage.
        /// </summary>
        public virtual BaseSearchTableRow<T> findFirstRowByIndex(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_values)
        {
            BaseSearchTableRow<T>[] _rows = getRowsByIndex(a_searchTable, a_index_name, a_field_values);
            return (_rows == null || _rows.Length == 0) ? null : _rows[0];
        }
    }
}
