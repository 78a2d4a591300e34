using System;
using System.Data;
using System.Windows.Forms;
using lib.ui.appcore;
using lib.ui.control;
using lib.ui.form;

namespace lib.ui.appform
{
    /// <summary>
    /// A grid of the rows of the view's function; a row is edited in the input view that
    /// createInputView gives (double click), and a row changed there is written as a control
    /// screen's save writes it.
    /// </summary>
    public class UIDetailInputView : UIFunctionFormView
    {
        protected UILabel lblTranType = new UILabel();
        protected UIGrid gridControl = new UIGrid();
        protected UIGridColumnStyle columnStyle = new UIGridColumnStyle();
        protected UIGridStyle gridStyle = new UIGridStyle();

        public UIDetailInputView()
        {
            lblTranType.Dock = DockStyle.Top;
            gridControl.Dock = DockStyle.Fill;
            gridControl.DoubleClick += (s, e) => openInputView(gridControl.getSelectedRow(), true);
            Controls.Add(gridControl);
            Controls.Add(lblTranType);
        }

        protected virtual UIDetailDataRowInputView createInputView()
        {
            return null;
        }

        /// <summary>
        /// Lays the grid out by its column styles and reads its rows.
        /// </summary>
        public override void initializeUI()
        {
            base.initializeUI();
            foreach (UIGridTableStyle _table in gridStyle.TableStyles)
                foreach (UIGridColumnStyle _style in _table.GridColumnStyles)
                    gridControl._appendColumnStyle(_style);
            gridControl.refresh();
        }

        /// <summary>
        /// The input view of the row, shown as a dialog or beside the grid; the row is written
        /// when the input closes with OK.
        /// </summary>
        public UIDetailDataRowInputView openInputView(DataRow a_row, bool a_modal)
        {
            UIDetailDataRowInputView _input = createInputView();
            if (_input == null || a_row == null)
                return null;
            _input.setDataRow(a_row, a_row.RowState == DataRowState.Added ? FunctionState.Insert : FunctionState.Update);
            _input.FormClosed += (s, e) =>
            {
                if (_input.DialogResult == DialogResult.OK)
                    save(a_row);
            };
            if (a_modal)
                _input.ShowDialog(this);
            else
                _input.Show(this);
            return _input;
        }

        /// <summary>
        /// Writes the changed row by the function's SQL key, for a checker when the function has
        /// maker-checker, and reads the grid again.
        /// </summary>
        private void save(DataRow a_row)
        {
            if (a_row.RowState == DataRowState.Unchanged)
                return;
            DataSet _data = new DataSet();
            _data.Tables.Add(a_row.Table.Clone());
            _data.Tables[0].ImportRow(a_row);
            UIDataSetControl _control = new UIDataSetControl { funcCode = funcCode };
            _control.bind(_data, funcCode);
            UIMainFormTaskAction _action = UIMainForm.activeMainForm == null ? null : UIMainForm.activeMainForm.getTaskAction(funcCode);
            if (_action != null && _action.isMakerCheckerEnabled)
                _control.SaveNew("");
            else
                _control.Save();
            gridControl.refresh();
        }
    }

    /// <summary>
    /// Edits one row: each text box shows the column its DataColumn names. Key fields are
    /// protected for a row that exists (ProtectKeyFields); OK writes the boxes back.
    /// </summary>
    public class UIDetailDataRowInputView : UIFunctionFormView
    {
        public event EventHandler BeforeOK;
        public event EventHandler DataRowChanged;
        public event EventHandler ProtectKeyFields;

        private DataRow dataRow;
        private FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
        public FunctionState FunctionState;

        public UIDetailDataRowInputView()
        {
            // The input of a row is a dialog of its own.
            TopLevel = true;
            Button _ok = new Button { Name = "btnOK", Text = "OK" };
            Button _cancel = new Button { Name = "btnCancel", Text = "Cancel" };
            _ok.Click += (s, e) => { commit(); if (!Modal) Close(); };
            _cancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; if (!Modal) Close(); };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;
        }

        /// <summary>
        /// The buttons go below the fields the input lays out.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Height += buttons.Height;
            base.OnLoad(e);
        }

        public void setDataRow(DataRow a_row, FunctionState a_state)
        {
            dataRow = a_row;
            FunctionState = a_state;
            foreach (UITextBoxBase _box in boxes(this))
                _box.Value = a_row[_box.DataColumn];
            if (DataRowChanged != null)
                DataRowChanged(this, EventArgs.Empty);
            if (a_state != FunctionState.Insert && ProtectKeyFields != null)
                ProtectKeyFields(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the boxes into the row.
        /// </summary>
        public void commit()
        {
            if (BeforeOK != null)
                BeforeOK(this, EventArgs.Empty);
            foreach (UITextBoxBase _box in boxes(this))
                dataRow[_box.DataColumn] = _box.Value;
            DialogResult = DialogResult.OK;
        }

        private static System.Collections.Generic.IEnumerable<UITextBoxBase> boxes(Control a_parent)
        {
            foreach (Control _child in a_parent.Controls)
            {
                if (_child is UITextBoxBase && ((UITextBoxBase)_child).DataColumn != null)
                    yield return (UITextBoxBase)_child;
                foreach (UITextBoxBase _box in boxes(_child))
                    yield return _box;
            }
        }
    }
}
