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

        public dynamic this[string a_name]
        {
            get { return objects[a_name]; }
            set { objects[a_name] = value; }
        }
    }
}
