/*
 * A WinForms Label that also carries a LabelStyle value, an auto-property with no behaviour
 * attached.
 */
using System.Windows.Forms;

namespace lib.ui.control
{
    public class UILabel : Label
    {
        public LabelStyle LabelStyle { get; set; }
    }
}
