namespace lib.ui.form
{
    /// <summary>
    /// How a view's data is being edited: browsed, a record changed, or a new record filled in.
    /// </summary>
    public enum EditMode
    {
        QUERY,
        MODIFY,
        WIDE
    }
}
