using System;
using System.Data;
using lib.data;
using lib.ui.form;

namespace lib.ui.appform
{
    public enum FormsControls
    {
        INSERT,
        UPDATE,
        BROWSING,
        VIEW
    }

    public enum HCMDEBUGMODE
    {
        OFF,
        ON
    }

    /// <summary>
    /// Which of the view's grouped controls a filter leaves.
    /// </summary>
    public class FilterControlMode
    {
        public readonly int visibleOnly = 1;
    }

    /// <summary>
    /// A view that edits the rows of its function's SQL key through its UIDataSetControl: New
    /// (F2), Open (F3), Save (F4) and Delete (F5).
    /// </summary>
    public partial class UIControlFormView
    {
        public enum BaseTypes
        {
            Control,
            Browse
        }

        public BaseTypes BaseType { get; set; }
        public bool ValidatorActive { get; set; }
        public FormsControls ControlMode { get; set; }
        public HCMDEBUGMODE DebugMode { get; set; }
        protected FilterControlMode filterControlMode = new FilterControlMode();
        private bool modified;

        /// <summary>
        /// The view's Load handler runs initializeUI.
        /// </summary>
        protected override bool initializeOnLoad
        {
            get { return false; }
        }

        protected virtual void defineGroupControl()
        {
            datasetControl.funcCode = funcCode;
            datasetControl.bind(dataSet, funcCode);
        }

        protected void filteringGroupControl(int a_mode)
        {
        }

        protected virtual void updateTaskButton()
        {
            tbSave.Enabled = datasetControl.Views.AllowEdit;
            tbDelete.Enabled = datasetControl.Views.AllowDelete;
        }

        public void InvokeNewControlChild()
        {
            datasetControl.newData();
            ControlMode = FormsControls.INSERT;
            SetModified(true);
        }

        public void InvokeOpenControlChild()
        {
            datasetControl.open(new ParameterRow());
            ControlMode = FormsControls.UPDATE;
            updateTaskButton();
        }

        /// <summary>
        /// A new record holding the values of the current one.
        /// </summary>
        public void InvokeCopyNewControlChild()
        {
            DataTable _table = datasetControl.getCurrentTable();
            if (_table == null || _table.Rows.Count == 0)
                return;
            object[] _values = _table.Rows[0].ItemArray;
            datasetControl.newData().ItemArray = _values;
            ControlMode = FormsControls.INSERT;
        }

        public void InvokeGenIdBrowsing()
        {
            ControlMode = FormsControls.BROWSING;
        }

        /// <summary>
        /// Every new or changed row has its key fields filled; a view without data has none.
        /// </summary>
        protected bool validateChildControl()
        {
            DataTable _table = datasetControl.getCurrentTable();
            if (_table == null)
                return true;
            foreach (DataRow _row in _table.Rows)
                if (_row.RowState == DataRowState.Added || _row.RowState == DataRowState.Modified)
                    foreach (string _field in datasetControl.getKeyFields())
                        if (_row[_field] == DBNull.Value || Convert.ToString(_row[_field]).Length == 0)
                            return false;
            return true;
        }

        public void SetModified(bool a_modified)
        {
            modified = a_modified;
        }

        /// <summary>
        /// Shows the value in the box and puts it into the box's column of the current row.
        /// </summary>
        protected void setTextBoxValue(lib.ui.control.UITextBoxBase a_box, string a_value)
        {
            a_box.Text = a_value;
            DataTable _table = datasetControl.getCurrentTable();
            if (a_box.DataColumn != null && _table != null && _table.Rows.Count > 0)
                _table.Rows[0][a_box.DataColumn] = a_value;
        }

        /// <summary>
        /// Whether the view's changes are tracked for information only; none are here.
        /// </summary>
        protected bool isInfoTracking()
        {
            return false;
        }

        /// <summary>
        /// Edits the report parameters of the current record; a view with report parameters
        /// overrides it.
        /// </summary>
        protected virtual void setReportParam(EditMode a_mode)
        {
        }

        protected virtual void setUseAutoDateParams(EditMode a_mode)
        {
        }
    }
}
