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

    /// <summary>
    /// The row a lookup is about to take.
    /// </summary>
    public class LookupValueChangingEventArgs : EventArgs
    {
        public System.Data.DataRow selectedRow;

        public LookupValueChangingEventArgs(System.Data.DataRow a_row)
        {
            selectedRow = a_row;
        }
    }

    public delegate void LookupValueChangingEventHandler(object sender, LookupValueChangingEventArgs e);

    public class LookupValueChangedEventArgs : EventArgs
    {
    }

    public delegate void LookupValueChangedEventHandler(object sender, LookupValueChangedEventArgs e);
}
