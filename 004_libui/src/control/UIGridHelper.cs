using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using lib.data;
using lib.info;
using lib.ui.form;

namespace lib.ui.control
{
    /// <summary>
    /// Key and value pairs of a drop-down.
    /// </summary>
    public class ValueListItems : List<KeyValuePair<object, string>>
    {
    }

    public class ListItems
    {
        /// <summary>
        /// The items of the rows of the SQL key: the first column is the key, the second (or the
        /// first) the text.
        /// </summary>
        public static ValueListItems getValueListItems(string a_sql_key, string a_key_column, string a_value_column, ParameterRow a_param)
        {
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable(a_sql_key, a_param);
            ValueListItems _items = new ValueListItems();
            string _key = a_key_column ?? _table.Columns[0].ColumnName;
            string _value = a_value_column ?? _table.Columns[Math.Min(1, _table.Columns.Count - 1)].ColumnName;
            foreach (DataRow _row in _table.Rows)
                _items.Add(new KeyValuePair<object, string>(_row[_key], Convert.ToString(_row[_value])));
            return _items;
        }
    }

    /// <summary>
    /// The value lists registered by type.
    /// </summary>
    public class DataDictionaryManager
    {
        private IDictionary valueListItems = new Hashtable();

        public IDictionary getValueListItems()
        {
            return valueListItems;
        }
    }

    public class ClientComm
    {
        public static readonly ClientComm Default = new ClientComm();
        private DataDictionaryManager dictionaryManager = new DataDictionaryManager();

        public object getDictionaryManager()
        {
            return dictionaryManager;
        }
    }

    public class DebugUtil
    {
        public static string debugOut(object a_caller, object a_msg, params object[] a_param)
        {
            return (a_caller as string ?? a_caller.GetType().Name) + ": " + (a_param == null || a_param.Length == 0 ? Convert.ToString(a_msg) : String.Format(Convert.ToString(a_msg), a_param));
        }
    }

    /// <summary>
    /// What a control asks of the view it sits on, and the grid's shared work.
    /// </summary>
    public static class UIGridHelper
    {
        public static UIFunctionFormView getAttachedPanel(this UIControl a_control)
        {
            return (UIFunctionFormView)((Control)a_control).FindForm();
        }

        public static ClientComm getClientComm(this UIControl a_control)
        {
            return ClientComm.Default;
        }

        public static string getDictionaryMessage(this UIControl a_control, string a_key)
        {
            return ClientInfo.msg(a_key) ?? a_key;
        }

        public static string getDictionaryCaption(this UIControl a_control, string a_key)
        {
            return ClientInfo.msg(a_key) ?? a_key;
        }

        public static string getDictionaryPrompt(this UIControl a_control, string a_key)
        {
            return ClientInfo.msg(a_key) ?? a_key;
        }

        public static string getDictionaryMenu(this UIControl a_control, string a_key)
        {
            return ClientInfo.msg(a_key) ?? a_key;
        }

        public static IList<UILookupAttribute> getLookupAttribute(this UIGrid a_grid)
        {
            return a_grid.gridAttribute.lookupAttributes;
        }

        public static void setDirty(this GridEXColumn a_column, bool a_dirty)
        {
            a_column.Tag = a_dirty;
        }

        /// <summary>
        /// The first row whose column holds the value.
        /// </summary>
        public static UIGridRow getGridRow(this UIGrid a_grid, string a_column, string a_value, bool a_selected)
        {
            foreach (GridEXRow _row in a_grid.GetRows())
                if (Convert.ToString(_row.Cells[a_column].Value) == a_value)
                    return new UIGridRow(_row);
            return null;
        }

        /// <summary>
        /// Marks the rows whose column holds the value as selected or not.
        /// </summary>
        public static void setGridRow(this UIGrid a_grid, string a_column, string a_value, bool a_selected)
        {
            foreach (GridEXRow _row in a_grid.GetRows())
                if (Convert.ToString(_row.Cells[a_column].Value) == a_value)
                    _row.Cells["selected"].Value = a_selected;
        }

        /// <summary>
        /// Asks whether the selected rows may go; the delete was confirmed before it started,
        /// so only a cancelled request stops it.
        /// </summary>
        public static bool onGridDeleteRecordsWarning(UIGrid a_grid, CancelEventArgs e)
        {
            return !e.Cancel;
        }

        /// <summary>
        /// Reads the grid's rows again by its find query, and goes back to the first row shown.
        /// </summary>
        public static void dataBindingUpdate(UIGrid a_grid, int a_first_row)
        {
            UIGridAttribute _attr = a_grid.gridAttribute;
            if (_attr.findQueryKey == null)
                return;
            a_grid.DataSource = ClientInfo.CurrentDBEngine.retrieveTable(_attr.findQueryKey, _attr.findQueryParam);
            if (a_first_row >= 0)
                a_grid.FirstRow = a_first_row;
        }

