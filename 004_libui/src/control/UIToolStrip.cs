/*
 * Subclasses the WinForms ToolStrip to fit UIControl, leaving both hooks as empty overridable
 * methods.
 */
using System.Windows.Forms;

namespace lib.ui.control
{
    public class UIToolStrip : ToolStrip, UIControl
    {
        public UIToolStrip() { }

        public virtual void initializeUI()
        {

        }

        public virtual void applyAntialiasingText()
        {

        }
    }
}
