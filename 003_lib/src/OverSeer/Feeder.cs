namespace lib.OverSeer
{
    /// <summary>
    /// The overseer feed of one site and application.
    /// </summary>
    public class Feeder
    {
    }
}
