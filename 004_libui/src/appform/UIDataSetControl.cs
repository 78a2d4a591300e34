using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Janus.Windows.GridEX;
using lib.data;
using lib.info;
using lib.ui.form;

namespace lib.ui.appform
{
    public class UIDataSetControlDataSetEventArgs : EventArgs
    {
        /// <summary>
        /// The rows the step works on.
        /// </summary>
        public DataTable Rows;

        public UIDataSetControlDataSetEventArgs(DataTable a_rows)
        {
            Rows = a_rows;
        }

        public override string ToString()
        {
            return Rows == null ? "" : Rows.TableName + ":" + Rows.Rows.Count;
        }
    }

    public class UIDataSetControlDataSetCancelEventArgs : CancelEventArgs
    {
        public DataTable Rows;

        public UIDataSetControlDataSetCancelEventArgs(DataTable a_rows)
        {
            Rows = a_rows;
        }
    }

    /// <summary>
    /// What the dataset control lets its grids do.
    /// </summary>
    public class DataSetViews
    {
        public bool AllowEdit = true;
        public bool AllowDelete = true;
    }

    /// <summary>
    /// Writes a control's changed rows on the server's engine.
    /// </summary>
    [Serializable]
    public class DataSetSaveTransaction : ExternalTransaction
    {
        private ControlDataTableTransactionObject table;

        public DataSetSaveTransaction(ControlDataTableTransactionObject a_table)
        {
            table = a_table;
        }

        public override int executeTransaction(string a_site, ServerDBEngine a_engine)
        {
            return a_engine.executeAdminTransaction(a_site, table);
        }
    }

    /// <summary>
    /// The data of a control view: the rows of its SQL key read through the client's engine into
    /// one table, and written back keyed by the table's key fields. With maker-checker, SaveNew
    /// records each change in checker_approval for a checker instead of writing it.
    /// </summary>
    public class UIDataSetControl : Component
    {
        public delegate void DataSetClearEventHandler(object sender, UIDataSetControlDataSetEventArgs e);
        public delegate void DataSetOpenEventHandler(object sender, UIDataSetControlDataSetEventArgs e);
        public delegate void DataSetCancelEventHandler(object sender, UIDataSetControlDataSetCancelEventArgs e);

        public event DataSetOpenEventHandler DataSetOpenAfter;
        public event DataSetClearEventHandler DataSetClearAfter;
        public event DataSetOpenEventHandler DataSetSaveAfter;
        public event DataSetOpenEventHandler DataSetCommitSaveBefore;
        public event DataSetCancelEventHandler DataSetOpenBefore;
        public event DataSetCancelEventHandler DataSetClearBefore;
        public event DataSetCancelEventHandler DataSetSaveBefore;

        public string DataSetName;
        public List<GridEX> GridEXs = new List<GridEX>();
        public DataSetViews Views = new DataSetViews();
        public object UpdateManager;
        public string funcCode;

        private DataSet dataSet = new DataSet();
        private string sqlKey;
        private string tableName;
        private DataTable schema;
        private string[] pkFields;
        private string[] updateFields;
        private ParameterRow openParam = new ParameterRow();
        private EditMode modifyingMode = EditMode.QUERY;
        private bool saveSuccess;
        private bool clearSuccess;

        public bool IsSaveSuccess
        {
            get { return saveSuccess; }
        }

        public bool IsClearSuccess
        {
            get { return clearSuccess; }
        }

        /// <summary>
        /// The rows to read by a_sql_key, kept in the data set: the key's schema names the table
        /// they are written back to, its key fields and the fields a save writes. A function
        /// without a SQL key has no data: it opens, starts and saves nothing.
        /// </summary>
        public void bind(DataSet a_dataset, string a_sql_key)
        {
            dataSet = a_dataset;
            sqlKey = null;
            schema = new DataTable();
            List<string> _keys = new List<string>();
            List<string> _fields = new List<string>();
            DataTable _columns;
            try
            {
                _columns = ClientInfo.CurrentDBEngine.retrieveTableSchema(a_sql_key);
            }
            catch (ArgumentNullException)
            {
                return;
            }
            foreach (DataRow _col in _columns.Rows)
            {
                string _name = (string)_col["ColumnName"];
                schema.Columns.Add(_name, (Type)_col["DataType"]);
                tableName = Convert.ToString(_col["BaseTableName"]);
                (true.Equals(_col["IsKey"]) ? _keys : _fields).Add(_name);
            }
            schema.TableName = tableName;
            sqlKey = a_sql_key;
            pkFields = _keys.ToArray();
            updateFields = _fields.ToArray();
        }

        public string[] getKeyFields()
        {
            return pkFields;
        }

        public DataSet getBaseDataSet()
        {
            return dataSet;
        }

        public DataTable getCurrentTable()
        {
            return dataSet.Tables.Count == 0 ? null : dataSet.Tables[0];
        }

        public EditMode getModifyingMode()
        {
            return modifyingMode;
        }

        public bool IsModified()
        {
            return dataSet.HasChanges();
        }

        /// <summary>
        /// Reads the rows of the SQL key for the parameters.
        /// </summary>
        public void open(ParameterRow a_param)
        {
            openParam = a_param ?? new ParameterRow();
            if (sqlKey == null || raise(DataSetOpenBefore, getCurrentTable()))
                return;
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable(sqlKey, openParam).Copy();
            _table.TableName = tableName;
            dataSet.Tables.Clear();
            dataSet.Tables.Add(_table);
            modifyingMode = EditMode.MODIFY;
            raise(DataSetOpenAfter, _table);
        }

        public void reload()
        {
            open(openParam);
        }

