namespace lib.ui.control
{
    /// <summary>
    /// A view made of the library's controls, opened from the main form like any function.
    /// </summary>
    public class UIView : lib.ui.form.UIFunctionFormView
    {
    }
}
