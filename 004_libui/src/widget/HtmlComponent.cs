using System.Windows.Forms;

namespace lib.ui.widget
{
    /// <summary>
    /// A page shown in a view: its bar and its display panel.
    /// </summary>
    public class HtmlComponent : UserControl
    {
        public Panel panel_Bar;
        public Panel panel_HTMLDisplayPanel;
    }
}