        /// <summary>
        /// Starts a new record: an empty row in an empty table of the key's columns.
        /// </summary>
        public DataRow newData()
        {
            if (sqlKey == null)
                return null;
            DataTable _table = schema.Clone();
            dataSet.Tables.Clear();
            dataSet.Tables.Add(_table);
            DataRow _row = _table.NewRow();
            _table.Rows.Add(_row);
            modifyingMode = EditMode.WIDE;
            raise(DataSetOpenAfter, _table);
            return _row;
        }

        /// <summary>
        /// Empties the data set, writing nothing.
        /// </summary>
        public void clear()
        {
            if (raise(DataSetClearBefore, getCurrentTable()))
                return;
            dataSet.Tables.Clear();
            modifyingMode = EditMode.QUERY;
            raise(DataSetClearAfter, null);
        }

        /// <summary>
        /// Deletes every row of the data set and writes the deletion.
        /// </summary>
        public void Clear()
        {
            clearSuccess = false;
            DataTable _table = getCurrentTable();
            if (_table == null || raise(DataSetClearBefore, _table))
                return;
            foreach (DataRow _row in _table.Select())
                _row.Delete();
            Save();
            clearSuccess = saveSuccess;
            if (clearSuccess)
                raise(DataSetClearAfter, _table);
        }

        /// <summary>
        /// The changed rows to write; null when there are none or a SaveBefore handler cancels.
        /// </summary>
        private DataTable changesToSave()
        {
            saveSuccess = false;
            DataTable _changes = sqlKey == null || getCurrentTable() == null ? null : getCurrentTable().GetChanges();
            if (_changes == null || raise(DataSetSaveBefore, _changes))
                return null;
            raise(DataSetCommitSaveBefore, _changes);
            return _changes;
        }

        /// <summary>
        /// Writes the changed rows.
        /// </summary>
        public void Save()
        {
            if (changesToSave() == null)
                return;
            write(getCurrentTable(), tableName, pkFields, updateFields);
            getCurrentTable().AcceptChanges();
            saveSuccess = true;
            raise(DataSetSaveAfter, getCurrentTable());
        }

        /// <summary>
        /// Maker-checker: each changed row becomes a request in checker_approval, with the
        /// remark; the data itself is written once a checker approves, so the rows no longer
        /// count as changed.
        /// </summary>
        public void SaveNew(string a_remark)
        {
            DataTable _changes = changesToSave();
            if (_changes == null)
                return;
            DataTable _requests = new DataTable("checker_approval");
            foreach (string _column in new string[] { "action", "func_code", "control_key_value", "create_user" })
                _requests.Columns.Add(_column);
            _requests.Columns.Add("create_time", typeof(DateTime));
            _requests.Columns.Add("remark");
            foreach (DataRow _row in _changes.Rows)
            {
                DataRowVersion _version = _row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                List<string> _key = new List<string>();
                foreach (string _field in pkFields)
                    _key.Add(Convert.ToString(_row[_field, _version]));
                _requests.Rows.Add(_row.RowState.ToString().ToUpper(), funcCode, String.Join(";", _key), ClientInfo.CurrentLogonUser, DateTime.Now, a_remark);
            }
            write(_requests, "checker_approval", new string[] { "action", "func_code", "control_key_value", "create_time" }, new string[] { "create_user", "remark" });
            getCurrentTable().AcceptChanges();
            saveSuccess = true;
            raise(DataSetSaveAfter, _changes);
        }

        private void write(DataTable a_table, string a_table_name, string[] a_pk_fields, string[] a_update_fields)
        {
            ControlDataTableTransactionObject _tran = new ControlDataTableTransactionObject(a_table, a_table_name, a_pk_fields, a_update_fields);
            _tran.control_tbl_key = a_table_name;
            a_table.ExtendedProperties[lib.util.Util.CO_TableName] = a_table_name;
            a_table.ExtendedProperties[lib.util.Util.CO_PrimaryKey] = a_pk_fields;
            a_table.ExtendedProperties[lib.util.Util.CO_UpdateField] = a_update_fields;
            ClientInfo.CurrentDBEngine.executeTransaction(new DataSetSaveTransaction(_tran));
        }

        public void DataSetCommitEditAll()
        {
            foreach (DataTable _table in dataSet.Tables)
                foreach (DataRow _row in _table.Rows)
                    _row.EndEdit();
        }

        public void DataSetAcceptChanges()
        {
            dataSet.AcceptChanges();
        }

        /// <summary>
        /// Shows the given data to edit.
        /// </summary>
        public void directOpenDataSet(DataSet a_dataset)
        {
            dataSet.Tables.Clear();
            dataSet.Merge(a_dataset);
            modifyingMode = EditMode.MODIFY;
            raise(DataSetOpenAfter, getCurrentTable());
        }

        /// <summary>
        /// Shows the given audit data, read only.
        /// </summary>
        public void directViewAuditDataSet(DataSet a_dataset)
        {
            directOpenDataSet(a_dataset);
            modifyingMode = EditMode.QUERY;
        }

        private bool raise(DataSetCancelEventHandler a_event, DataTable a_rows)
        {
            if (a_event == null)
                return false;
            UIDataSetControlDataSetCancelEventArgs _args = new UIDataSetControlDataSetCancelEventArgs(a_rows);
            a_event(this, _args);
            return _args.Cancel;
        }

        private void raise(DataSetOpenEventHandler a_event, DataTable a_rows)
        {
            if (a_event != null)
                a_event(this, new UIDataSetControlDataSetEventArgs(a_rows));
        }

        private void raise(DataSetClearEventHandler a_event, DataTable a_rows)
        {
            if (a_event != null)
                a_event(this, new UIDataSetControlDataSetEventArgs(a_rows));
        }
    }
}
