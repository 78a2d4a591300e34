/*
 * Extends ToolStripButton to fit UIControl, storing a plain image name string and leaving both
 * hooks empty for subclasses.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lib.ui.control
{
    public class UIToolStripButton : ToolStripButton, UIControl
    {
        public UIToolStripButton() { }

        private string _imageName = default;
        /// <summary>
        /// Null matches the unset field, so the designer leaves an unset name out of generated
        /// code.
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
