namespace obmeno.control
{
    /// <summary>
    /// Opens the order input of a price feed's command.
    /// </summary>
    public class OrderInputFormFactory
    {
    }
}
