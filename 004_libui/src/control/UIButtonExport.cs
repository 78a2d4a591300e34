using System;

namespace lib.ui.control
{
    /// <summary>
    /// Tells what an export is to write; a handler before the export sets the file and may cancel.
    /// </summary>
    public class BeforeExportEventArgs : EventArgs
    {
        public bool cancel;
        public string file;
        public string fileTypeExt;
    }

    public class UIButtonExport : UIButton
    {
    }
}
