using System;
using System.Reflection;
using System.Xml;

namespace lib.data
{
    /// <summary>
    /// Reads an XML configuration file into a configuration object: each method marked with
    /// ConfigurationElement is called once for every element of that name, with each parameter
    /// taken from the element's attribute named by the parameter's ConfigurationElement.
    /// </summary>
    public class PropertyReader
    {
        public static T read<T>(T a_config, string a_file)
        {
            XmlDocument _doc = new XmlDocument();
            _doc.Load(a_file);
            foreach (MethodInfo _method in a_config.GetType().GetMethods())
            {
                ConfigurationElementAttribute _element = (ConfigurationElementAttribute)Attribute.GetCustomAttribute(_method, typeof(ConfigurationElementAttribute));
                if (_element == null)
                    continue;

                ParameterInfo[] _params = _method.GetParameters();
                foreach (XmlElement _node in _doc.GetElementsByTagName(_element.name))
                {
                    object[] _values = new object[_params.Length];
                    for (int i = 0; i < _params.Length; i++)
                    {
                        ConfigurationElementAttribute _attr = (ConfigurationElementAttribute)Attribute.GetCustomAttribute(_params[i], typeof(ConfigurationElementAttribute));
                        string _name = (_attr == null) ? _params[i].Name : _attr.name;
                        _values[i] = _node.HasAttribute(_name) ? _node.GetAttribute(_name) : null;
                    }
                    _method.Invoke(a_config, _values);
                }
            }
            return a_config;
        }
    }
}
