namespace lib.util
{
    /// <summary>
    /// A site's system feature setting.
    /// </summary>
    public class SiteSystemFeatureItem
    {
        public string key;
        public string value;

        public SiteSystemFeatureItem(string a_key, string a_value)
        {
            key = a_key;
            value = a_value;
        }
    }
}
