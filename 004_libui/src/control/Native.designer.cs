namespace lib.ui.control
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(System.Windows.Forms.RadioButton))]
    public class UIRadioButton : System.Windows.Forms.RadioButton, UIControl
    {
        public void initializeUI()
        { 
        }

        [System.ComponentModel.DefaultValue("")]
        public override string Text
        {
            get { return ""; }
            set { } //do nothing
        }

        string _checkedValue;
        [System.ComponentModel.DefaultValue(null)]
        public string checkedValue
        {
            get { return _checkedValue; }
            set { _checkedValue = value; }
        }

        public virtual void applyAntialiasingText()
        {
        }
    }

    [System.Drawing.ToolboxBitmapAttribute(typeof(System.Windows.Forms.RichTextBox))]
    public class UIRichTextBox : System.Windows.Forms.RichTextBox, UIControl
    {
        System.Data.DataTable _bindingDataSource;
        string _bindingDataMember;

        [System.ComponentModel.DefaultValue(null)]
        public System.Data.DataTable bindingDataSource
        {
            get { return _bindingDataSource; }
            set { _bindingDataSource = value; }
        }

        [System.ComponentModel.DefaultValue(null)]
        public string bindingDataMember
        {
            get { return _bindingDataMember; }
            set { _bindingDataMember = value; }
        }

        public void initializeUI()
        { 
        }

        public void bindDataSource() 
        { 
        }

        public virtual void applyAntialiasingText()
        {
        }
    }
}
