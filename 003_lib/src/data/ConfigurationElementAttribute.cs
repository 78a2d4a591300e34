using System;

namespace lib.data
{
    /// <summary>
    /// Names the XML element (on a class, field or reader method) or the XML attribute (on a
    /// reader method's parameter) that PropertyReader maps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Parameter)]
    public class ConfigurationElementAttribute : Attribute
    {
        public string name;
        public bool multiple;

        public ConfigurationElementAttribute(string a_name) : this(a_name, false)
        {
        }

        public ConfigurationElementAttribute(string a_name, bool a_multiple)
        {
            name = a_name;
            multiple = a_multiple;
        }
    }
}
