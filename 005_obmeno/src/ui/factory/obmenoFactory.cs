using lib.ui;
using lib.ui.form;

namespace obmeno.ui.factory
{
    public class obmenoFactory
    {
        /// <summary>
        /// The view of the function code of the main form's function list.
        /// </summary>
        public static UIFunctionFormView getView(string a_func_code)
        {
            return UIFormFactory.instantiateForm(a_func_code);
        }
    }
}
