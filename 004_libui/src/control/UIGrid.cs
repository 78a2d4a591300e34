/*
 * Wraps a Janus GridEX grid as a UIControl that talks to the data layer through ParameterRow
 * requests sent to Updater. Selection changes, the first page of selection order, caption setup
 * and deletes are each packed into a parameter row and passed to Updater.processPostData or
 * processDelete. gridAttribute is loaded lazily from the attached panel's BindingContextMgr and is
 * read by the selection, delete and mouse handlers; the cast in its getter fails if that panel's
 * BindingContext is any other type. MouseDown records the first visible row for later refreshes,
 * the no-scroll option and a prompt, and keeps the left-button press so the next left-button move
 * can toggle a bool cell.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

using Janus.Windows.GridEX;
using lib.data;
using lib.util;



namespace lib.ui.control
{
	[ToolboxBitmap(typeof(GridEX))]
	public class UIGrid : GridEX,UIControl
	{
		/// <summary>
		/// Backing field for gridAttribute; null until it is set or first read, when the getter
		/// fetches it from the binding context.
		/// </summary>
		private UIGridAttribute _gridAttribute;

		/// <summary>
		/// Raised from OnMouseUp after the base handler, and only when the release point lies over
		/// a row position of 0 or more.
		/// </summary>
		public event MouseEventHandler RowClick;
		/// <summary>
		/// When subscribed, it replaces the UIGridHelper warning in OnDeletingRecords; handlers
		/// refuse the delete by setting Cancel on the passed args.
		/// </summary>
		public event CancelEventHandler BeforeDeletingRecords;
		public UIGrid()
		{
		}

		public virtual void applyAntialiasingText()
		{
		}

		/// <summary>
		/// Collects the key of every row whose "selected" cell differs from a_value and posts one
		/// update setting &amp;selected for all of them. Only a cell holding boolean true counts as
		/// selected, so null or DBNull count as unselected. Example: rows with selected true,
		/// false, true and a_value false give the keys of rows 0 and 2, joined by a comma.
		/// </summary>
		public void setAllRowsSelected(bool a_value)
		{
			// When selecting, the cursor moves to the first row before the scan.
			if(a_value)
				MoveFirst();
			if(RowCount > 0)
			{

				int l_first_row = 0;
				bool l_selected = false;

				StringBuilder l_sb = new StringBuilder();

				// Scans indexes 0 to RowCount - 1; indexes for which getGridRow returns null are
				// skipped.
				while(l_first_row < RowCount)
				{
					UIGridRow l_gridRow = getGridRow(l_first_row);
					if(l_gridRow != null)
					{
						l_selected = true.Equals(l_gridRow["selected"]);

						if( (l_selected && !a_value) ||
							(!l_selected && a_value))
						{
							l_sb.Append(l_gridRow["key"]);
							l_sb.Append(",");
						}
					}
					l_first_row++;
				}
				// If at least one selection must be updated
				if(l_sb.ToString().Length > 0)
				{
					// Removes the trailing separator so the key list has no empty last entry.
					if(l_sb.ToString().Substring(l_sb.ToString().Length - 1, 1).CompareTo(",") == 0)
						l_sb.Remove((l_sb.ToString().Length - 1), 1);
					ParameterRow a_param;
					a_param = new ParameterRowClass();
					a_param.append("&selected", a_value);
					// Both values go into one parameter row, so all changed rows are updated by a
					// single processPostData call.
					a_param.appendSql("&quot;key&quot;",l_sb.ToString());
						Updater.processPostData(this, a_param);

				}
			}
		}

		/// <summary>
		/// Each entry is an object[] holding a column name and a value, both cast to string, the
		/// shape getFilteredRows produces. An empty list does nothing; more than one entry first
		/// clears every selection, while a single entry is added without clearing the others.
		/// </summary>
		public void setRowsSelected(IList l_selected_query)
		{
			if (l_selected_query.Count < 1)
				return;
			else if (l_selected_query.Count > 1)
				setAllRowsSelected(false);
			foreach(object[] o in l_selected_query)
			{
				this.setGridRow((string)o[0], (string)o[1],true);
			}
		}
		
		/// <summary>
		/// Posts &amp;selected, the initial filter and one " key:n" &amp;selectionOrder value per
		/// row of the first page. The loop stops at pageSize or at the server count, whichever
		/// comes first: pageSize 20 with a server count of 7 appends key:1 to key:7. first_row
		/// stays 0, so &amp;rowFromCount is always 1.
		/// </summary>
		public void postData()
		{
			ParameterRow a_param;
			a_param = new ParameterRowClass();
			a_param.append("&selected","true");
			a_param.append("&criteria",this.gridAttribute.initFilter);
			string l_order;

			int first_row;
			int l_row_count;
			first_row = 0;
			l_row_count = 0;
			while(l_row_count < gridAttribute.pageSize &&
						first_row + l_row_count < gridAttribute.getServerCount())
			{
				l_order = " key:"+ System.Convert.ToString(first_row+l_row_count+1);
				a_param.append("&selectionOrder", l_order);
				l_row_count++;
			}
			a_param.append("&cardCaption",this.gridAttribute.sortFilterCaption);
			a_param.append("&selectionCardCaption",this.gridAttribute.sortSelectionCaption);
			a_param.append("&rowFromCount",first_row + 1);
			a_param.append("&rowTotalCount", gridAttribute.getServerCount());
			Updater.processPostData(this, a_param);
		}

		/// <summary>
		/// Sets both sort captions to the same text, then posts them as two separate requests, each
		/// carrying only &amp;cardCaption.
		/// </summary>
		public void initSelectionCriteria(string a_card_caption)
		{
			gridAttribute.sortFilterCaption = a_card_caption;
			gridAttribute.sortSelectionCaption = a_card_caption;
			ParameterRow a_param;
			a_param = new ParameterRowClass();
			a_param.append("&cardCaption",this.gridAttribute.sortFilterCaption);
			Updater.processPostData(this, a_param);
			a_param = new ParameterRowClass();
			a_param.append("&cardCaption",this.gridAttribute.sortSelectionCaption);
			Updater.processPostData(this, a_param);
		}

		/// <summary>
		/// Re-declares the base property with a DefaultValue of BottomRow; get and set pass
		/// straight to the base.
		/// </summary>
		[DefaultValue(NewRowPosition.BottomRow)]
		public NewRowPosition NewRowPosition
		{
			get { return base.NewRowPosition; }
			set { base.NewRowPosition = value; }
		}

		/// <summary>
		/// First visible row captured at MouseDown, or -1 after a delete that forces a requery. It
		/// is passed to UIGridHelper.dataBindingUpdate and used by the no-scroll option and the
		/// pleaseSel1Row prompt.
		/// </summary>
		protected int _lastRowClickFirstRow;

		private bool _noScrollWhenRowClick;
		/// <summary>
		/// Indicate whether the grid can be scrolled when row clicked
		/// </summary>
		[DefaultValue(false)]
		public bool noScrollWhenRowClick
		{
			set { _noScrollWhenRowClick = value; }
			get { return _noScrollWhenRowClick; }
		}

		/// <summary>
		/// Content serialization makes the designer write the attribute object's properties rather
		/// than a reference to it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UIGridAttribute gridAttribute
		{
			set { _gridAttribute = value; }
			get 
			{ 
				// The first read needs the control attached to a panel whose BindingContext is a
				// BindingContextMgr.
				if (_gridAttribute == null)
				{
					BindingContextMgr ctxMgr = (BindingContextMgr)this.getAttachedPanel().BindingContext;
					_gridAttribute = ctxMgr.getGridAttribute(lib.BaseApp.getRTS());
				}
				return _gridAttribute;
			}
		}
		/// <summary>
		/// The rows bound are the rows the grid counts, as a find query's rows are.
		/// </summary>
		public override object DataSource
		{
			get { return base.DataSource; }
			set
			{
				base.DataSource = value;
				// Counts are refreshed only when an attribute already exists or the form is a
				// UIFunctionFormView, so binding elsewhere does not start the lazy lookup. Both
				// serverCount and rowCount take the RowCount after binding.
				if (_gridAttribute != null || FindForm() is lib.ui.form.UIFunctionFormView)
					gridAttribute.serverCount = gridAttribute.rowCount = RowCount;
			}
		}

		/// <summary>
		/// Unless ignoreDeletingRecords is MODE_AUTO, a delete needs an applied filter or more than
		/// one selected item; otherwise the user is told to select rows and the event is cancelled.
		/// With a selected record, it works out whether every row is affected, asks
		/// BeforeDeletingRecords or the default warning, then calls Updater.processDelete.
		/// </summary>
		protected override void OnDeletingRecords(CancelEventArgs e)
		{
			if (gridAttribute.ignoreDeletingRecords != UIGridAttribute.MODE_AUTO && !isFilterApplied() && SelectedItems.Count <= 1)
			{
				MessageBox.Show(this.getDictionaryMessage("justSelectRowsToDelete"));
				e.Cancel = true;
				return;
			}
			// Nothing is deleted when getRowPosition finds no record; getRowPosition itself shows
			// a prompt when the first selected item is not a record.
			if (getSelectedGridRow() != null)
			{
				if (gridAttribute != null)
				{
					bool a_all_selected = false;
					int selRows = getSelectedGridRows().Count;
					// Decide whether the delete covers every row. With row selection displayed,
					// that means the selection count equals rowCount. Otherwise it means the
					// selection count reaches the server count, e.g. 10 of 10.
					if (selRows > 1)
					{
						if(gridAttribute.displayGridRowSelection)
						{
							if( gridAttribute.rowCount == selRows )
								a_all_selected = true;
						} else {
							// Uses >= so a selection at or above the server count counts as all
							// rows.
							if (selRows >= gridAttribute.getServerCount())
								a_all_selected = true;
						}
					}
					bool allowContinue = true;
					if (BeforeDeletingRecords != null)
					{
						this.BeforeDeletingRecords(this, e);
						// Handlers signal refusal through e.Cancel, which is read right after the
						// call.
						allowContinue = !e.Cancel;
					}
					else 
						allowContinue = UIGridHelper.onGridDeleteRecordsWarning(this, e);
					if (allowContinue)
					{
						Updater.processDelete(this, a_all_selected);
						// Force a new FindQuery execution
						if (gridAttribute.findQueryKey != null)
						{
							// The -1 is stored in the field as well as passed, so later F5
							// refreshes reuse it until the next MouseDown.
							this._lastRowClickFirstRow = -1;
							UIGridHelper.dataBindingUpdate(this, _lastRowClickFirstRow);
						}
					} else {
						e.Cancel = true;
					}
				} else {
					MessageBox.Show(this.getDictionaryPrompt("noDeleteColsDef"));
				}
			}
		}

		/// <summary>
		/// Runs the delete logic directly with fresh args, so the cancel flag it sets is not
		/// visible to the caller.
		/// </summary>
		public void deleteSelectedRows()
		{
			OnDeletingRecords(new CancelEventArgs());
		}

		/// <summary>
		/// Applies the same precondition as OnDeletingRecords, then asks for Yes/No confirmation;
		/// OnDeletingRecords may show a second warning through UIGridHelper when no
		/// BeforeDeletingRecords handler is attached.
		/// </summary>
		public void Delete()
		{
			if (gridAttribute.ignoreDeletingRecords == UIGridAttribute.MODE_AUTO || isFilterApplied() || SelectedItems.Count > 1)
			{
				if (MessageBox.Show(
					this.getDictionaryMessage("deleteRecord"), 
					this.getDictionaryCaption("deleteRecord"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					deleteSelectedRows();
				}
			}
			else
			{
				MessageBox.Show(this.getDictionaryMessage("justSelectRowsToDelete"));
			}
		}

		/// <summary>
		/// Returns the position of the first selected item, or -1 when nothing is selected or that
		/// item is not a record row. In the latter case # in the prompt becomes the current row
		/// relative to the first row saved at MouseDown, plus one: Row 12 with a saved first row of
		/// 10 shows 3.
		/// </summary>
		public int getRowPosition()
		{
			if(SelectedItems.Count == 0)
				return -1;
			GridEXSelectedItem item = SelectedItems[0];
			if (item.RowType != RowType.Record)
			{
				MessageBox.Show(this.getDictionaryPrompt("pleaseSel1Row").Replace("#",(Row - _lastRowClickFirstRow + 1).ToString()));
				return -1;
			}
			return item.Position;
		}

		/// <summary>
		/// Wraps the GridEX row at a_index; returns null when GetRow finds none, so callers must
		/// check.
		/// </summary>
		public UIGridRow getGridRow(int a_index)
		{
			GridEXRow  row = GetRow(a_index);
			if (row == null)
				return null;
			return new UIGridRow(row);
		}

		public string getSelectedColumnName()
		{
			GridEXColumn col = CurrentColumn;
			if(col == null)
				return null;
			return col.Key;
		}

		public UIGridRow getSelectedGridRow()
		{
			int pos = getRowPosition();
			if(pos < 0)
				return null;
			return getGridRow(pos);
		}

		public IList getRows()
		{
			// Returns null when the data source does not implement IList.
			return this.DataSource as IList ;
		}

		/// <summary>
		/// Writes a_value to a_column in each row that passes the current filter, looking rows up
		/// by key; with no filter the list is empty and nothing changes.
		/// </summary>
		public void batchUpdateFiltered(string a_column, string a_value)
		{
			IList filteredRows = getFilteredRows();
			foreach(object[] fr in filteredRows)
			{
				UIGridRow gr = this.getGridRow((string)fr[0],(string)fr[1],false);
				if(gr != null)
					gr[a_column] = a_value;
			}
		}

		public bool isFilterApplied()
		{
			// A filter counts as applied whenever the root table has any FilterCondition.
			return (this.RootTable.FilterCondition != null);
		}

		/// <summary>
		/// Entries are object[] { "key", key text } pairs, the shape setRowsSelected and
		/// batchUpdateFiltered take; rows that are not records are skipped.
		/// </summary>
		public IList getFilteredRows()
		{
			IList l_rows = new ArrayList();
			if(!isFilterApplied())return l_rows;
			GridEXRow[] gxrs = this.GetRows();
			foreach(GridEXRow gxr in gxrs)
			{
				if(gxr.RowType != RowType.Record)
					continue;
				l_rows.Add(new object[] { "key", Convert.ToString(gxr.Cells["key"].Value) });
			}
			return l_rows;
		}

		/// <summary>
		/// One entry per GetRows row with no row-type check, unlike getFilteredRows.
		/// </summary>
		public IList getGridRows()
		{
			GridEXRow[] gxrs = GetRows();
			IList result = new ArrayList();
			foreach(GridEXRow gxr in gxrs)
			{
				result.Add(gxr.DataRow);
			}
			return result;
		}

		/// <summary>
		/// Items whose GetRow returns null are left out, so the count can be lower than
		/// SelectedItems.Count; OnDeletingRecords uses this count.
		/// </summary>
		public IList getSelectedGridRows()
		{
			IList result = new ArrayList();
			foreach(GridEXSelectedItem item in SelectedItems)
			{
				GridEXRow SelectRow = item.GetRow();
				if(SelectRow != null)
					result.Add(SelectRow.DataRow);
			}
			return result;
		}

		public DataRow getSelectedRow()
		{
			if(SelectedItems.Count == 0)
				return null;
			GridEXRow gr = SelectedItems[0].GetRow();
			if(gr == null)
				return null;
			// Gives a DataRow only when the grid row is bound through a DataRowView; other
			// bindings give null.
			DataRowView drv = gr.DataRow as DataRowView;
			return drv == null ? null : drv.Row;
		}

		public System.Collections.IList getSelectedRows()
		{
			return null;
		}

		public DataRow getRowFromHitTest()
		{
			// Converts the screen mouse position to client coordinates, which getRowFromPoint
			// expects.
			Point p = PointToClient(Control.MousePosition);
			return getRowFromPoint(p.X, p.Y);
		}
		public DataRow getRowFromPoint(int x, int y)
		{
			int position = RowPositionFromPoint(x, y);
			if(position < 0)return null;
			GridEXRow row = GetRow(position);
			if(row == null)return null;
			DataRowView drv = row.DataRow as DataRowView;
			return drv == null ? null : drv.Row;
		}

		public string getColumnNameFromPoint(int x, int y)
		{
			GridEXColumn col = ColumnFromPoint(x, y);
			if(col == null)return null;
			return col.Key;
		}

		public string getColumnSettings()
		{
			return null;
		}

		public void setAllColumnsSelectable(bool a_select)
		{
			return;
		}
		public void setColumnsResize(bool a_resize)
		{
			return;
		}

		public string getFontSetting()
		{
			return null;
		}
		public void setFontSetting(string a_font)
		{
			return;
		}

		public void enableRowCheckBoxSelectMode(string a_check_box_column)
		{
			return;
		}

		public void sortColumn(string a_column_name, bool a_isAscending)
		{
			return;
		}

		public void sortColumns(GridEXSortKey[] a_keys)
		{
			return;
		}

		public void sortColumns(string a_keys, string a_orders)
		{
			return;
		}

		public string getSortKeys()
		{
			return null;
		}
		public string getSortOrders()
		{
			return null;
		}

		public void toggleFilterOrderRow()
		{
			return;
		}

		public void setFilterRowValue(string a_column, object a_value)
		{
			return;
		}

		public void setSortOrder(string[] a_sort_columns)
		{
			return;
		}

		public void setColumnsVisible(string a_columns, bool a_sort)
		{
			return;
		}
		/// <summary>
		/// A name with a dot after its first character is read as set.column and searched in the
		/// root table's column sets; otherwise only RootTable.Columns is searched. Example:
		/// "addr.city" matches column city in set addr, and parts after a second dot are ignored.
		/// Keys are compared exactly, case included.
		/// </summary>
		private GridEXColumn findRootTableColumn(string a_col)
		{
			if(a_col.IndexOf('.') > 0)
			{
				GridEXColumnSetCollection sets = RootTable.ColumnSets;
				string [] l_col = a_col.Split('.');
				foreach(GridEXColumnSet c in sets)
				{
					if(c.Key == l_col[0])
					{
						foreach(GridEXColumn x in c.Columns)
						{
							if(x.Key == l_col[1])
								return x;
						}
					}
				}
				return null;
			}
			foreach(GridEXColumn gcol in RootTable.Columns)
			{
				if(gcol.Key == a_col)
					return gcol;
			}
			return null;
		}
		/// <summary>
		/// Dotted names never match; plain names are compared exactly with column set keys.
		/// </summary>
		private GridEXColumnSet findRootTableColumnSet(string a_col)
		{
			if(a_col.IndexOf('.') > 0)
			{
				return null;
			}
			GridEXColumnSetCollection cols = RootTable.ColumnSets;
			foreach(GridEXColumnSet gcset in cols)
			{
				if(gcset.Key == a_col)
					return gcset;
			}
			return null;
		}

		public void populateColumnSettings(string a_setting)
		{
			return;
		}

		public void initializeUI()
		{
			setGridColumnStyles();
		}

		public bool isSingleColumnSetVisibleRow()
		{
			return true;
		}

		/// <summary>
		/// For each root column, sets up a drop-down for every lookup attribute whose gridViewName
		/// equals the column key ignoring case, then turns editable bool columns into centred check
		/// boxes without a value list.
		/// </summary>
		private void setGridColumnStyles()
		{
			for (int i = 0; i < RootTable.Columns.Count; i++)
			{
				GridEXColumn c = RootTable.Columns[i];

				// handling of DropDown values
				if (this.getLookupAttribute() != null)
				{
					foreach (UILookupAttribute la in this.getLookupAttribute())
					{
						if (la.gridViewName != null)
						{
							if (la.gridViewName.ToLower().Equals(c.Key.ToLower()))
							{
								initDropDown(la.gridViewName, la.param, la.cond);
							}
						}
					}
				}
				if (c.Type == typeof(bool) && c.EditType != EditType.NoEdit)
				{
					c.EditType = EditType.CheckBox;
					c.HasValueList = false;
					c.TextAlignment = TextAlignment.Center;
				}
			}
		}

		/// <summary>
		/// Items come from the SQL lookup when the parameter row has &amp;sql; otherwise they come
		/// from the dictionary manager's value lists, matched against &amp;lookup first by short
		/// type name and then by full type name. The column is found by a_lookup_key, the lookup's
		/// gridViewName.
		/// </summary>
		private void initDropDown(string a_lookup_key, ParameterRow a_lookup_param, string a_lookup_cond)
		{
			GridEXColumn column;
			column = RootTable.Columns[a_lookup_key];
			ValueListItems vI = null;
			if (a_lookup_param.getString("&sql") != null)			
			{
				// The condition is used without its first three characters and surrounding blanks.
				vI = ListItems.getValueListItems(a_lookup_cond.Substring(3).Trim(), null, null, a_lookup_param);
			}
			else
			{
				DataDictionaryManager ddm = (DataDictionaryManager)this.getClientComm().getDictionaryManager();
				if(ddm != null)
				{
					foreach(Type t in ddm.getValueListItems().Keys)
					{
						if(t.Name.CompareTo(a_lookup_param.getString("&lookup")) == 0)
						{
							vI = (ValueListItems)ddm.getValueListItems()[t];
							break;
						}
					}
					// The full-name pass runs only when the short-name pass found nothing, so a
					// short-name match wins.
					if(vI == null)
					{
						foreach(Type t in ddm.getValueListItems().Keys)
						{
							if(t.FullName.CompareTo(a_lookup_param.getString("&lookup")) == 0)
							{
								vI = (ValueListItems)ddm.getValueListItems()[t];
								break;
							}
						}
					}
				}
			}
			// the lookup may deliver no items
			if(vI != null)
			{
				column.WordWrap = false;
				column.HasValueList = true;
				// Each item's Key becomes the stored value and its Value the displayed text.
				column.ValueList.PopulateValueList(vI, "Key", "Value");
				column.EditType = EditType.DropDownList;
				column.TextAlignment = TextAlignment.Near;
			}
		}

		private void debugOut(object a_msg, params object[] a_param)
		{
			Console.Error.WriteLine(DebugUtil.debugOut(this, a_msg, a_param));
		}

		/// <summary>
		/// F5 refreshes the binding with the first row saved at the last MouseDown, only when the
		/// panel's context is a BindingContextMgr; the key still reaches the base handler.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			debugOut("In OnKeyDown");
			if (e.KeyCode == Keys.F5)
			{
				BindingContext ctx = this.getAttachedPanel().BindingContext;
				if (ctx is BindingContextMgr)
				{
					UIGridHelper.dataBindingUpdate(this, _lastRowClickFirstRow);
				}
			}
			base.OnKeyDown(e);
		}
		protected override void OnEditingCell(EditingCellEventArgs e)
		{
			// Editing is refused for columns with a negative index.
			if(e.Column.Index < 0)
			{
				e.Cancel = true;
				return;
			}
			base.OnEditingCell(e);
		}
		protected override void OnLinkClicked(ColumnActionEventArgs e)
		{
			debugOut("In OnLinkClicked" + InvokeRequired);
			base.OnLinkClicked(e);
		}
		protected override void OnColumnButtonClick(ColumnActionEventArgs e)
		{
			debugOut("In OnColumnButtonClick" + InvokeRequired);
			base.OnColumnButtonClick(e);
		}

		protected override void OnCellValueChanged(ColumnActionEventArgs e)
		{
			Console.Error.WriteLine("In OnCellValueChanged" + InvokeRequired);
			// Flags the column through setDirty before the base handler raises the change.
			e.Column.setDirty(true);
			base.OnCellValueChanged(e);
		}

		protected override void OnCellUpdated(ColumnActionEventArgs e)
		{
			Console.Error.WriteLine("In OnCellUpdated" + InvokeRequired + ", caller = " + this.GetType());
			base.OnCellUpdated(e);
		}
		public int lastRowClickFirstRow
		{
			get { return _lastRowClickFirstRow; }
		}

		/// <summary>
		/// Left-button MouseDown args, kept until the next left-button MouseMove consumes them; a
		/// press with another button clears them.
		/// </summary>
		MouseEventArgs lastColumnClickMouseEvent;
		/// <summary>
		/// On the first left-button move after a left press, toggles the bool cell of the current
		/// row in the column under the press point. For fields typed javaclass.Boolean the value
		/// cycles from DBNull or false to true, then to DBNull; any other content becomes false.
		/// </summary>
		override protected void OnMouseMove(MouseEventArgs e)
		{
			// workaround for MouseDown on Checkbox Column which trigger the "EditingCell" event
			if (e.Button == System.Windows.Forms.MouseButtons.Left && lastColumnClickMouseEvent != null)
			{
				GridEXColumn column = ColumnFromPoint(lastColumnClickMouseEvent.X, lastColumnClickMouseEvent.Y);

				// Cleared at once so each press toggles at most once.
				lastColumnClickMouseEvent = null;

				if (column != null && column.Type == typeof (bool))
				{
					GridEXRow row = GetRow();
					if (row != null)
					{
						row.BeginEdit();
						string fieldName = column.Key;
						AttributeFieldInfo afi = this.getAttachedPanel().getDataAttribute().getField(fieldName);
						if (afi != null && afi.type == "javaclass.Boolean")
						{
							object o = row.Cells[fieldName].Value;
							if (o is System.DBNull
								|| o is bool && ((bool)o == false))
								row.Cells[fieldName].Value = true;
							else if (o is bool && (Boolean)o == true)
								row.Cells[fieldName].Value = System.DBNull.Value;
							else
								row.Cells[fieldName].Value = false;
						}
					}
				}
			}
			base.OnMouseMove(e);
		}
		override protected void OnMouseUp(MouseEventArgs e)
		{
			// Base handling runs first; RowClick is copied to a local before the null check.
			base.OnMouseUp(e);

			MouseEventHandler rc = RowClick;

			if (rc != null && RowPositionFromPoint(e.X, e.Y) >= 0)
				rc(this, e);
		}
		override protected void OnMouseDown(MouseEventArgs e)
		{
			// FirstRow is read before base handling, which may scroll the grid; the no-scroll
			// option restores it afterwards.
			this._lastRowClickFirstRow = FirstRow;

			base.OnMouseDown(e);

			// With check-box selection active, the press goes to UIGridEventFilter; otherwise
			// automatic selection replaces all selections with the row under the cursor.
			if (this.gridAttribute.checkBoxSelect != UIGridAttribute.MODE_NONE)
			{
				UIGridEventFilter.processMouseDown(this, e);
			}
			else if (this.gridAttribute.autoSelection != UIGridAttribute.MODE_NONE)
			{
				// The mode is MODE_NONE during the reset and MODE_USER afterwards, whatever it was
				// before.
				this.gridAttribute.autoSelection = UIGridAttribute.MODE_NONE;
				// Captured first so it can be selected again after all selections are cleared.
				System.Data.DataRow selectedCursorRow = this.getSelectedRow();
				this.setAllRowsSelected(false);

				if (selectedCursorRow != null)
				{
					this.setGridRow("key", selectedCursorRow["key"].ToString(), true);
				}

				this.gridAttribute.autoSelection = UIGridAttribute.MODE_USER;
			}

			if (this._noScrollWhenRowClick && FirstRow != _lastRowClickFirstRow)
			{
				FirstRow = _lastRowClickFirstRow;
			}

			if (e.Button == MouseButtons.Left)
				lastColumnClickMouseEvent = e;
			else
				lastColumnClickMouseEvent = null;
		}

		/// <summary>
		/// With check-box selection on and automatic selection not MODE_NONE, a bool written to any
		/// keyed column becomes the select state of the current row, looked up by its key.
		/// </summary>
		override protected void OnUpdatingCell(UpdatingCellEventArgs e)
		{
			if (e.Column.Key != null &&
				!e.Column.Key.Equals("")
				&& this.gridAttribute.checkBoxSelect != UIGridAttribute.MODE_NONE
				&& e.Value is bool)
			{
				GridEXRow row = GetRow();
				if (row != null && this.gridAttribute.autoSelection != UIGridAttribute.MODE_NONE)
				{
					bool l_val = (bool)e.Value;

					this.setGridRow("key", System.Convert.ToString(row.Cells["key"].Value), l_val);
				}
			}
		}
		
		/// <summary>
		/// Creates the default context menu: the column entries of the grid,
		/// followed by the entries to hide and show columns and to choose the font.
		/// </summary>
		/// <returns>the context menu</returns>
		public ContextMenu createDefaultContextMenu()
		{
			MenuItem mnu;
			ContextMenu cm = new ContextMenu(new CellMenu().getColumnsMenu(this));

			// defaults
			mnu = new MenuItem("-");
			// A "-" caption makes a separator between the column entries and the defaults.
			cm.MenuItems.Add(mnu);

			mnu = new MenuItem(this.getDictionaryMenu("hideColumn"), new EventHandler(menuHideCol_Click));
			cm.MenuItems.Add(mnu);

			mnu = new MenuItem(this.getDictionaryMenu("showColumn"), new EventHandler(menuAddCol_Click));
			cm.MenuItems.Add(mnu);

			mnu = new MenuItem(this.getDictionaryMenu("chooseFont"), new EventHandler(menuChooseFont_Click));
			cm.MenuItems.Add(mnu);

			return cm;
		}

		#region ContextMenu methods

		/// <summary>
		/// Keeps the chooser 100 pixels high and as wide as the current column, or its own width
		/// when there is none.
		/// </summary>
		private void colChooser_Resize(object sender, EventArgs e)
		{
			Control colChooser = sender as Control;
			if (colChooser == null)
				return;
			int width = CurrentColumn != null ? CurrentColumn.Width : colChooser.Width;
			colChooser.Size = new Size(width, 100);
		}
		private void menuHideCol_Click(object sender, EventArgs e)
		{
			GridEXColumn column = this.CurrentColumn;
			if (column == null)
			{
				MessageBox.Show(this.getDictionaryMessage("pleaseSelectHeader"));
				return;
			}
			column.Visible = false;
			if (this.ContextMenu == null)
				return;
			// Unchecks the mnuSql menu entries whose Tag text equals the hidden column's caption.
			foreach (System.Windows.Forms.MenuItem l_mnuitem in this.ContextMenu.MenuItems)
			{
				string l_mnuitemTag = null;
				if (l_mnuitem.Tag != null)
				{
					l_mnuitemTag = l_mnuitem.Tag.ToString();
				}
				if ("mnuSql".CompareTo(l_mnuitem.Name) == 0 && l_mnuitemTag != null
					&& column.Caption != null && column.Caption.Equals(l_mnuitemTag))
				{
					l_mnuitem.RadioCheck = false;
					l_mnuitem.Checked = false;
				}
			}
		}
		/// <summary>
		/// Shows a list box of hidden column keys at the mouse position; double-clicking an entry
		/// makes that column visible and hides the list, and leaving it removes and disposes it.
		/// With no hidden columns nothing is shown.
		/// </summary>
		private void menuAddCol_Click(object sender, EventArgs e)
		{
			ListBox colChooser = new ListBox();
			colChooser.IntegralHeight = false;
			foreach (GridEXColumn c in RootTable.Columns)
			{
				if (c.Visible == false)
					colChooser.Items.Add(c.Key);
			}
			if (colChooser.Items.Count == 0)
			{
				colChooser.Dispose();
				return;
			}
			int width = CurrentColumn != null ? CurrentColumn.Width : 100;
			colChooser.Size = new Size(width, 100);
			colChooser.Location = PointToClient(Control.MousePosition);
			colChooser.Resize += new EventHandler(colChooser_Resize);
			colChooser.DoubleClick += delegate
			{
				if (colChooser.SelectedItem != null)
					RootTable.Columns[(string)colChooser.SelectedItem].Visible = true;
				colChooser.Visible = false;
			};
			colChooser.Leave += delegate
			{
				this.Controls.Remove(colChooser);
				colChooser.Dispose();
			};
			// Added as a child of the grid, so its location is in grid client coordinates,
			// matching PointToClient.
			this.Controls.Add(colChooser);
			colChooser.Visible=true;
			colChooser.BringToFront();
			colChooser.Focus();
		}
		private void menuChooseFont_Click(object sender, EventArgs e)
		{
			FontDialog fd;
			fd = new FontDialog();
			fd.Font = Font;
			if(fd.ShowDialog() == DialogResult.OK)
			{
				Font = fd.Font;
			}
		}

		#endregion

		/// <summary>
		/// Design-time designer offering one verb that rebuilds the grid's columns through
		/// RetrieveStructure.
		/// </summary>
		internal class UIGridDesigner : ControlDesigner
		{
			private DesignerVerbCollection verbs;

			private void OnVerbRetrieveColumnsFromAttribute(object sender, EventArgs e)
			{
				UIGrid grid = Control as UIGrid;
				if (grid != null)
					grid.RetrieveStructure();
			}

			public override DesignerVerbCollection Verbs
			{
				get
				{
					// The collection is built on first read and reused afterwards.
					if (verbs == null)
					{
						verbs = new DesignerVerbCollection();
						verbs.Add(new DesignerVerb("Retrieve columns from attribute", new EventHandler(OnVerbRetrieveColumnsFromAttribute)));
					}
					return verbs;
				}
			}

			public UIGridDesigner()
			{
			}
		}
	}
}
