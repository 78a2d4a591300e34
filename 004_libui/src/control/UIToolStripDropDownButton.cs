/*
 * Extends ToolStripDropDownButton to fit UIControl, storing an image name string and offering
 * empty overridable initialization and text-antialiasing hooks.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lib.ui.control
{
    public class UIToolStripDropDownButton : ToolStripDropDownButton, UIControl
    {
        public UIToolStripDropDownButton() { }

        private string _imageName = default;
        /// <summary>
        /// The null default equals the field's initial value, so designers skip serializing
        /// unchanged names.
        /// </summary>
        [DefaultValue(null)]
        public string imageName { get => _imageName; set => _imageName = value; }

        public virtual void initializeUI()
        {

        }

        public virtual void applyAntialiasingText()
        {

        }
    }
}
