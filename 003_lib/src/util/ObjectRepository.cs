using System.Collections;

namespace lib.util
{
    /// <summary>
    /// Process-wide objects by name; an unknown name gives null.
    /// </summary>
    public class ObjectRepository
    {
        public static bool _useROTable = true;

        private Hashtable objects = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// A service of this process by its name (lib.info.ServiceNames), as registered in
        /// CoreGloabls.
        /// </summary>
        public static object getServerService(string a_name)
        {
            return CoreGloabls.Instance[a_name];
        }

        public dynamic this[string a_name]
        {
            get { return objects[a_name]; }
            set { objects[a_name] = value; }
        }
    }
}
