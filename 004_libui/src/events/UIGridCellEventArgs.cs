using System;

namespace lib.ui.events
{
    /// <summary>
    /// A cell of a grid that was acted on.
    /// </summary>
    public class UIGridCellEventArgs : EventArgs
    {
        public int row;
        public string column;
    }
}
