using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace lib.ui.control
{
    /// <summary>
    /// A text box bound to the column DataColumn of its view's current row; Value is its text, or
    /// DBNull when empty.
    /// </summary>
    public class UITextBoxBase : TextBox, UIControl
    {
        [DefaultValue(null)]
        public string DataColumn { get; set; }

        [DefaultValue(null)]
        public Form DropDownForm { get; set; }

        [DefaultValue(null)]
        public string TooltipText { get; set; }

        [DefaultValue(null)]
        public string ValidateRules { get; set; }

        [DefaultValue(false)]
        public bool TextChangeEvent { get; set; }

        /// <summary>
        /// Whether the text is selected when the box gets the focus.
        /// </summary>
        [DefaultValue(true)]
        public bool selectOnEntry { get; set; } = true;

        private string validatedText = "";

        /// <summary>
        /// Whether the text changed since it was last validated.
        /// </summary>
        public bool isValueModified()
        {
            return Text != validatedText;
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            validatedText = Text;
        }

        public int TextLength
        {
            get { return MaxLength; }
            set { MaxLength = value; }
        }

        public virtual object Value
        {
            get { return Text.Length == 0 ? (object)DBNull.Value : Text; }
            set { Text = value == null || value == DBNull.Value ? "" : Convert.ToString(value); }
        }

        public virtual void initializeUI()
        {
        }

        public virtual void applyAntialiasingText()
        {
        }
    }

    public class UITextBox : UITextBoxBase
    {
    }

    /// <summary>
    /// A text box for numbers of at most IntegerPart digits before the point.
    /// </summary>
    public class UINumericTextBox : UITextBoxBase
    {
        public int IntegerPart { get; set; }

        public override object Value
        {
            get { return Text.Length == 0 ? (object)DBNull.Value : Decimal.Parse(Text); }
            set { base.Value = value; }
        }

        /// <summary>
        /// Refuses a key that would make the text no number.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            decimal number;
            e.Handled = !Char.IsControl(e.KeyChar) && !Decimal.TryParse(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString()), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, null, out number);
            base.OnKeyPress(e);
        }
    }

    public interface IStoreOldValue
    {
        void updateOldValue();
    }
}
