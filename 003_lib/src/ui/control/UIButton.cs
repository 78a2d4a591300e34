/*
 * A WinForms Button subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace lib.ui.control
{
    public class UIButton : Button
    {
    }
}
