using System.Data;

namespace lib.info
{
    /// <summary>
    /// The data a data store service holds.
    /// </summary>
    public class infoDS : DataSet
    {
    }
}
