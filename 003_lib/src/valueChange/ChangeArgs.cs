namespace lib.valueChange
{
    /// <summary>
    /// A setting of a site that took a new value.
    /// </summary>
    public class ChangeArgs
    {
        public string site;
        public string name;
        public object value;

        public ChangeArgs(string a_site, string a_name, object a_value)
        {
            site = a_site;
            name = a_name;
            value = a_value;
        }
    }
}
