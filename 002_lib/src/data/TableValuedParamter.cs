using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace lib.data {
  /**
      @brief テーブル値パラメータを簡単に作成可能にするクラス
      @details ストアドの共通化・一般化など、動的にパラメータ数が変化する場合に有効
      TVPハンドラ側では列名を必ず指定する必要がある
      テーブル値パラメータを作成するには
      @code
      SqlParameter sp = new SqlParameter("@BrandList", O_PRM.getInstance().createTVP());
      sp.SqlDbType = SqlDbType.Structured;
      @endcode
    */
  [Serializable]
  public class TableValuedParamter {
    /// @brief TVPを識別するための唯一の名前
    protected string _typeName;
    /// @brief 列定義（順番も重要）
    protected List<KeyValuePair<string, Type>> _columnsInOrder;
    /// <summary>
    /// Snapshots each column's name and type in collection order; later edits to a_columns do not
    /// change this definition.
    /// </summary>
    public TableValuedParamter(string a_typeName, DataColumnCollection a_columns) {
      _typeName = a_typeName;
      _columnsInOrder = new List<KeyValuePair<string, Type>>();
      foreach (DataColumn dc in a_columns) {
        _columnsInOrder.Add(new KeyValuePair<string, Type>(dc.ColumnName, dc.DataType));
      }
    }

    /// <summary>
    /// Built from an empty DataTable, so the definition has no columns and createTVP on it returns
    /// null.
    /// </summary>
    public static TableValuedParamter getInstance() {
      return new TableValuedParamter("ItemList", new DataTable().Columns);
    }

    /// 条件が合えばnullが戻る
    public DataTable createTVP() {
      if (_columnsInOrder.Count < 1) {
        return null;
      }
      // With two or more columns only the first two must be string; later columns may have any
      // type.
      if (_columnsInOrder.Count != 1) {
        if (_columnsInOrder[0].Value != typeof(string) || _columnsInOrder[1].Value != typeof(string)) {
          return null;
        }
      } else {
        if (_columnsInOrder[0].Value != typeof(string)) {
          return null;
        }
      }
      // The table is named after the type name, and each column keeps the stored order and type.
      DataTable values = new DataTable(_typeName);
      foreach (KeyValuePair<string, Type> kvp in _columnsInOrder) {
        values.Columns.Add(new DataColumn(kvp.Key, kvp.Value));
      }
      return values;
    }

    public bool isValid(DataTable a_dt) {
      string[] expected = _columnsInOrder.Select(kvp => kvp.Key).ToArray();
      // Match is by column name and order only; types are not compared, and an extra or missing
      // column fails.
      string[] actual = a_dt.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
      return expected.SequenceEqual(actual);
    }

    /// 型を合せる処理
    public void massage(DataTable a_dt) {
      Type[] types = _columnsInOrder.Select(kvp => kvp.Value).ToArray();
      string[] nms = _columnsInOrder.Select(kvp => kvp.Key).ToArray();
      // Assumes a_dt has at least as many columns as the definition; fewer throws. A mismatched
      // column is replaced at its place by one of the expected name and type that holds its
      // values converted.
      for (int i = 0; i < types.Length; ++i) {
        if (a_dt.Columns[i].DataType != types[i]) {
          DataColumn dc = a_dt.Columns.Add(Guid.NewGuid().ToString(), types[i]);
          foreach (DataRow dr in a_dt.Rows) {
            dr[dc] = Convert.IsDBNull(dr[i]) ? DBNull.Value : Convert.ChangeType(dr[i], types[i]);
          }
          a_dt.Columns.RemoveAt(i);
          dc.ColumnName = nms[i];
          dc.SetOrdinal(i);
        }
      }
    }
  }
}
