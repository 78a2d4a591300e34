namespace lib.info.infoClient
{
    /// <summary>
    /// A data store service's data as its clients see it.
    /// </summary>
    public class DataStoreProxyImpl
    {
        public infoDS Ds = new infoDS();
    }
}
