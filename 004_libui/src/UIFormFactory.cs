using lib.ui.appform;
using lib.ui.form;
using lib.util;

namespace lib.ui
{
    /// <summary>
    /// Creates the view of a function code of the main form's function list.
    /// </summary>
    public class UIFormFactory
    {
        public static UIFunctionFormView instantiateForm(string a_func_code)
        {
            UIMainFormTaskAction _action = UIMainForm.activeMainForm.getTaskAction(a_func_code);
            UIFunctionFormView _view = (UIFunctionFormView)TypeHelper.CreateInstance(_action.func_class_name, new object[0]);
            _view.funcCode = a_func_code;
            if (_action.eng_name != null)
                _view.Text = _action.eng_name;
            return _view;
        }
    }

    /// <summary>
    /// Where a view is shown in the main form.
    /// </summary>
    public class UIViewController
    {
        public const int VIEW_POSITION_DOCUMENT_ACTIVE = 0;
        public const int VIEW_POSITION_FULL_SCREEN = 1;
        public const int VIEW_POSITION_TAB_PARENT = 2;
    }

    /// <summary>
    /// Shows views in the main form.
    /// </summary>
    public class DockingSite
    {
        public static UIFunctionForm showView(UIFunctionFormView a_view, int a_position)
        {
            UIFunctionForm _form = UIMainForm.activeMainForm.showView(a_view);
            if (a_position == UIViewController.VIEW_POSITION_FULL_SCREEN)
                _form.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            return _form;
        }
    }
}
