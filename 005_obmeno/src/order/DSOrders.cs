using System.Data;

namespace mts.order
{
    /// <summary>
    /// The client's order data set.
    /// </summary>
    public class DSOrders : DataSet
    {
    }
}
