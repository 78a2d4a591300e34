namespace lib.ui.appcore
{
    /// <summary>
    /// What an input view does with its row.
    /// </summary>
    public enum FunctionState
    {
        Query,
        Insert,
        Update
    }
}
