using System.Collections;

namespace lib.util
{
    /// <summary>
    /// Named properties and services of a processing part (queue lists, socket workers).
    /// </summary>
    public class HasProperty
    {
        public const string IdxErrorHandling = "ErrorHandling";
        public readonly string IdxDebug = "Debug";

        private Hashtable properties = Hashtable.Synchronized(new Hashtable());
        private Hashtable services = Hashtable.Synchronized(new Hashtable());

        public object getProperty(string a_name)
        {
            return properties[a_name];
        }

        public void setProperty(string a_name, object a_value)
        {
            properties[a_name] = a_value;
        }

        /// <summary>
        /// The property's table, made empty the first time it is asked for.
        /// </summary>
        public object getValue(string a_name)
        {
            lock (properties.SyncRoot)
            {
                if (properties[a_name] == null)
                    properties[a_name] = new Hashtable();
                return properties[a_name];
            }
        }

        public object getService(string a_name)
        {
            return services[a_name];
        }

        public void setService(string a_name, object a_service)
        {
            services[a_name] = a_service;
        }
    }
}
