/*
 * Declares a generic search table and two row stores derived from BaseSearchTableStorage<T>. One
 * store is built on Berkeley DB database entries and secondary cursors. The other is built on
 * STSdb XTable maps keyed by a ulong, with index tables keyed by an XKey of string and ulong. Both
 * stores override the same base operations: creating an index from a name and a field list, adding
 * rows singly or as a list, fetching all rows or rows that match index field values, removing
 * indexed rows, clearing, counting and displaying. Every method is marked NoInlining, so the JIT
 * keeps each one as its own stack frame.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using lib.api.msg;
using lib.data;
using lib.info;
using lib.util;
using DataTable = System.Data.DataTable;
using Exception = System.Exception;
using STSdb.Data;

namespace lib.info
{
  /// <summary>
  /// Adds only debugOut and setMaxSize to BaseSearchTable&lt;T&gt;; as written, both return without
  /// doing anything.
  /// </summary>
  public class SearchTable<T> : BaseSearchTable<T>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void debugOut(Object a_msg, params Object[] a_param)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void setMaxSize(int a_size)
    {
    }
  }

  /// <summary>
  /// This store is backed by Berkeley DB. It overrides getRowsByIndex but not findFirstRowByIndex,
  /// so for single-row lookups it keeps the base version.
  /// </summary>
  public class SearchTableBdbFileStorage<T> : BaseSearchTableStorage<T>
  {
    /// <summary>
    /// Describes one named index over a field list; the two getIndexKey overloads build the key
    /// either from a row header or from raw field values.
    /// </summary>
    public class IndexDef
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public IndexDef(String a_index_name, String a_index_fields)
      {
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      void debugOut(Object a_msg, params Object[] a_param)
      {
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public String getIndexKey(BaseSearchTableRowHeader a_row)
      {
return null;      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public String getIndexKey(params String[] a_field_value)
      {
return null;      }

      /// <summary>
      /// Takes a primary key and its data and returns another DatabaseEntry, the shape of a
      /// Berkeley DB secondary key callback; returns null as written.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public BerkeleyDB.DatabaseEntry getIndexKeyDatabaseEntry(BerkeleyDB.DatabaseEntry key, BerkeleyDB.DatabaseEntry data)
      {
return null;      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void createIndex(String a_index_name, String a_index_fields)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void debugOut(Object a_msg, params Object[] a_param)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void clearAllRows()
    {
    }

    /// <summary>
    /// Returns 0 as written, however many rows were added.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override int getRowCount()
    {
return 0;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void displayInternal()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void addRow(BaseSearchTableRow<T> a_row)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void addRow(List<BaseSearchTableRow<T>> a_rows)
    {
    }

    /// <summary>
    /// Returns null rather than an empty array as written, so callers must check the result before
    /// iterating it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override BaseSearchTableRow<T>[] getAllRows(BaseSearchTable<T> a_searchTable)
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override BaseSearchTableRow<T>[] getRowsByIndex(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_value)
    {
return null;    }

    /// <summary>
    /// Takes a key, a secondary cursor and the caller's list instead of returning a list; with the
    /// empty body the list is left as it was passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void getDataFromCursor(BerkeleyDB.DatabaseEntry a_key, BerkeleyDB.SecondaryCursor a_cursor, List<BaseSearchTableRow<T>> a_list)
    {
    }

    /// <summary>
    /// Private lookup from an index name to its IndexDef; returns null as written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IndexDef getIndexDef(String a_index_name)
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void removeIndexedRows(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_value)
    {
    }
  }

  /// <summary>
  /// This store is backed by STSdb. Each index gets its own XTable whose XKey pairs the index key
  /// string with a ulong, so entries with equal key strings stay distinct when their ulong parts
  /// differ.
  /// </summary>
  public class SearchTableSTSdbFileStorage<T>
  : BaseSearchTableStorage<T>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private XTable<ulong, BaseSearchTableRow<T>> createOrOpenPrimaryXTable()
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void setBinaryPersist(STSdb.Persist.IBinaryPersist<STSdb.General.Collections.IIndexer<BaseSearchTableRow<T>>> a_persist)
    {
    }

    /// <summary>
    /// Looks a row up by its ulong id; returns null as written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BaseSearchTableRow<T> findRowById(ulong a_row_id)
    {
return null;    }

    /// <summary>
    /// Declares its own type parameter T1 because it is nested in a generic class; getIndexDef
    /// instantiates it as IndexDef&lt;T&gt;, so there T1 is the outer T.
    /// </summary>
    public class IndexDef<T1>
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public IndexDef(SearchTableSTSdbFileStorage<T1> a_storage, String a_index_name, String a_index_fields, StorageEngine a_engine)
      {
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      XTable<XKey<String, ulong>, BaseSearchTableRow<T1>> createOrOpenIndexXTable()
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      void debugOut(Object a_msg, params Object[] a_param)
      {
      }

      /// <summary>
      /// updateIndex, updateRows, deleteRowsByKey and deleteRows take one row, a list, raw field
      /// values or an array respectively, and each returns the index XTable type; all return null
      /// as written.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public XTable<XKey<String, ulong>, BaseSearchTableRow<T1>> updateIndex(BaseSearchTableRow<T1> a_row)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public XTable<XKey<String, ulong>, BaseSearchTableRow<T1>> updateRows(List<BaseSearchTableRow<T1>> a_row_list)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public XTable<XKey<String, ulong>, BaseSearchTableRow<T1>> deleteRowsByKey(params String[] a_field_values)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public XTable<XKey<String, ulong>, BaseSearchTableRow<T1>> deleteRows(BaseSearchTableRow<T1>[] a_row_list)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public String getIndexKey(BaseSearchTableRowHeader a_row)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public String getIndexKey(params String[] a_field_value)
      {
return null;      }

      /// <summary>
      /// Single-row and all-rows lookups by the same field values; both return null as written.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public BaseSearchTableRow<T1> findFirstRow(BaseSearchTable<T1> a_searchTable, params String[] a_field_values)
      {
return null;      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public BaseSearchTableRow<T1>[] getRows(BaseSearchTable<T1> a_searchTable, params String[] a_field_values)
      {
return null;      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void createIndex(String a_index_name, String a_index_fields)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void debugOut(Object a_msg, params Object[] a_param)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void clearAllRows()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override int getRowCount()
    {
return 0;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void displayInternal()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void addRow(BaseSearchTableRow<T> a_row)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void addRow(List<BaseSearchTableRow<T>> a_row_list)
    {
    }

    /// <summary>
    /// Only this store overrides findFirstRowByIndex; the Berkeley DB store keeps the base version.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override BaseSearchTableRow<T> findFirstRowByIndex(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_values)
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override BaseSearchTableRow<T>[] getRowsByIndex(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_values)
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override BaseSearchTableRow<T>[] getAllRows(BaseSearchTable<T> a_searchTable)
    {
return null;    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IndexDef<T> getIndexDef(String a_index_name)
    {
return null;    }

    /// <summary>
    /// Removes the rows that the named index matches for the field values; the body is empty as
    /// written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void removeIndexedRows(BaseSearchTable<T> a_searchTable, String a_index_name, params String[] a_field_value)
    {
    }
  }
}