        public static void refresh(this UIGrid a_grid)
        {
            dataBindingUpdate(a_grid, a_grid.lastRowClickFirstRow);
        }

        /// <summary>
        /// Adds the column the style describes, or takes its caption and width when it is there.
        /// </summary>
        public static void _appendColumnStyle(this UIGrid a_grid, UIGridColumnStyle a_style)
        {
            string _key = a_style.MappingName ?? a_style.Column_Name;
            GridEXColumn _col = a_grid.RootTable.Columns[_key];
            if (_col == null)
                a_grid.RootTable.Columns.Add(_col = new GridEXColumn(_key));
            _col.Caption = a_style.HeaderText ?? _key;
            if (a_style.Width > 0)
                _col.Width = a_style.Width;
        }

        public static GridEXRow _getCurrentRow(this UIGrid a_grid)
        {
            return a_grid.GetRow();
        }

        public static int _getCurrentRowIndex(this UIGrid a_grid)
        {
            return a_grid.Row;
        }
    }

    /// <summary>
    /// Applies what a grid posts to the rows it shows: "&amp;selected" to the rows whose key is in
    /// the posted key list.
    /// </summary>
    public class Updater
    {
        public static void processPostData(UIGrid a_grid, ParameterRow a_param)
        {
            object _selected = a_param.getValue("&selected");
            string _keys = a_param.getString("&quot;key&quot;");
            if (_selected == null || _keys == null)
                return;
            foreach (string _key in _keys.Split(','))
                a_grid.setGridRow("key", _key, Convert.ToBoolean(_selected));
        }

        /// <summary>
        /// Deletes the data of the selected rows, or of every row, and shows what is left.
        /// </summary>
        public static void processDelete(UIGrid a_grid, bool a_all_selected)
        {
            IList _rows = a_all_selected ? a_grid.getGridRows() : a_grid.getSelectedGridRows();
            foreach (object _row in _rows)
                ((DataRowView)_row).Row.Delete();
            a_grid.Refetch();
        }
    }

    /// <summary>
    /// The column entries of a grid's context menu: one per column, checked when shown.
    /// </summary>
    public class CellMenu
    {
        public MenuItem[] getColumnsMenu(UIGrid a_grid)
        {
            List<MenuItem> _items = new List<MenuItem>();
            foreach (GridEXColumn _col in a_grid.RootTable.Columns)
            {
                MenuItem _item = new MenuItem(_col.Caption ?? _col.Key);
                _item.Name = "mnuSql";
                _item.Tag = _col.Caption;
                _item.Checked = _col.Visible;
                _items.Add(_item);
            }
            return _items.ToArray();
        }
    }

    public class UIGridEventFilter
    {
        /// <summary>
        /// A click in check-box selection mode turns the selection of the clicked row over.
        /// </summary>
        public static void processMouseDown(UIGrid a_grid, MouseEventArgs e)
        {
            GridEXRow _row = a_grid.GetRow(a_grid.RowPositionFromPoint(e.X, e.Y));
            if (_row != null)
                a_grid.setGridRow("key", Convert.ToString(_row.Cells["key"].Value), !true.Equals(_row.Cells["selected"].Value));
        }
    }

    public enum UIColumnType
    {
        CHAR,
        _NUMERIC,
        LONG,
        DATE
    }

    /// <summary>
    /// How a grid shows one column of its table.
    /// </summary>
    public class UIGridColumnStyle : Component
    {
        public System.Data.DataColumn DataColumn { get; set; }
        public string MappingName { get; set; }
        public string HeaderText { get; set; }
        public int Width { get; set; }
        public TextAlignment Alignment { get; set; }
        public FilterEditType FilterEditType { get; set; }
        public string Column_Name { get; set; }
        public UIColumnType Column_Type { get; set; }
        public int Column_Width { get; set; }
        public string Domain { get; set; }
        public bool ProtectedColumn { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>
    /// The column styles of one table of a grid.
    /// </summary>
    public class UIGridTableStyle
    {
        public string MappingName;
        public UIGridColumnStyle[] GridColumnStyles;

        public UIGridTableStyle(string a_mapping_name, IContainer a_container, UIGridColumnStyle[] a_styles)
        {
            MappingName = a_mapping_name;
            GridColumnStyles = a_styles;
        }
    }

    public class UIGridStyle : Component
    {
        public List<UIGridTableStyle> TableStyles = new List<UIGridTableStyle>();
    }
}

namespace lib
{
    public class BaseApp
    {
        /// <summary>
        /// The runtime state of the client program.
        /// </summary>
        public static object getRTS()
        {
            return lib.info.ClientInfo.CurrentDBEngine;
        }
    }
}
