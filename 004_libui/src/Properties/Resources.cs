using System.Drawing;

namespace lib.ui.Properties
{
    /// <summary>
    /// The images and colours of the library's screens.
    /// </summary>
    public class Resources
    {
        public static Color COLOR_TRANSPARENT
        {
            get { return Color.Transparent; }
        }

        /// <summary>
        /// A save button's image: a disk.
        /// </summary>
        public static Bitmap document_save
        {
            get { return lib.ui.control.IMAGE.Util(lib.ui.control.ICON.DOCUMENT_SAVE); }
        }
    }
}
