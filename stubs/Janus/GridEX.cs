// Stand-in for Janus.Windows.GridEX: a small working replacement on a DataGridView. It binds a
// DataTable or DataView (its rows are copied into the grid, each keeping its DataRowView), keeps
// columns by key (in any case), rows with their cells and formats, the current row (a mouse press
// makes its row current before the grid's handlers run) and the selection, and raises the row,
// mouse, key, double-click and delete events that the library's grids handle; it raises no
// cell-edit events. Setting a cell's value writes the bound data as well.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public enum RowType { Record, GroupHeader, NewRecord }
    public enum EditType { NoEdit, TextBox, CheckBox, DropDownList }
    public enum TextAlignment { Near, Center, Far }
    public enum NewRowPosition { BottomRow, TopRow }
    public enum GroupRowVisibility { Always, Hidden }
    public enum FilterEditType { Default, Combo }
    public enum VisualStyle { Standard, Office2003, Office2007 }
    public enum Office2007ColorScheme { Default, Black, Blue, Silver }
    public enum TriState { Empty, False, True }
    public enum InheritableBoolean { Default, False, True }
    public enum ButtonAppearance { Regular, Flat }
    public enum ImageVerticalAlignment { Top, Middle, Bottom }

    public class GridEXFormatStyle
    {
        public Color BackColor;
        public Color ForeColor;
        public Color TextColor;
        public TriState FontBold;
    }

    public class GridEXValueListItem
    {
        public object Value;
        public string Text;
    }

    public class GridEXValueListItemCollection : List<GridEXValueListItem>
    {
        /// <summary>
        /// One item per element of the list: its value and text read from the named members.
        /// </summary>
        public void PopulateValueList(IEnumerable a_list, string a_value_member, string a_display_member)
        {
            Clear();
            foreach (object _item in a_list)
            {
                PropertyDescriptorCollection _props = TypeDescriptor.GetProperties(_item);
                Add(new GridEXValueListItem { Value = _props[a_value_member].GetValue(_item), Text = Convert.ToString(_props[a_display_member].GetValue(_item)) });
            }
        }
    }

    public class GridEXColumn
    {
        public string Key;
        public string Caption;
        public string DataMember;
        public Type Type = typeof(string);
        public int Width = 100;
        public bool Visible = true;
        public int Index = -1;
        /// <summary>
        /// HasValueList and ValueList change nothing on screen here: a cell shows its stored value,
        /// where the real grid shows the text of the matching list item.
        /// </summary>
        public bool HasValueList;
        public bool WordWrap;
        public EditType EditType = EditType.TextBox;
        public TextAlignment TextAlignment;
        public object Tag;
        public GridEXValueListItemCollection ValueList = new GridEXValueListItemCollection();

        public GridEXColumn()
        {
        }

        public GridEXColumn(string a_key)
        {
            Key = a_key;
            Caption = a_key;
            DataMember = a_key;
        }
    }

    public class GridEXColumnCollection : List<GridEXColumn>
    {
        public GridEXColumn this[string a_key]
        {
            get { return Find(c => String.Equals(c.Key, a_key, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class GridEXColumnSet
    {
        public string Key;
        public GridEXColumnCollection Columns = new GridEXColumnCollection();
    }

    public class GridEXColumnSetCollection : List<GridEXColumnSet>
    {
    }

    public class GridEXSortKey
    {
        public GridEXColumn Column;
    }

    public class GridEXTable
    {
        public GridEXColumnCollection Columns = new GridEXColumnCollection();
        public GridEXColumnSetCollection ColumnSets = new GridEXColumnSetCollection();
        /// <summary>
        /// Like the other fields here except Columns, FilterCondition is only stored: every row of
        /// the data is shown, while the real grid shows only the rows that meet the condition.
        /// </summary>
        public object FilterCondition;
        public int DefaultAlpha;
        public int InnerHeadersDefaultAlpha;
        public int OuterHeadersDefaultAlpha;
        public int RowHeaderWidth;
        public InheritableBoolean RowHeaders;
        public GridEXFormatStyle DefaultRowAppearance;
    }

    public class GridEXLayout
    {
        public string LayoutString;
    }

    public class GridEXCell
    {
        private GridEXRow row;
        private GridEXColumn column;
        public GridEXFormatStyle FormatStyle = new GridEXFormatStyle();

        internal GridEXCell(GridEXRow a_row, GridEXColumn a_column)
        {
            row = a_row;
            column = a_column;
        }

        public GridEXColumn Column
        {
            get { return column; }
        }

        public object Value
        {
            get { return row.grid.getCellValue(row.Position, column.Index); }
            set
            {
                row.grid.setCellValue(row.Position, column.Index, value);
                DataRowView _data = row.DataRow as DataRowView;
                if (_data != null && _data.Row.Table.Columns.Contains(column.DataMember ?? column.Key))
                    _data.Row[column.DataMember ?? column.Key] = value ?? DBNull.Value;
            }
        }
    }

    public class GridEXCellCollection
    {
        private GridEXRow row;

        internal GridEXCellCollection(GridEXRow a_row)
        {
            row = a_row;
        }

        public GridEXCell this[string a_key]
        {
            get { return row.cell(row.grid.RootTable.Columns[a_key]); }
        }

        public GridEXCell this[int a_index]
        {
            get { return row.cell(row.grid.RootTable.Columns[a_index]); }
        }
    }

    public class GridEXRow
    {
        internal GridEX grid;
        public int Position;
        public object DataRow;
        public RowType RowType = RowType.Record;
        public GridEXFormatStyle FormatStyle = new GridEXFormatStyle();
        internal Dictionary<GridEXColumn, GridEXCell> cells = new Dictionary<GridEXColumn, GridEXCell>();

        internal GridEXRow(GridEX a_grid, int a_position, object a_data)
        {
            grid = a_grid;
            Position = a_position;
            DataRow = a_data;
        }

        public GridEXCellCollection Cells
        {
            get { return new GridEXCellCollection(this); }
        }

        /// <summary>
        /// The row keeps one cell per column, with its format.
        /// </summary>
        internal GridEXCell cell(GridEXColumn a_column)
        {
            GridEXCell _cell;
            if (!cells.TryGetValue(a_column, out _cell))
                cells[a_column] = _cell = new GridEXCell(this, a_column);
            return _cell;
        }

        public void BeginEdit()
        {
            DataRowView _data = DataRow as DataRowView;
            if (_data != null)
                _data.BeginEdit();
        }

        public void EndEdit()
        {
            DataRowView _data = DataRow as DataRowView;
            if (_data != null)
                _data.EndEdit();
        }
    }

    public class GridEXSelectedItem
    {
        private GridEXRow row;

        internal GridEXSelectedItem(GridEXRow a_row)
        {
            row = a_row;
        }

        public RowType RowType
        {
            get { return row.RowType; }
        }

        public int Position
        {
            get { return row.Position; }
        }

        public GridEXRow GetRow()
        {
            return row;
        }
    }

    public class GridEXSelectedItemCollection : List<GridEXSelectedItem>
    {
    }

    public class DropDownCalendar
    {
        public DateTime FirstMonth;
    }

    public class RowLoadEventArgs : EventArgs
    {
        public GridEXRow Row;

        public RowLoadEventArgs(GridEXRow a_row)
        {
            Row = a_row;
        }
    }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class ColumnActionEventArgs : EventArgs
    {
        public GridEXColumn Column;

        public ColumnActionEventArgs(GridEXColumn a_column)
        {
            Column = a_column;
        }
    }

    public class EditingCellEventArgs : CancelEventArgs
    {
        public GridEXColumn Column;
        public object Value;
    }

    public class UpdatingCellEventArgs : CancelEventArgs
    {
        public GridEXColumn Column;
        public object Value;
    }

    /// <summary>
    /// The grid: a DataGridView whose columns follow RootTable.Columns and whose rows are copied
    /// from DataSource.
    /// </summary>
    public class GridEX : UserControl, ISupportInitialize
    {
        private DataGridView view = new DataGridView();
        private object dataSource;
        private List<GridEXRow> rows = new List<GridEXRow>();

        public GridEXTable RootTable = new GridEXTable();
        public DropDownCalendar DropDownCalendar = new DropDownCalendar();
        public NewRowPosition NewRowPosition;
        public bool GroupByBoxVisible;
        public bool Hierarchical;
        public bool IntegralHeight;
        public string SettingsKey;
        public GroupRowVisibility GroupRowVisibility;
        public VisualStyle VisualStyle;
        public Office2007ColorScheme Office2007ColorScheme;

        public event RowLoadEventHandler LoadingRow;
        public event RowLoadEventHandler FormattingRow;
        public event CancelEventHandler DeletingRecords;

        public GridEX()
        {
            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.ReadOnly = true;
            view.RowHeadersVisible = false;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.MouseDown += (s, e) =>
            {
                // The pressed row is current before the grid's handlers run.
                int _hit = view.HitTest(e.X, e.Y).RowIndex;
                if (_hit >= 0 && Control.ModifierKeys == Keys.None)
                    Row = _hit;
                OnMouseDown(e);
            };
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            Controls.Add(view);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public GridEXColumnCollection Columns
        {
            get { return RootTable.Columns; }
        }

        public virtual object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (RootTable.Columns.Count == 0)
                    RetrieveStructure();
                Refetch();
            }
        }

        /// <summary>
        /// Only a DataTable (through its DefaultView) or a DataView is read; a DataSet, a list or
        /// any other source leaves the grid without columns or rows, whereas Janus GridEX binds
        /// those as well.
        /// </summary>
        private DataView dataView
        {
            get
            {
                if (dataSource is DataView)
                    return (DataView)dataSource;
                if (dataSource is DataTable)
                    return ((DataTable)dataSource).DefaultView;
                return null;
            }
        }

        /// <summary>
        /// One column per column of the bound data.
        /// </summary>
        public void RetrieveStructure()
        {
            RootTable.Columns.Clear();
            if (dataView != null)
                foreach (DataColumn _col in dataView.Table.Columns)
                    RootTable.Columns.Add(new GridEXColumn(_col.ColumnName) { Type = _col.DataType });
            layoutColumns();
        }

        private void layoutColumns()
        {
            view.Columns.Clear();
            for (int i = 0; i < RootTable.Columns.Count; i++)
            {
                GridEXColumn _col = RootTable.Columns[i];
                _col.Index = i;
                view.Columns.Add(_col.Key, _col.Caption ?? _col.Key);
                view.Columns[i].Width = Math.Max(_col.Width, view.Columns[i].MinimumWidth);
                view.Columns[i].Visible = _col.Visible;
            }
        }

        /// <summary>
        /// Reloads the rows from the bound data, raising FormattingRow and LoadingRow for each.
        /// </summary>
        public void Refetch()
        {
            if (view.Columns.Count != RootTable.Columns.Count)
                layoutColumns();
            view.Rows.Clear();
            rows.Clear();
            if (dataView == null)
                return;
            // Values are copied into the view once per Refetch, so later changes to the bound
            // table do not show until Refetch runs again, unlike the real grid, which follows its
            // bound list.
            foreach (DataRowView _data in dataView)
            {
                object[] _values = new object[RootTable.Columns.Count];
                foreach (GridEXColumn _col in RootTable.Columns)
                    if (dataView.Table.Columns.Contains(_col.DataMember ?? _col.Key))
                        _values[_col.Index] = _data[_col.DataMember ?? _col.Key];
                view.Rows.Add(_values);
                GridEXRow _row = new GridEXRow(this, rows.Count, _data);
                rows.Add(_row);
                if (FormattingRow != null)
                    FormattingRow(this, new RowLoadEventArgs(_row));
                if (LoadingRow != null)
                    LoadingRow(this, new RowLoadEventArgs(_row));
                // Only the row's BackColor and each touched cell's BackColor and ForeColor reach
                // the view, and only at this point; the row's ForeColor, TextColor and FontBold
                // and any change made after loading are not drawn, while the real grid applies its
                // format styles whenever it paints.
                if (_row.FormatStyle.BackColor != Color.Empty)
                    view.Rows[_row.Position].DefaultCellStyle.BackColor = _row.FormatStyle.BackColor;
                foreach (GridEXCell _cell in _row.cells.Values)
                {
                    DataGridViewCellStyle _style = view.Rows[_row.Position].Cells[_cell.Column.Index].Style;
                    if (_cell.FormatStyle.BackColor != Color.Empty)
                        _style.BackColor = _cell.FormatStyle.BackColor;
                    if (_cell.FormatStyle.ForeColor != Color.Empty)
                        _style.ForeColor = _cell.FormatStyle.ForeColor;
                }
            }
        }

        internal object getCellValue(int a_row, int a_column)
        {
            return view.Rows[a_row].Cells[a_column].Value;
        }

        internal void setCellValue(int a_row, int a_column, object a_value)
        {
            view.Rows[a_row].Cells[a_column].Value = a_value;
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public GridEXRow GetRow(int a_position)
        {
            return a_position >= 0 && a_position < rows.Count ? rows[a_position] : null;
        }

        public GridEXRow GetRow()
        {
            return GetRow(Row);
        }

        public GridEXRow[] GetRows()
        {
            return rows.ToArray();
        }

        /// <summary>
        /// The position of the current row, -1 when there is none.
        /// </summary>
        public int Row
        {
            get { return view.CurrentCell == null ? -1 : view.CurrentCell.RowIndex; }
            set
            {
                if (value < 0 || value >= view.Rows.Count)
                    return;
                view.CurrentCell = view.Rows[value].Cells[firstVisibleColumn()];
                view.ClearSelection();
                view.Rows[value].Selected = true;
            }
        }

        private int firstVisibleColumn()
        {
            foreach (DataGridViewColumn _col in view.Columns)
                if (_col.Visible)
                    return _col.Index;
            return 0;
        }

        public void MoveFirst()
        {
            Row = 0;
        }

        public int FirstRow
        {
            get { return view.FirstDisplayedScrollingRowIndex; }
            set
            {
                if (value >= 0 && value < view.Rows.Count)
                    view.FirstDisplayedScrollingRowIndex = value;
            }
        }

        public GridEXColumn CurrentColumn
        {
            get { return view.CurrentCell == null ? null : RootTable.Columns[view.CurrentCell.ColumnIndex]; }
        }

        public GridEXSelectedItemCollection SelectedItems
        {
            get
            {
                GridEXSelectedItemCollection _items = new GridEXSelectedItemCollection();
                foreach (DataGridViewRow _row in view.Rows)
                    if (_row.Selected)
                        _items.Add(new GridEXSelectedItem(rows[_row.Index]));
                return _items;
            }
        }

        public int RowPositionFromPoint(int x, int y)
        {
            return view.HitTest(x, y).RowIndex;
        }

        public GridEXColumn ColumnFromPoint(int x, int y)
        {
            int _index = view.HitTest(x, y).ColumnIndex;
            return _index < 0 ? null : RootTable.Columns[_index];
        }

        /// <summary>
        /// Only DeletingRecords is raised, and a cancel is ignored because nothing follows: no row
        /// is removed from the grid or the data, unlike the real Delete, which removes the selected
        /// rows unless the event is cancelled.
        /// </summary>
        public void Delete()
        {
            CancelEventArgs _args = new CancelEventArgs();
            OnDeletingRecords(_args);
        }

        protected virtual void OnDeletingRecords(CancelEventArgs e)
        {
            if (DeletingRecords != null)
                DeletingRecords(this, e);
        }

        /// <summary>
        /// The view is read-only, so this and the other cell hooks below are never called, while
        /// the real grid raises these events as a user edits or clicks cells.
        /// </summary>
        protected virtual void OnEditingCell(EditingCellEventArgs e)
        {
        }

        protected virtual void OnUpdatingCell(UpdatingCellEventArgs e)
        {
        }

        protected virtual void OnLinkClicked(ColumnActionEventArgs e)
        {
        }

        protected virtual void OnColumnButtonClick(ColumnActionEventArgs e)
        {
        }

        protected virtual void OnCellValueChanged(ColumnActionEventArgs e)
        {
        }

        protected virtual void OnCellUpdated(ColumnActionEventArgs e)
        {
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public class ControlStyle
    {
        public ButtonAppearance ButtonAppearance;
    }

    /// <summary>
    /// A drop-down list of the rows of its data source.
    /// </summary>
    public class MultiColumnCombo : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// These settings are only stored; the control drops down a plain one-column ComboBox list,
        /// not the multi-column grid the real control shows.
        /// </summary>
        public ControlStyle ControlStyle = new ControlStyle();
        public GridEXLayout DesignTimeLayout;
        public ImageVerticalAlignment ImageVerticalAlignment;
    }
}
