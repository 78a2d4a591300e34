using System;

namespace lib.ui.appform
{
    /// <summary>
    /// The access a member of a screen needs.
    /// </summary>
    public class ModuleAuth
    {
        public enum Code
        {
            NONE,
            ENTER
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class ModuleAuthAttribute : Attribute
    {
        public readonly ModuleAuth.Code code;

        public ModuleAuthAttribute(ModuleAuth.Code a_code)
        {
            code = a_code;
        }
    }

    /// <summary>
    /// A report view of the function's report.
    /// </summary>
    public class UIViewReport : lib.ui.form.UIFunctionFormView
    {
    }
}
