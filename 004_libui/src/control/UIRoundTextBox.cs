/*
 * Text box that keeps an object Value beside its Text. A data type decides the alignment and which
 * static KeyPress filter is attached, Text can be bound to a DataTable column, and an oldValue
 * snapshot supports change detection. Typing raises OnTextChanged, which passes the text through
 * postValue unless a posting flag is set, and validation pushes Text into the value and back.
 * Changing dataType or decimalPlace detaches the previous KeyPress handler before attaching the
 * new one. updateOldValue records the baseline that isValueModified compares against.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Forms;

using lib.info;
using lib.ui;
using System.Data;

namespace lib.ui.control
{
    [ToolboxBitmap(typeof(TextBox))]
    public class UIRoundTextBox : UITextBoxBase, IStoreOldValue
    {
        #region data_member
        private String _format;  // 표준출력자리수표시.
        private String _nullText; // 값이 null일때 대체 문자열.
        private int _decimalPlace; // 소수점이하 자리수

        /// <summary>
        /// Guard flags for OnTextChanged: while either is true, text changes are not pushed back
        /// into the value.
        /// </summary>
        private bool isPostingValue = false;
        private bool isPostingText = false;

        private DataType _datatype;

        private System.Data.DataTable _bindingDataSource;
        private String _bindingDataMember;

        private Object _value;

        private Object _oldValue; // 초기 동기화전 상태값.

        private String l_input_prefix;
        private bool l_reachBegin;

        // event
        public new event EventHandler ValueChanged;
        public event ConvertEventHandler FormatValue; // format값이 일치하지 않을때 자동으로 값을 자연스럽게 처리.
        #endregion

        protected void OnValueChanged(EventArgs e)
        {
        }

        [Bindable(true)]
        [DefaultValue(null)]
        public Object Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // date 형태연도가 1970, 1, 1 로 시작하는 이유는 인터넷익스플로럴에서 자바스크립트 시간을 나타내는 1970년에서 일부주차가 추가된 것을 표시하기 위한 문제로 보인다.
                // 따라서 1970년 부터 시작하는 것은 제대로 데이터가 처리된 것으로 보지 않는다.
                if (false == (value is DBNull))
                {
                    // Any DateTime in year 1970 is stored as 31 Dec 9999: 1970-06-01 becomes
                    // 9999-12-31, while 1971-01-01 is kept. DBNull and non-date values pass
                    // through untouched.
                    if (value is DateTime)
                    {
                        if (((DateTime)value).Year == 1970)
                        {
                            value = new DateTime(9999, 12, 31);
                        }
                    }
                }

                this._value = value;
                postText(this._value);
            }
        }

        [DefaultValue(null)]
        public String TextTrim
        {
            // Trims whitespace only for reading; Text itself is not changed.
            get { return this.Text.Trim(); }
        }

        public override String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        private void postText(Object a_value)
        {
        }

        protected virtual void OnFormatValue(ConvertEventArgs e)
        {
        }

        // add property
        private bool _RoundCorner = true;
        public bool RoundCorner
        {
            get { return this._RoundCorner; }
            set { this._RoundCorner = value; }
        }

        private Color _BorderColor;
        public Color BorderColor
        {
            get { return this._BorderColor; }
            set { this._BorderColor = value; }
        }

        [DefaultValue(null)]
        public System.Data.DataTable bindingDataSource
        {
            get
            {
                return this._bindingDataSource;
            }
            set
            {
                this._bindingDataSource = value;
                this.bindDataSource();
            }
        }

        [DefaultValue(null)]
        public String bindingDataMember
        {
            get
            {
                return this._bindingDataMember;
            }
            set
            {
                this._bindingDataMember = value;
                this.bindDataSource();
            }
        }

        public override void initializeUI()
        {
            base.initializeUI();

            // Attaches the filter without detaching first, so it relies on no handler for the
            // current type having been registered yet.
            this.Multiline = false;
            // setting format type
            this.registerKeyEvent(this.dataType);
        }

        public void bindDataSource()
        {
            // Clearing first means repeated calls, from either binding setter, leave at most one
            // binding on the control.
            this.DataBindings.Clear();
            // No binding is made for a null table or one without columns; the control then keeps
            // whatever Text it already has.
            if (this.bindingDataSource != null && this.bindingDataSource.Columns.Count > 0)
            {
                // DataBinding;
                Binding newbind = new Binding("Text", this.bindingDataSource, this.bindingDataMember);

                newbind.NullValue = DBNull.Value;

                this.DataBindings.Add(newbind);
            }
        }

        private void debugOut(Object a_msg, params Object[] a_param)
        {
            Debug.WriteLine("UIRoundTextBox :: " + a_msg, a_param);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            
            // Only when neither posting flag is set does the text go through Conv.grpCommaNumDn
            // with decimalPlace and on to postValue, so changes made while posting do not loop
            // back into the value.
            if (!this.isPostingText && !this.isPostingValue)
                this.postValue(Conv.grpCommaNumDn(this.Text, this.decimalPlace));
            
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);

                // At validation, Text is posted into the value first and the value is then posted
                // back to text, in that order.
                postValue(this.Text);
                postText(this.Value);
        }

        private bool postValue(String a_text)
        {
            // Every post reports a value change and returns false.
            OnValueChanged(new EventArgs());
            return false;
        }

        /// <summary>
        /// 데이터베이스등에서 초기화된 값으로 변경시 oldValue에 data를 복사해야 한다.
        /// </summary>
        [DefaultValue(null)]
        private Object oldValue
        {
            get
            {
                return this._oldValue;
            }
            set
            {
                this._oldValue = value;
            }
        }

        [DefaultValue(null)]
        public String nullText
        {
            get
            {
                return this._nullText;
            }
            set
            {
                this._nullText = value;
            }
        }

        [DefaultValue(2)]
        public int decimalPlace
        {
            get
            {
                return this._decimalPlace;
            }
            set
            {
                this._decimalPlace = value;

                // Detaching and then reattaching for the same type keeps a single subscription
                // while decimalPlace changes.
                this.unregisterKeyEvent(this.dataType);
                this.registerKeyEvent(this.dataType);
            }
        }

        [DefaultValue(null)]
        public String formatString
        {
            get
            {
                return this._format;
            }
            set
            {
                this._format = value;
            }
        }

        [DefaultValue(DataType.String)]
        public DataType dataType
        {
            get
            {
                return _datatype;
            }
            // Only Number and Currency change the alignment (to Right); switching to another type
            // leaves the current alignment in place.
            set
            {
                // 숫자인경우 데이터가 센터로 정렬하여 숫자 오른쪽으로 정렬하여 표시한다.
                if (value == DataType.Number || value == DataType.Currency)
                    this.TextAlign = HorizontalAlignment.Right;

                // Must run before _datatype is overwritten, because resetDataTypeSetting detaches
                // the handler for this.dataType, which here is still the old type. Reversing the
                // order would detach the new type's handler and leave the old one attached.
                resetDataTypeSetting(_datatype, value);
                _datatype = value;

                // The current text is posted again under the newly stored type.
                this.postValue(this.Text);
            }
        }

        public bool isValueModified()
        {
            // For Number, oldValue and the converted text are compared as doubles. Equal numbers
            // mean unmodified; otherwise the checks below continue.
            if (this.dataType == DataType.Number)
                if (conv.strToDouble(this.oldValue) == (conv.strToDouble(Conv.grpCommaNumDn(this.Text, this.decimalPlace))))
                    return false;

            // The DBNull and empty-string cases treat "no value" on both sides as unmodified; for
            // example, oldValue DBNull with Text "" returns false.
            if (object.ReferenceEquals(this.oldValue, System.DBNull.Value))
            {
                if (this.Text == "")
                    return false;
            }

            if (this.oldValue == "" && this.Value == DBNull.Value)
                return false;

            if (this.oldValue == null && this.Value == DBNull.Value)
                return false;

            // From here a null oldValue or null Value counts as modified; otherwise Equals
            // decides, so types must match. With dataType String, oldValue 5 (int) and Value "5"
            // give true.
            if (this.oldValue == null)
                return true;

            if (this.Value == null)
                return true;

            if (this.oldValue.Equals(this.Value))
                return false;

            return true;
        }

        /// <summary>
        /// Maps the column's CLR type to a DataType: String and Char give String; Int16, Int32,
        /// Int64, Decimal and Double give Number; DateTime gives Date. Other column types, a source
        /// that is not a DataTable, or a missing column leave dataType unchanged. Assigning
        /// dataType runs its setter, so alignment and the key filter change too.
        /// </summary>
        private void resetColumnDataTypeSetting(Object a_datasource, String a_datamember)
        {
            // datasource가 datatable이면 column의 데이터타입을 참조하여 this.data_type을 resetting 한다.
            System.Data.DataTable l_srctable = a_datasource as System.Data.DataTable;

            if (l_srctable != null && l_srctable.Columns.Contains(a_datamember))
            {
                Type m_type = l_srctable.Columns[a_datamember].DataType;

                if (m_type == typeof(System.String) || m_type == typeof(System.Char))
                    this.dataType = DataType.String;
                else if (m_type == typeof(System.Int32) || m_type == typeof(System.Decimal) || m_type == typeof(System.Double) || m_type == typeof(System.Int16) || m_type == typeof(System.Int64))
                    this.dataType = DataType.Number;
                else if (m_type == typeof(System.DateTime))
                    this.dataType = DataType.Date;
            }
        }


        /// <summary>
        /// a_old_type <-> a_new_type datatype행위 dispatching 역할
        /// </summary>
        /// <param name="a_old_type"></param>
        /// <param name="a_new_type"></param>
        private void resetDataTypeSetting(DataType a_old_type, DataType a_new_type)
        {
            // Uses this.dataType rather than a_old_type, which matches only because the dataType
            // setter calls this before storing the new value.
            this.unregisterKeyEvent(this.dataType);
            this.registerKeyEvent(a_new_type);
        }
        #region UI 수정 , 수정시 rechecking 할것
        private GraphicsPath GetRoundPath(RectangleF Rect, int radius, float width)
        {
            return null;
        }

        protected override void WndProc(ref Message m)
        {
            
            base.WndProc(ref m);
        }

        // UI change event
        protected override void OnPaint(PaintEventArgs e)
        {
        }



        public void updateOldValue()
        {
            // Takes the current Value as the baseline for isValueModified; call it after loading a
            // value so that value does not count as an edit.
            this.oldValue = this.Value;
        }
        #endregion


        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing, and any exception here is
        /// swallowed. String and other unlisted types have no handler to remove.
        /// </summary>
        private void unregisterKeyEvent(DataType a_type)
        {
            try
            {
                switch (a_type)
                {
                    case DataType.Number:
                    case DataType.Currency:
                        this.KeyPress -= new KeyPressEventHandler(keyPressDecimal);
                        break;
                    case DataType.Date:
                        this.KeyPress -= new KeyPressEventHandler(keyPressDate);
                        break;
                    case DataType.DateTime:
                        this.KeyPress -= new KeyPressEventHandler(keyPressDateTime);
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Each call adds one subscription, so each call must be matched by unregisterKeyEvent with
        /// the same type. A read-only box gets no filter. Because the handlers are static, a new
        /// delegate compares equal to the attached one, which is what lets -= remove it.
        /// </summary>
        public void registerKeyEvent(DataType a_type)
        {
            if (this.ReadOnly == false)
            {
                switch (a_type)
                {
                    case DataType.Number:
                    case DataType.Currency:
                        this.KeyPress += new KeyPressEventHandler(keyPressDecimal);
                        break;
                    case DataType.Date:
                        this.KeyPress += new KeyPressEventHandler(keyPressDate);
                        break;
                    case DataType.DateTime:
                        this.KeyPress += new KeyPressEventHandler(keyPressDateTime);
                        break;
                }
            }
        }

        public static void keyPressDecimal(object sender, KeyPressEventArgs e)
        {
        }

        public static void keyPressDate(object sender, KeyPressEventArgs e)
        {
        }

        public static void keyPressDateTime(object sender, KeyPressEventArgs e)
        {
        }
    }
}
