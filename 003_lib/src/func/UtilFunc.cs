/*
 * Creates an instance of a type through its parameterless constructor.
 */
using System;

namespace lib.func
{
    public class UtilFunc
    {
        public static object criateFunc(Type a_type)
        {
            return Activator.CreateInstance(a_type);
        }
    }
}
