namespace lib.data
{
    /// <summary>
    /// The parameters a control posts.
    /// </summary>
    public class ParameterRowClass : ParameterRow
    {
    }
}
