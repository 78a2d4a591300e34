using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using lib.data;
using lib.info;

namespace lib.ui.control
{
    public enum ComboResizeMode
    {
        None,
        CommonAdjustable
    }

    /// <summary>
    /// A drop-down list of a table's rows: filled from a table, or from the client engine by the
    /// SQL key ClientSql. ValueChanged tells of a new selection.
    /// </summary>
    public class UICombo : Janus.Windows.GridEX.EditControls.MultiColumnCombo, UIControl
    {
        public enum MRUTYPE
        {
            NO_USE,
            USE
        }

        public event EventHandler ValueChanged;
        public event lib.ui.events.LookupValueChangedEventHandler LookupValueChanged;

        /// <summary>
        /// The SQL key of the list, read with lookupParameter when the combo is initialized.
        /// </summary>
        public virtual string lookupKey { get; set; }
        public ParameterRow lookupParameter;

        [DefaultValue(null)]
        public string ClientSql { get; set; }
        [DefaultValue(null)]
        public string DataMember { get; set; }
        [DefaultValue(null)]
        public string IndexValue { get; set; }
        public int MRUMaxItem { get; set; }
        public MRUTYPE MRUModel { get; set; }
        public ComboResizeMode ResizeMode { get; set; }
        [DefaultValue(null)]
        public string SkipValueCodes { get; set; }
        public bool SupportCustomInput { get; set; }
        public bool TriggerDataChangeEvent { get; set; }

        public ComboBox getComboBox()
        {
            return this;
        }

        public void setDataSource(DataTable a_table, string a_value_member)
        {
            ValueMember = a_value_member;
            DisplayMember = a_value_member;
            DataSource = a_table;
        }

        /// <summary>
        /// Fills the list with the rows of ClientSql for the parameters.
        /// </summary>
        public void RetrieveData(ParameterRow a_param)
        {
            DataTable _table = ClientInfo.CurrentDBEngine.retrieveTable(ClientSql, a_param);
            setDataSource(_table, _table.Columns[0].ColumnName);
            if (_table.Columns.Count > 1)
                DisplayMember = _table.Columns[1].ColumnName;
        }

        public object getCurrentValue()
        {
            return SelectedValue;
        }

        /// <summary>
        /// Setting selects the row of that value; a value the list does not hold is kept as the
        /// text.
        /// </summary>
        public object Value
        {
            get { return SelectedValue ?? (Text.Length == 0 ? null : Text); }
            set
            {
                if (DataSource != null)
                    SelectedValue = value;
                if (SelectedValue == null)
                    Text = Convert.ToString(value);
            }
        }

        public virtual void initializeUI()
        {
            if (lookupKey == null)
                return;
            ClientSql = lookupKey;
            RetrieveData(lookupParameter ?? new ParameterRow());
        }

        public virtual void applyAntialiasingText()
        {
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (LookupValueChanged != null)
                LookupValueChanged(this, new lib.ui.events.LookupValueChangedEventArgs());
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
    }

    /// <summary>
    /// A drop-down of text and value pairs; Value is the value of the selected pair.
    /// </summary>
    public class UIWinCombo : ComboBox, UIControl
    {
        private class DataItem
        {
            public object text;
            public object value;

            public override string ToString()
            {
                return Convert.ToString(text);
            }
        }

        public void addDataItem(object a_text, object a_value)
        {
            Items.Add(new DataItem { text = a_text, value = a_value });
        }

        /// <summary>
        /// Setting selects the pair of that value or text; an int that names neither selects by
        /// position.
        /// </summary>
        public object Value
        {
            get { return SelectedItem is DataItem ? ((DataItem)SelectedItem).value : SelectedItem; }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    DataItem _item = Items[i] as DataItem;
                    if (_item != null && (Equals(Convert.ToString(_item.value), Convert.ToString(value)) || Equals(Convert.ToString(_item.text), Convert.ToString(value))))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                if (value is int && (int)value < Items.Count)
                    SelectedIndex = (int)value;
            }
        }

        public virtual void initializeUI()
        {
        }

        public virtual void applyAntialiasingText()
        {
        }
    }
}
