using System;

namespace lib.util
{
    public class TypeHelper
    {
        /// <summary>
        /// An instance of the class of that full name, from any loaded assembly, made by its
        /// constructor that takes a_args.
        /// </summary>
        public static object CreateInstance(string a_class_name, object[] a_args)
        {
            foreach (System.Reflection.Assembly _assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type _type = _assembly.GetType(a_class_name);
                if (_type != null)
                    return Activator.CreateInstance(_type, a_args);
            }
            throw new TypeLoadException("No class " + a_class_name);
        }
    }
}
