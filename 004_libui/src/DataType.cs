namespace lib.ui
{
    /// <summary>
    /// What a text box holds, which decides the keys it takes.
    /// </summary>
    public enum DataType
    {
        String,
        Number,
        Currency,
        Date,
        DateTime
    }
}
